/*
 * Holds the renamer's settings in a language-specific form and edits them in a property grid. The
 * abstract Options class keeps the shared state in protected fields. OptionsEn and OptionsFr
 * expose the same six properties with English or French display names and categories for the grid.
 * OptionsDialog shows a MainForm's Options. When the Language entry changes, it builds a copy of
 * the settings in the new language's subclass, hands it back to the form, rebinds the grid and
 * asks the form to localize itself, so SelectedObject must be set before the user edits anything.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace Aoe3RecRenamer.UI
{
    public enum Languages
    {
        en,
        fr
    }

    [Serializable]
    public abstract class Options
    {
        /// <summary>
        /// Backing state for both language subclasses; their properties only forward to these
        /// fields, so switching subclass changes labels but not the meaning of stored values.
        /// </summary>
        protected Languages m_language;
        protected bool m_rename_automatically;
        protected bool m_delete_renamed_games;

        public abstract Languages Language { get; set;}
        public abstract bool RenameAutomatically { get; set; }
        public abstract bool DeleteRenamedGames { get; set; }
        public abstract bool IncludeClan { get; set; }
        public abstract bool IncludeCiv { get; set; }
        public abstract bool IncludeMap { get; set; }

        /// <summary>
        /// Picks the subclass whose attributes carry the wanted language's labels: fr gives
        /// OptionsFr, and every other value, including en, gives OptionsEn.
        /// </summary>
        internal static Options Create(Languages language)
        {
            switch(language)
            {
                case Languages.fr:
                    return new OptionsFr();
                default:
                    return new OptionsEn();
            }
        }

        /// <summary>
        /// Name parts default to included, while the two behaviour flags start false as plain bool
        /// fields.
        /// </summary>
        protected bool m_include_clan = true;
        protected bool m_include_civ = true;
        protected bool m_include_map = true;


        protected Options(Languages language)
        {
            m_language = language;
        }

        /// <summary>
        /// Copies each property value of this instance onto a fresh instance for the given
        /// language. Properties are paired by index, not by name, so both subclasses must list them
        /// in the same order; OptionsEn and OptionsFr both declare Language, RenameAutomatically,
        /// DeleteRenamedGames, IncludeCiv, IncludeClan, IncludeMap in that order.
        /// </summary>
        internal Options Globalize(Languages language)
        {
            Options more_options = Create(language);
            System.Reflection.PropertyInfo[] my_op = this.GetType().GetProperties();
            System.Reflection.PropertyInfo[] new_op = more_options.GetType().GetProperties();

            for (int i = 0; i < my_op.Length; i++)
            {
                // Language is copied too; when the dialog calls this, the grid has already written
                // the new language into this instance, so the copied value agrees with the
                // argument given to Create.
                object value = my_op[i].GetValue(this, null);
                new_op[i].SetValue(more_options, value, null);
            }

            return more_options;
        }
    }

    [Serializable]
    class OptionsFr : Options
    {
        internal OptionsFr()
            : base(Languages.fr){ }

        [DisplayName("Langue"),
        Category("Culture"),
        Editor(typeof(LanguageEditor), typeof(UITypeEditor))]
        public override Languages Language
        {
            get{ return m_language; }
            set { m_language = value; }
        }

        [DisplayName("Renommer automatiquement"),
        Category("Comportement du renommeur")]
        public override bool RenameAutomatically
        {
            get { return m_rename_automatically; }
            set { m_rename_automatically = value; }
        }

        [DisplayName("Supprimer les parties enregistrées"),
        Category("Comportement du renommeur")]
        public override bool DeleteRenamedGames
        {
            get { return m_delete_renamed_games; }
            set { m_delete_renamed_games = value; }
        }

        [DisplayName("Inclure la civilisation"),
        Category("Format de renommage")]
        public override bool IncludeCiv
        {
            get { return m_include_civ; }
            set { m_include_civ = value; }
        }

        [DisplayName("Inclure le clan"),
        Category("Format de renommage")]
        public override bool IncludeClan
        {
            get{ return m_include_clan; }
            set { m_include_clan = value; }
        }

        [DisplayName("Inclure la carte"),
        Category("Format de renommage")]
        public override bool IncludeMap
        {
            get { return m_include_map; }
            set { m_include_map = value; }
        }
    }

    [Serializable]
    class OptionsEn : Options
    {
        internal OptionsEn()
            : base(Languages.en){ }
        
        [DisplayName("Language"),
        Category("Culture"),
        Editor(typeof(LanguageEditor), typeof(UITypeEditor))]
        public override Languages Language
        {
            get{ return m_language; }
            set { m_language = value; }
        }

        [DisplayName("Rename automatically"),
        Category("Renamer")]
        public override bool RenameAutomatically
        {
            get { return m_rename_automatically; }
            set { m_rename_automatically = value; }
        }

        [DisplayName("Delete renamed games"),
        Category("Renamer")]
        public override bool DeleteRenamedGames
        {
            get { return m_delete_renamed_games; }
            set { m_delete_renamed_games = value; }
        }

        [DisplayName("Include civilization"),
        Category("Renamer format")]
        public override bool IncludeCiv
        {
            get { return m_include_civ; }
            set { m_include_civ = value; }
        }

        [DisplayName("Include clan"),
        Category("Renamer format")]
        public override bool IncludeClan
        {
            get{ return m_include_clan; }
            set { m_include_clan = value; }
        }

        [DisplayName("Include map"),
        Category("Renamer format")]
        public override bool IncludeMap
        {
            get { return m_include_map; }
            set { m_include_map = value; }
        }
    }

    /// <summary>
    /// Adds nothing to the base UITypeEditor; it is only named by the Editor attribute on both
    /// Language properties.
    /// </summary>
    class LanguageEditor : UITypeEditor
    {
        public LanguageEditor() { }
    }

    partial class OptionsDialog : Form
    {
        MainForm m_selected_object;

        internal OptionsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only: stores the form for the change handler and shows its current Options in the
        /// grid. A null value throws when Options is read.
        /// </summary>
        internal MainForm SelectedObject
        {
            set
            {
                m_selected_object = value;
                m_grid.SelectedObject = value.Options;
            }
        }

        /// <summary>
        /// Only a Language edit is handled here; other edits go straight into the bound Options
        /// through its setters.
        /// </summary>
        private void m_grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if(e.ChangedItem.PropertyDescriptor.Name == "Language")
            {
                try
                {
                    // Reads the value the grid just set, then swaps in a translated copy: the form
                    // gets it first, the grid is rebound so its labels and categories switch
                    // language, and the form relabels its own controls last.
                    Languages lang = (Languages)e.ChangedItem.PropertyDescriptor.GetValue(m_selected_object.Options);
                    Options more_options = m_selected_object.Options.Globalize(lang);
                    m_selected_object.Options = more_options;
                    m_grid.SelectedObject = more_options;
                    m_selected_object.Localize(lang);
                }
                catch(Exception)
                {
                    // On any failure the current Options object, which the grid still shows if
                    // rebinding had not happened, is reset to English.
                    m_selected_object.Options.Language = Languages.en;
                }
            }
        }
    }
}
