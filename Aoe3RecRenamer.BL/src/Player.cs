/*
 * Extends PlayerInfo with a sortable list of labelled detail rows gathered while a recording is
 * parsed. It can copy itself back into a plain PlayerInfo that points at the same game.
 */
using System.ComponentModel;
using Aoe3RecRenamer.DAL;

namespace Aoe3RecRenamer.BL
{
    public class Player : Aoe3RecRenamer.BL.PlayerInfo
    {
        private SortedBindingList<DetailItem> m_detail = new SortedBindingList<DetailItem>();
        public Player(GameInfo game)
            :
            base(game)
        { }
        [Browsable(false)]
        public SortedBindingList<DetailItem> Detail
        {
            get
            {
                return m_detail;
            }
        }
        public void AddDetailItem(string key, string value)
        {
            m_detail.Add(new DetailItem(key, value));
        }
        public PlayerInfo GetInfo()
        {       
            // Team is read through its getter, so a team still at "-1" is copied as "?".
            var player = new PlayerInfo(Game);
            player.Team = this.Team;
            player.Clan = this.Clan;
            player.Name = this.Name;
            player.Civ = this.Civ;
            return player;
        }
    }
}
