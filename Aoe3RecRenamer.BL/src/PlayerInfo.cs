/*
 * Holds the summary shown for one player: team, clan, name and a civ index, tied to the GameInfo
 * it came from. Team and Civ start at -1 as "not read" markers. The Team getter turns that marker
 * into "?", and Flag uses Civ as an index into a flag table shared by all instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Aoe3RecRenamer.DAL;

namespace Aoe3RecRenamer.BL
{
    public class PlayerInfo : Object
    {
        public enum ColumnIndices
        {
            TEAM,
            CLAN,
            NAME,
            FLAG,
        }
        private GameInfo m_game;
        private string m_team = "-1";
        private string m_clan = string.Empty;
        private string m_name = string.Empty;
        private int m_civ = -1;
        /// <summary>
        /// Order matters: Civ 0 picks the first bitmap and Civ 7 the last, so this order must match
        /// the civ numbering the parser stores.
        /// </summary>
        private static Bitmap[] s_flags = new Bitmap[]
        {
          Pictures.SpanishFlag,
          Pictures.BritishFlag,
          Pictures.FrenchFlag,
          Pictures.PortugueseFlag,
          Pictures.DutchFlag,
          Pictures.RussianFlag,
          Pictures.GermanFlag,
          Pictures.OttomanFlag
        };

        public PlayerInfo(GameInfo game)
        {
            m_game = game;
        }
        [Browsable(false)]
        public GameInfo Game
        {
            get
            {
                return m_game;
            }
        }
        public string Team
        {
            get
            {
                if (m_team == "-1")
                {
                    return "?";
                }
                return m_team;
            }
            // Stores the value as given; setting "-1" makes the getter report "?" again.
            set 
            { 
                m_team = value; 
            }
        }
        public string Clan
        {
            get 
            {
                return m_clan; 
            }
            set 
            { 
                m_clan = value;
            }
        }
        public string Name
        {
            get 
            {
                return m_name; 
            }
            set 
            { 
                m_name = value; 
            }
        }
        [Browsable(false)]
        public int Civ
        {
            get 
            { 
                return m_civ; 
            }
            set 
            { 
                m_civ = value; 
            }
        }
        public Bitmap Flag
        {
            get
            {
                // No flag while Civ is still -1 or is 8 or more, for example when no civ was read.
                if (m_civ < 0 || m_civ >= s_flags.Length)
                {
                    return null;
                }
                return s_flags[m_civ];
            }
        }
    }
}
