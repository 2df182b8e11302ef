/*
 * Extends GameInfo with two sortable lists that are filled during parsing: labelled detail rows
 * for the game, and the players found. GetInfo returns a plain GameInfo copy of the summary fields
 * without either list.
 */
using System;

namespace Aoe3RecRenamer.BL
{
    public class Game : Aoe3RecRenamer.BL.GameInfo
    {
        private SortedBindingList<DetailItem> m_detail = new SortedBindingList<DetailItem>();
        private SortedBindingList<Player> m_players = new SortedBindingList<Player>();

        public Game()
        { }

        public SortedBindingList<DetailItem> Detail
        {
            get
            {
                return m_detail;
            }
        }
        /// <summary>
        /// Appends without looking for an existing key, so a repeated key gives two rows.
        /// </summary>
        public void AddDetailItem(string key, string value)
        {
            m_detail.Add(new DetailItem(key, value));
        }
        public SortedBindingList<Player> Players
        {
            get
            {
                return m_players;
            }
            // Replaces the list object itself rather than its contents.
            set
            {
                m_players = value;
            }
        }
        /// <summary>
        /// Copies the summary fields, PlayerCount among them, into a plain GameInfo.
        /// </summary>
        public GameInfo GetInfo()
        {
            var game = new GameInfo();
            game.Map = this.Map;
            game.Path = this.Path;
            game.PlayerCount = this.PlayerCount;
            game.Version = this.Version;
            return game;
        }
    }
}
