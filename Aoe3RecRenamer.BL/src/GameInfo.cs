/*
 * Holds the summary of one recording as plain settable fields, with Name worked out on each read
 * from Path by dropping the folder and the extension. Game inherits these fields and its GetInfo
 * copies Map, Path, PlayerCount and Version into a fresh GameInfo.
 */
using System;
using Aoe3RecRenamer.DAL;

namespace Aoe3RecRenamer.BL
{
    /// <summary>
    /// Summary of one recording, kept for browsing the file list.
    /// </summary>
    public class GameInfo
    {
        /// <summary>
        /// Starts empty so Name never gets a null path.
        /// </summary>
        private string m_path = string.Empty;
        /// <summary>
        /// Like the path, the map starts empty rather than null.
        /// </summary>
        private string m_map = string.Empty;
        private int m_player_count;
        /// <summary>
        /// Stays NOT_SET until a version is assigned.
        /// </summary>
        private GameVersions m_version = GameVersions.NOT_SET;

        public GameInfo()
        { }
        public string Path 
        { 
            get 
            {
                return m_path; 
            }
            set 
            { 
                m_path = value; 
            }
        }
        /// <summary>
        /// Name has no setter of its own, so changing Path is the only way to change it, and the
        /// new Name shows on the next read.
        /// </summary>
        public string Name
        {
            get
            {
                // For example "C:\rec\match 1.age3rec" gives "match 1".
                return System.IO.Path.GetFileNameWithoutExtension(m_path);
            }
        }
        public string Map
        {
            get 
            {
                return m_map;
            }
            set 
            {
                m_map = value; 
            }
        }
        public int PlayerCount
        {
            get 
            { 
                return m_player_count; 
            }
            set 
            { 
                m_player_count = value; 
            }
        }
        public GameVersions Version
        {
            get 
            {
                return m_version; 
            }
            set 
            { 
                m_version = value; 
            }
        }
    }
}
