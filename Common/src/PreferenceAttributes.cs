using System;

using System.Windows.Forms;


namespace Common
{
    /// <summary>
    /// This is the base of both preference attributes. The static search helpers locate descendant
    /// controls by reference or by name.
    /// </summary>
    public abstract class PreferenceAttribute : System.Attribute
    {
        /// <summary>
        /// Recursively walks throughout the whole tree.
        /// </summary>
        /// <param name="parent">The root of the tree.</param>
        /// <param name="control">The child youre testing.</param>
        /// <returns>True if the control is found in the tree, false otherwise.</returns>
        public static bool HasChild(Control parent, Control control)
        {
            // The search is depth-first, and the parent itself is never matched, only its
            // descendants.
            foreach (Control child in parent.Controls)
            {
                if ((child == control) || HasChild(child, control))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recursively walks throughout the whole tree.
        /// </summary>
        /// <param name="parent">The control root to test.</param>
        /// <param name="name">The child name to test.</param>
        /// <returns>The control if present, null otherwise.</returns>
        public static Control HasChild(Control parent, string name)
        {
            // The search is pre-order depth-first. A child is checked before its own descendants
            // and before later siblings, so when names repeat the first match in that order wins.
            foreach (Control child in parent.Controls)
            {
                if (child.Name == name)
                {
                    return child;
                }
                Control result = HasChild(child, name);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class PropertyPreferenceAttribute : PreferenceAttribute
    {
        public PropertyPreferenceAttribute() { }
    }

    /// <summary>
    /// This attribute is inherited and repeatable, so a derived form collects its base class's
    /// entries plus its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class ControlPreferenceAttribute : PreferenceAttribute
    {
        #region Fields

        private string m_property_name;

        #endregion

        #region Construction

        public ControlPreferenceAttribute(string property_name)
        {
            m_property_name = property_name;
        }

        #endregion

        #region Members

        /// <summary>
        /// The name of the preserved property.
        /// </summary>
        public string PropertyName
        {
            get { return m_property_name; }
        }

        public virtual Control Target(Control target)
        {
            return target;
        }

        #endregion
    }
    
    /// <summary>
    /// Without its own AttributeUsage, this class takes the class-level, repeatable usage of its
    /// base. Keys use the child's Name, so ("splitter", "SplitterDistance") gives
    /// "splitter.SplitterDistance".
    /// </summary>
    public class ChildPreferenceAttribute : ControlPreferenceAttribute
    {
        #region Fields

        private string m_child_name;

        #endregion

        #region Construction

        public ChildPreferenceAttribute(string child_name, string property_name) : base(property_name)
        {
            m_child_name = child_name;
        }

        #endregion

        #region Members

        /// <summary>
        /// Gets the preference target of the children control.
        /// </summary>
        /// <param name="target">The parent control.</param>
        /// <returns>The forwarded target.</returns>
        public override Control Target(Control target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // A missing child fails the whole enumeration rather than being skipped.
            Control control = HasChild(target, m_child_name);
            if (control == null)
            {
                throw new ArgumentException(string.Format("'{0}' control does not have a child control named '{1}'", target.Name, m_child_name));
            }

            return control;
        }

        #endregion
    }
}
