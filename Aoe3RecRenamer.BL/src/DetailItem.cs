/*
 * Holds one read-only key and value pair for the game and player detail lists. Empty or "-1"
 * values are shown as "?" when read.
 */
namespace Aoe3RecRenamer.BL
{
    public class DetailItem
    {
        private string m_key;
        private string m_value;
        /// <summary>
        /// Both strings are stored as given, with no checks or trimming.
        /// </summary>
        public DetailItem(string key, string value)
        {
            m_key = key;
            m_value = value;
        }
        public string Key
        {
            get
            {
                return m_key;
            }
        }
        public string Value
        {
            get
            {
                // Format "undefined" values, course the processor don't do that (Aoe3RecRenamer.DAL).
                if (m_value == string.Empty || m_value=="-1")
                {
                    return "?";
                }
                return m_value;
            }
        }
    }
}
