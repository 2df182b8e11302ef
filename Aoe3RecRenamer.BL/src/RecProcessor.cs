/*
 * Parses a recording through the ValueProcessor base into a fresh Game holding its settings, its
 * players and their detail rows. Process resets the per-file state and starts with OnGameValue,
 * which picks known values by position. OnVersion chooses the player handler for the recording's
 * layout. That handler takes over after the 46th game value and reads fixed-length player records
 * until enough named players are added.
 */
using System;
using Aoe3RecRenamer.DAL;

namespace Aoe3RecRenamer.BL
{
    public class RecProcessor : ValueProcessor
    {
        /// <summary>
        /// Position of the next value within the current section. It is set to -1 before the
        /// increment so that the next section starts at 0.
        /// </summary>
        private int m_nPos;
        /// <summary>
        /// Player count read from game position 4. The player handlers stop once this many players
        /// have been added.
        /// </summary>
        private int m_nPlayerToAdd;
        private int m_nPlayerAtt;
        /// <summary>
        /// Slot index of the last player actually added. The TryAdd helpers compare it with
        /// m_nCurPlayer so that fields of an empty slot are dropped.
        /// </summary>
        private int m_nPlayerAdded = -1;
        /// <summary>
        /// Index of the player slot being read. It counts up at each record start, including slots
        /// with no name.
        /// </summary>
        private int m_nCurPlayer = -1;
        private Game m_game;
        private readonly ValueProcessor.on_value_delegate ON_GAME_VALUE;
        /// <summary>
        /// Each processor's own handler, chosen for the last version it read.
        /// </summary>
        private ValueProcessor.on_value_delegate ON_PLAYER_VALUE = null;
        public RecProcessor()
            :
            base()
        {
            ON_GAME_VALUE = OnGameValue;
            m_on_version = OnVersion;
            m_on_value = ON_GAME_VALUE;
        }
        public Game Game
        {
            get
            {
                return m_game;
            }
        }
        public Game GetGame(GameInfo game_info)
        {
            return Process(game_info.Path) ? Game : null;
        }
        /// <summary>
        /// Parses the player's file again and returns the first player with the same name. Returns
        /// null if parsing fails or no name matches.
        /// </summary>
        public Player GetPlayer(PlayerInfo player_info)
        {
            if (Process(player_info.Game.Path))
            {
                foreach (Player player in Game.Players)
                {
                    if (player.Name == player_info.Name)
                    {
                        return player;
                    }
                }
            }
            return null;
        }
        public override bool Process(string path)
        {
            m_on_value=ON_GAME_VALUE;
            m_game = new Game();
            m_game.Path = path;
            m_nPos = m_nPlayerToAdd = m_nPlayerAtt = 0;
            m_nCurPlayer = m_nPlayerAdded = -1;
            if (!base.process(path))
            {
                m_game = null;
                return false;
            }
            return true;
        }
        private bool OnVersion(GameVersions version)
        {
            m_game.Version = version;
            switch (version)
            {
                case GameVersions.PRE_105: ON_PLAYER_VALUE = OnPlayerValue1; break;
                case GameVersions.POST_105: ON_PLAYER_VALUE = OnPlayerValue2; break;
            }
            return false;
        }
        private bool OnGameValue(string value)
        {
            switch (m_nPos)
            {
                case 0: this.Game.AddDetailItem("Name", value); break;
                case 1: this.Game.AddDetailItem("Type", value); break;
                case 2: this.Game.AddDetailItem("Restored", value); break;
                // int.Parse throws FormatException on an empty or non-numeric value.
                case 4: m_nPlayerToAdd = int.Parse(value); this.Game.PlayerCount = m_nPlayerToAdd; this.Game.AddDetailItem("Player count", value); break;
                case 7: this.Game.AddDetailItem("Map size", value); break;
                case 10: this.Game.Map = format_map_name(value); this.Game.AddDetailItem("Map", format_map_name(value)); break;
                case 25: this.Game.AddDetailItem("Speed", value); break;
                case 29: this.Game.AddDetailItem("Cheats", value); break;
                // Position 45 is the last game value. This switches m_on_value to the player
                // handler and resets the position so that handler starts at 0.
                case 45: m_on_value = ON_PLAYER_VALUE; m_nPos = -1; break;
            }
            m_nPos++;
            return false;
        }
        private bool OnPlayerValue1(string value)
        {
            switch (m_nPos)
            {
                case 0: m_nCurPlayer++; TryAddPlayer(value); break;
                case 1: TryAddTeam(value); break;
                case 2: TryAddClan(value); break;
                case 4: TryAddCiv(value); break;
                case 12: TryAddPlayerDetailItem("Xp", value); break;
                case 13: TryAddPlayerDetailItem("WinRatio", value); break;
                case 16: TryAddPlayerDetailItem("HcLevel", value); break;
                case 18: TryAddPlayerDetailItem("HcName", value); break;
                case 19: TryAddPlayerDetailItem("Explorer", value); break;
                // End of a record at position 22. Returns true once the added players match the
                // count; otherwise the next record starts at 0. Example: with a count of 2 and
                // slots "A", "" and "B", this succeeds only after slot 2.
                case 22: if (m_nPlayerToAdd - m_game.Players.Count == 0) { return true; }; m_nPos = -1; m_nPlayerAtt = 0; break;
            }
            m_nPos++;
            return false;
        }
        private bool OnPlayerValue2(string value)
        {
            switch (m_nPos)
            {
                case 0: m_nCurPlayer++; TryAddPlayer(value); break;
                case 1: TryAddTeam(value); break;
                case 2: TryAddClan(value); break;
                case 4: TryAddCiv(value); break;
                // This layout adds PowerRating at 12, which shifts the later fields by one and
                // makes each record 24 values long.
                case 12: TryAddPlayerDetailItem("PowerRating", value); break;
                case 13: TryAddPlayerDetailItem("Xp", value); break;
                case 14: TryAddPlayerDetailItem("WinRatio", value); break;
                case 17: TryAddPlayerDetailItem("HcLevel", value); break;
                case 19: TryAddPlayerDetailItem("HcName", value); break;
                case 20: TryAddPlayerDetailItem("Explorer", value); break;
                case 23: if (m_nPlayerToAdd - m_game.Players.Count == 0) { return true; }; m_nPos = -1; m_nPlayerAtt = 0; break;
            }
            m_nPos++;
            return false;
        }
        private void TryAddPlayer(string name)
        {
            if (name == "")
            {
                return;
            }
            var player = new Player(this.Game);
            player.Name = name;
            player.Detail.Add(new DetailItem("Name", name));
            m_game.Players.Add(player);
            m_nPlayerAdded = m_nCurPlayer;
            m_nPlayerAtt++;
        }
        private void TryAddTeam(string team)
        {
            // Example: slot 1 has an empty name, so m_nCurPlayer is 1 while m_nPlayerAdded stays
            // 0, and slot 1's team is not written onto player 0.
            if (m_nCurPlayer != m_nPlayerAdded) { return; }
            m_game.Players[m_game.Players.Count - 1].Team = team;
            m_game.Players[m_game.Players.Count - 1].Detail.Add(new DetailItem("Team", team));
        }
        private void TryAddClan(string clan)
        {
            if (m_nCurPlayer != m_nPlayerAdded) { return; }
            m_game.Players[m_game.Players.Count - 1].Clan = clan;
            m_game.Players[m_game.Players.Count - 1].Detail.Add(new DetailItem("Clan", clan));
        }
        private void TryAddCiv(string civ)
        {
            if (m_nCurPlayer != m_nPlayerAdded) { return; }
            // The file counts civs from 1 and they are stored from 0, so "1" becomes 0, the first
            // entry in PlayerInfo's flag table.
            m_game.Players[m_game.Players.Count - 1].Civ = int.Parse(civ) - 1;
            m_game.Players[m_game.Players.Count - 1].Detail.Add(new DetailItem("Civ", Processor.GetCivCaption(m_game.Players[m_game.Players.Count - 1].Civ)));
        }
        private void TryAddPlayerDetailItem(string key, string value)
        {
            if (m_nCurPlayer != m_nPlayerAdded) { return; }
            m_game.Players[m_game.Players.Count - 1].Detail.Add(new DetailItem(key, value));
        }

        private string format_map_name(string map_name)
        {
            // Lowercases the name, then capitalizes the first letter and every letter after a
            // space. For example, "GREAT LAKES" becomes "Great Lakes", and an empty name stays
            // empty.
            map_name = map_name.ToLower();
            var new_map_name = string.Empty;
            for (int i = 0; i < map_name.Length; i++)
            {
                if (i == 0 || map_name[i - 1] == ' ')
                {
                    new_map_name += map_name[i].ToString().ToUpper();
                }
                else
                {
                    new_map_name += map_name[i];
                }
            }
            return new_map_name;
        }
    }
}
