using System;
using System.Collections;
using System.Collections.Generic;

using System.IO;

using System.Reflection;
using System.Windows.Forms;

using System.Runtime.Serialization.Formatters.Binary;

namespace Common
{
    /// <summary>
    /// Wrapper for a control property. Prevents the code from constantly retrieving the preference info and control objects when performing save and load operations.
    /// </summary>
    public class PropertyPreference
    {
        #region Fields

        // The wrapped control
        private Control m_target;

        // The wrapped property
        private PropertyInfo m_info;

        #endregion

        #region Construction

        internal PropertyPreference(Control target, PropertyInfo info)
        {
            m_target = target;
            m_info = info;
        }

        #endregion

        #region Members

        /// <summary>
        /// Gets the dictionary key to generate for this preference. <See cref="Preferences"/>.
        /// </summary>
        public string Key
        {
            // The key is the control name plus the property name, so a control named "grid" with a
            // "Width" property gives "grid.Width". Controls that share a name also share keys.
            get { return string.Format("{0}.{1}", m_target.Name, m_info.Name); }
        }

        /// <summary>
        /// Gets or sets the wrapped control property's value.
        /// </summary>
        public object Value
        {
            get { return m_info.GetValue(m_target, null); }
            // SetValue throws if a stored value does not fit the property type. The Form handlers
            // absorb that.
            set { m_info.SetValue(m_target, value, null); }
        }

        #endregion
    }

    /// <summary>
    /// Form wrapper to permit an easy access to user preference management.
    /// </summary>
    [ControlPreference("WindowState")]
    [ControlPreference("Location")]
    public class Form : System.Windows.Forms.Form
    {
        #region Fields

        protected Preferences m_preferences;

        #endregion

        #region Construction

        public Form()
        {
            // FilePath reads Name only when preferences load or save, so a Name set later in a
            // derived constructor is still used.
            m_preferences = new Preferences(this);

            Load += load_preferences;
            Closing += save_preferences;
        }

        #endregion

        #region Events
        /// <summary>
        /// This runs on Closing, so it saves the values the controls hold as the form closes. Every
        /// failure is swallowed, so a preference error never stops the close, and the cursor is
        /// always restored.
        /// </summary>
        private void save_preferences(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                m_preferences.Save();
            }
            catch (Exception)
            {
            }

            Cursor = Cursors.Default;
        }

        private void load_preferences(object sender, EventArgs e)
        {
            // Once only: Mono raises Load again for a window recreated by a ShowInTaskbar change.
            Load -= load_preferences;
            Cursor = Cursors.WaitCursor;

            try
            {
                m_preferences.Load();
            }
            catch (Exception)
            {
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// This restores the values captured by the last Load and deletes the file. The Closing
        /// handler still writes a new file when the form closes. Before any Load, Reset throws and
        /// the call fails silently.
        /// </summary>
        public void ResetPreferences()
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                m_preferences.Reset(true);
            }
            catch (Exception)
            {
            }

            Cursor = Cursors.Default;
        }

        #endregion
    }

    /// <summary>
    /// Serialization helper class.
    /// </summary>
    /// <typeparam name="T">Type to serialize/deserialize.</typeparam>
    public class BinaryFormatter<T>
    {
        /// <summary>
        /// Deserialize and returns a T item from disk.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <returns>The deserialized item.</returns>
        public static T Deserialize(string path)
        {
            Stream stream = null;
            try
            {
                // FileMode.Open throws when the file is missing, so Load checks for the file
                // first.
                stream = File.Open(path, FileMode.Open);
                var formatter = new BinaryFormatter();
                return (T)formatter.Deserialize(stream);
            }
            catch (Exception ex)
            {
                throw ex; // rethrow
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Serializes an item on disk.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="item">The item to serialize.</param>
        public static void Serialize(string path, T item)
        {
            Stream stream = null;
            try
            {
                // FileMode.Create replaces any existing file.
                stream = File.Open(path, FileMode.Create, FileAccess.Write);
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, item);
            }
            catch (Exception ex)
            {
                throw ex; // rethrow
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }
    }

    /// <summary>
    /// Manages global user preferences of a single control.
    /// Usage:
    ///   - decorate each property you want to persist with a 'PropertyPreferenceAttribute' attibute.
    ///   - decorate the target control Type with one ControlPreferenceAttribute attribute per property to preserve.
    ///   - create a Form (or any Control) and its associated Preferences object for this form in its constructor.
    ///   - when the form is loaded and closed, call Preferences.Load() and Preferences.Save() respectively.
    /// </summary>
    public class Preferences : IEnumerable<PropertyPreference>
    {
        #region Fields
        // extension of a control preference file
        private static string s_extension = "pref";

        // the targeted control
        protected Control m_target;

        // current config
        private Dictionary<string, object> m_config;

        // default config
        private Dictionary<string, object> m_default_values;

        #endregion Fields

        #region Construction

        public Preferences(Control target)
        {
            m_target = target;
        }

        #endregion

        #region Members

        public string FilePath
        {
            // A form named "MainForm" uses "MainForm.pref" in the executable's folder.
            get { return Path.Combine(Application.StartupPath, string.Format("{0}.{1}", m_target.Name, s_extension)); }
        }

        // exception thrown if the property accessibility is invalid
        private void test_accessibility(PropertyInfo property_info)
        {
            // Load reads each default and writes each stored value, so every property needs both
            // accessors.
            if (!property_info.CanRead || !property_info.CanWrite)
            {
                throw new ArgumentException(string.Format("Property '{0}.{1}' has to be both readable and writeable.", property_info.ReflectedType, property_info.Name));
            }
        }

        #region IEnumerable<PropertyPreference> Members

        IEnumerator<PropertyPreference> IEnumerable<PropertyPreference>.GetEnumerator()
        {
            // This lookup includes inherited attributes, so every subclass of Common.Form gets its
            // WindowState and Location entries. Class-level entries are yielded before tagged
            // properties.
            object[] attributes = m_target.GetType().GetCustomAttributes(typeof(ControlPreferenceAttribute), true);

            foreach (ControlPreferenceAttribute a in attributes)
            {
                // A ChildPreferenceAttribute redirects to a named descendant. The base attribute
                // keeps the control itself.
                Control target = a.Target(m_target);

                // Enumeration is lazy, so a bad attribute throws only when reached. By then the
                // earlier preferences have already been loaded or reset.
                PropertyInfo property_info = target.GetType().GetProperty(a.PropertyName);
                if (property_info == null)
                {
                    throw new ArgumentNullException(string.Format("Type '{0}' does not have '{1}' property.", target.Name, a.PropertyName));
                }

                test_accessibility(property_info);
                yield return new PropertyPreference(target, property_info);
            }

            // get all properties of the object
            PropertyInfo[] properties = m_target.GetType().GetProperties();
            // for each property of the targeted control type
            foreach (PropertyInfo property_info in properties)
            {
                // With inherit false, an overriding property must carry its own attribute.
                // AllowMultiple is false, so the count is 0 or 1.
                object[] ca = property_info.GetCustomAttributes(typeof(PropertyPreferenceAttribute), false);
                // if an attribute is defined
                if (ca.Length == 1)
                {
                    test_accessibility(property_info);
                    yield return new PropertyPreference(m_target, property_info);
                }
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Non-generic enumeration delegates to the generic enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (PropertyPreference p in this)
            {
                yield return p;
            }
        }

        #endregion

        /// <summary>
        /// Loads a Preferences object from disk.
        /// If preferences are found, read all properties.
        /// </summary>
        public void Load()
        {
            // Defaults are rebuilt on every Load, and Reset depends on them.
            m_default_values = new Dictionary<string, object>();

            // check if an config exists
            if (File.Exists(FilePath))
            {
                // load config; an unreadable one counts as none, so the defaults are still stored
                try
                {
                    m_config = BinaryFormatter<Dictionary<string, object>>.Deserialize(FilePath);
                }
                catch (Exception)
                {
                    m_config = null;
                }
            }
            else
            {
                m_config = null;
            }

            // Each current value is recorded as the default before the stored one is applied. Add
            // throws on a duplicate key, which stops the load partway through.
            foreach (PropertyPreference p in this)
            {
                // store the default values
                m_default_values.Add(p.Key, p.Value);
                // Keys absent from the file, such as a newly tagged property, keep their current
                // value.
                if ((m_config != null) && m_config.ContainsKey(p.Key))
                {
                    p.Value = m_config[p.Key];
                }
            }
        }

        /// <summary>
        /// Resets all registered and readable-writeable properties to its default values, assigned at the first load.
        /// </summary>
        /// <param name="delete_file">if true, deletes the config file from the disk.</param>
        public void Reset(bool delete_file)
        {
            foreach (PropertyPreference p in this)
            {
                // This throws if a preference was not registered at the last Load.
                p.Value = m_default_values[p.Key];
            }

            if (delete_file && File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }

        /// <summary>
        /// Saves a Preferences object on disk.
        /// For each registered properties, key is ControlName.PropertyName.
        /// </summary>
        public void Save()
        {
            // A fresh dictionary drops keys that are no longer registered. For duplicate keys, the
            // last value wins here.
            m_config = new Dictionary<string, object>();

            foreach (PropertyPreference p in this)
            {
                m_config[p.Key] = p.Value;
            }

            BinaryFormatter<Dictionary<string, object>>.Serialize(FilePath, m_config);
        }

        #endregion Members
    }
}
