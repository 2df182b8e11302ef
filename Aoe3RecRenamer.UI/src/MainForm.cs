/*
 * Lists the Age of Empires 3 record files of one directory in a grid and lets the user rename them
 * from their players, clans, civs and map, delete them, filter them, zip them or copy them
 * elsewhere. The constructor or stored preferences set DirectoryPath, and MainForm_Load localizes
 * the form and calls load_games. load_games parses every file with the shared m_proc, fills the
 * filter lists and binds m_games to the games grid. Selecting a row fills the game detail and
 * players grids, and selecting a player fills the player detail grid. A FileSystemWatcher calls
 * refresh_games on changes. With automatic renaming on, files created while the Age3 process runs
 * are queued and renamed when it exits. Because m_proc.Game holds only the latest result, it must
 * be read right after a successful Process call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.IO;
using Aoe3RecRenamer.BL;
using ICSharpCode.SharpZipLib.Zip;

namespace Aoe3RecRenamer.UI {
    /// <summary>
    /// Represents the main form.
    /// </summary>
    [Common.ControlPreferenceAttribute("Options")]
    public class MainForm : Common.Form {
        /// <summary>
        /// Represents the extension of AOE3 records.
        /// </summary>
        public const string REC_EXTENSION = ".age3rec";
        
        /// <summary>
        /// Represents the start delimiter character to use for clans.
        /// </summary>
        private const string CLAN_START_DELIM = "[";

        /// <summary>
        /// Represents the end delimiter character to use for clans.
        /// </summary>
        private const string CLAN_END_DELIM = "] ";

        /// <summary>
        /// Represents the separator character to use for players.
        /// </summary>
        private const string PLAYER_SEP = ", ";

        /// <summary>
        /// Represents the start delimiter character for users' information.
        /// </summary>
        private const string INFO_START_DELIM = " (";

        /// <summary>
        /// Represents the level information.
        /// </summary>
        private const string LEVEL = "lvl ";

        /// <summary>
        /// Represents the end delimiter character for users' information.
        /// </summary>
        private const string INFO_END_DELIM = ")";

        /// <summary>
        /// Represents the second delimiter character to use for maps.
        /// </summary>
        private const string MAP_SEP = " - ";

        /// <summary>
        /// Represents the options.
        /// </summary>
        private Options m_options;

        /// <summary>
        /// Represents the games to view.
        /// </summary>
        private SortedBindingList<Game> m_games;

        /// <summary>
        /// Indicates whether this form is loaded.
        /// </summary>
        private bool m_loaded = false;

        /// <summary>
        /// Represents the AOE3 process.
        /// </summary>
        private System.Diagnostics.Process[] m_aoe3_proc;

        /// <summary>
        /// Represents the options dialog.
        /// </summary>
        private OptionsDialog mOptionsDialog;

        /// <summary>
        /// <see cref="RecProcessor"/> object for processing AOE3 records.
        /// </summary>
        private readonly RecProcessor m_proc = new RecProcessor();

        /// <summary>
        /// The path to the directory containing AOE3 records.
        /// </summary>
        private string m_directory_path = string.Empty;

        /// <summary>
        /// <see cref="FileSystemWatcher"/> object watching new saved replay files.
        /// </summary>
        FileSystemWatcher m_watcher = new FileSystemWatcher();

        /// <summary>
        /// Contains filenames of the new games saved while we're in game.
        /// </summary>
        List<string> m_new_files = new List<string>();

        /// <summary>
        /// <see cref="ComponentResourceManager"/> object.
        /// </summary>
        private readonly ComponentResourceManager m_mgr = new ComponentResourceManager(typeof(MainForm));

        /// <summary>
        /// Keeps a track of <see cref="CultureInfo"/> object based on <see cref="Languages"/> enumeration 
        /// to perform languages' localization.
        /// </summary>
        /// <seealso cref="Localize"/>
        private readonly Dictionary<Languages, CultureInfo> m_cultures = new Dictionary<Languages, CultureInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm()
            : base() {
            // Fix 'Cross-thread operation not valid' when we're accessing
            // a component from a thread which has not created the component.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Init cultures
            initializeCultures();
            // The UI culture is set to English before InitializeComponent, so the designer
            // resources are applied in English first. Localize switches to the language in the
            // options once the form loads.
            Thread.CurrentThread.CurrentUICulture = m_cultures[Languages.en];

            // Load default options.
            m_options = Options.Create(Languages.en);

            // Required for Windows Form Designer support
            this.InitializeComponent();

            // Disable auto-generate columns.
            m_games_view.AutoGenerateColumns = false;
            // The designer columns bind through their DataPropertyName, so with autogeneration off
            // the other properties of the bound objects add no columns.
            m_players_view.AutoGenerateColumns = false;

            // Only the chosen directory is watched, not its subfolders.
            m_watcher.IncludeSubdirectories = false;
            // Only names matching "*.age3rec" raise events. For example, a new "x.age3rec" raises
            // Created, while a new "x.txt" raises nothing.
            m_watcher.Filter = "*" + REC_EXTENSION;
            // Raise the watcher's events on this form's thread.
            m_watcher.SynchronizingObject = this;
            // Only Created goes to on_new_file, which may queue the path for renaming. Deleted and
            // Changed only reload the list.
            m_watcher.Created += new FileSystemEventHandler(on_new_file);
            m_watcher.Deleted += new FileSystemEventHandler(on_dir_modification);
            m_watcher.Changed += new FileSystemEventHandler(on_dir_modification);

            // Check whether there is a preferences file.
            // If there isn't one, then load default aoe3 saved directory.
            if (!File.Exists(m_preferences.FilePath)) {
                // With no preferences file, the path defaults to the game's savegame folder under
                // the user's documents.
                DirectoryPath = get_aoe3_directory();
            } else {
                // Otherwise the path starts empty, and MainForm_Load only loads games if it is no
                // longer empty by then.
                DirectoryPath = string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <seealso cref="Options"/>
        public Options Options {
            get { return m_options; }
            set { m_options = value; }
        }

        /// <summary>
        /// Gets or sets the path to the directory containing the AOE3 records.
        /// </summary>
        [Common.PropertyPreferenceAttribute]
        public string DirectoryPath {
            // The setter only stores the path. Callers that change it call load_games themselves
            // to reload the list and repoint the watcher.
            get { return m_directory_path; }
            set { m_directory_path = value; }
        }

        /// <summary>
        /// Combines the Personal special folder with a fixed relative path, for example
        /// Documents\My Games\Age of Empires 3\Savegame.
        /// </summary>
        private string get_aoe3_directory() {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                @"My Games\Age of Empires 3\Savegame");
        }
        #region Load
        /// <summary>
        /// Loads the games containing in the specified directory.
        /// </summary>
        private void load_games() {
            // Clear grid views.
            m_player_detail_view.DataSource = null;
            // The detail grids are unbound so none keeps showing a game from the previous list
            // while the new one is built.
            m_players_view.DataSource = null;
            m_game_detail_view.DataSource = null;

            // Create new empty information collection.
            m_games = new SortedBindingList<Game>();

            // Clear filter info.
            clear_filter();

            // Check whether directory exists.
            bool dir_exists = Directory.Exists(m_directory_path);

            // Enable the FileSystemWatcher object if the path exists otherwise disabled.
            if (dir_exists)
                m_watcher.Path = m_directory_path;
            // A missing directory leaves the watcher off on its last path, so no events arrive.
            m_watcher.EnableRaisingEvents = dir_exists;

            // Directory doesn't exists, error.
            if (!dir_exists) {
                // Binding the new empty list clears the games grid before the error is shown. The
                // message is looked up under the key "m_directory_path" for the current language.
                m_games_view.DataSource = m_games;
                errorBox("m_directory_path");
                return;
            }

            // Set cursor to wait state.
            Cursor = Cursors.WaitCursor;

            // Fill status bar.
            m_status_directory.Text = m_directory_path;

            // BeginUpdate and EndUpdate wrap the player list additions so the list redraws once,
            // not once per added name.
            m_filter_player.BeginUpdate();
            // Populate the collection with all valid games contained in the directory.
            foreach (string path in Directory.GetFiles(m_directory_path)) {
                // Every file in the directory is tried, not only those with the record extension.
                // Files that Process rejects are skipped, and each accepted game is read from
                // m_proc.Game right away, before the next call replaces it.
                if (m_proc.Process(path)) {
                    // Load each player in filter
                    load_filter(m_proc.Game);

                    // Add game information
                    m_games.Add(m_proc.Game);
                }
            }
            m_filter_player.EndUpdate();

            // Populate the data grid view with the previously collection of games.
            m_games_view.DataSource = m_games;

            // Restore default cursor state.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds m_games from disk like load_games but keeps the filter lists and their checks.
        /// When the filter panel is visible it adds only games that pass filter. It returns at once
        /// until MainForm_Load has set m_loaded, so watcher events and property setters do nothing
        /// before then.
        /// </summary>
        private void refresh_games() {
            if (!m_loaded)
                return;

            // Create new empty information collection.
            m_games = new SortedBindingList<Game>();

            // Check whether directory exists.
            bool dir_exists = Directory.Exists(m_directory_path);

            // Enable the FileSystemWatcher object if the path exists otherwise disabled.
            if (dir_exists)
                m_watcher.Path = m_directory_path;
            // This also re-enables the watcher that rename_game switched off while copying.
            m_watcher.EnableRaisingEvents = dir_exists;

            // Directory doesn't exists, error.
            if (!dir_exists) {
                m_games_view.DataSource = m_games;
                errorBox("m_directory_path");
                return;
            }

            // Set cursor to wait state.
            Cursor = Cursors.WaitCursor;

            // Fill status bar.
            m_status_directory.Text = m_directory_path;

            // Populate the collection with all valid games contained in the directory.
            foreach (string path in Directory.GetFiles(m_directory_path)) {
                if (m_proc.Process(path)) {
                    // With the filter panel hidden, every parsed game is added and any checked
                    // filter items are ignored.
                    if (!ViewFilter || filter(m_proc.Game))
                        m_games.Add(m_proc.Game);
                }
            }

            // Populate the data grid view with the previously collection of games.
            m_games_view.DataSource = m_games;

            // Restore default cursor state.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads detailed information about the selected game.
        /// </summary>
        private void load_selected_game() {
            // Returns when there is no selected cell, for example after the grid has been emptied.
            if (m_games_view.SelectedCells.Count == 0)
                return;

            // Clear data grid.
            m_players_view.DataSource = null;
            m_players_view.DataSource = null;

            // Get game info.
            GameInfo info = m_games[m_games_view.SelectedCells[0].RowIndex];

            // Process selected game.
            Game game = m_proc.GetGame(info);

            // Populate detail grid.
            m_game_detail_view.DataSource = game.Detail;

            // Populate players grid.
            m_players_view.DataSource = game.Players;
        }

        /// <summary>
        /// Loads detailed information about the selected player in the corresponding game.
        /// </summary>
        private void load_selected_player() {
            if (m_players_view.SelectedCells.Count == 0)
                return;

            // The selected row's own player, as a header click may have sorted the grid.
            Player player = m_proc.GetPlayer((Player)m_players_view.SelectedCells[0].OwningRow.DataBoundItem);
            // The player detail grid is bound to the Detail of the player that GetPlayer returns.
            m_player_detail_view.DataSource = player.Detail;
        }
        #endregion Load

        #region Events
        /// <summary>
        /// With automatic renaming on, the first new file looks for running processes named "Age3".
        /// If one runs, the file is queued and its Exited event is hooked. Later files are only
        /// queued while m_aoe3_proc is set. When the game is not running, the file is not queued
        /// and is never renamed automatically.
        /// </summary>
        private void on_new_file(object source, FileSystemEventArgs e) {
            if (m_options.RenameAutomatically) {
                if (m_aoe3_proc == null) {
                    // GetProcessesByName returns an empty array, not null, when nothing matches,
                    // hence the Length test below.
                    m_aoe3_proc = System.Diagnostics.Process.GetProcessesByName("Age3");

                    if (m_aoe3_proc.Length > 0) {
                        m_new_files.Add(e.FullPath);
                        // Only the first matching process is watched for exit.
                        m_aoe3_proc[0].Exited += new EventHandler(on_process_exit);
                        // The sync object makes Exited run on the form's thread.
                        // EnableRaisingEvents must be true or Exited is never raised.
                        m_aoe3_proc[0].SynchronizingObject = this;
                        m_aoe3_proc[0].EnableRaisingEvents = true;
                    } else {
                        // Clearing the field makes the next new file look for the game process
                        // again.
                        m_aoe3_proc = null;
                    }
                } else {
                    m_new_files.Add(e.FullPath);
                }
            }

            // This runs on the UI thread, through the watcher's SynchronizingObject.
            refresh_games();
        }

        private void on_dir_modification(object source, FileSystemEventArgs e) {
            // Any deletion or change of a record in the watched directory reloads the list.
            refresh_games();
        }

        /// <summary>
        /// Renaming has to happen before the list is cleared. Releasing the processes found and
        /// resetting the process reference lets the next game session be detected again.
        /// </summary>
        private void on_process_exit(object source, EventArgs e) {
            rename_games(m_new_files);
            // Every process returned by the lookup is disposed, not only the one whose exit was
            // watched.
            foreach (System.Diagnostics.Process proc in m_aoe3_proc)
                proc.Dispose();
            m_aoe3_proc = null;
            m_new_files.Clear();
            refresh_games();
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_view_aoe3' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_view_aoe3_Click(object sender, EventArgs e) {
            DirectoryPath = get_aoe3_directory();
            load_games();
        }

        /// <summary>
        /// Handles the 'DropDownOpening' event for the 'm_menu_view' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.DropDownOpening"/>
        private void m_menu_view_DropDownOpening(object sender, EventArgs e) {
            // Each check mark is read from the collapsed state of its split panel when the menu
            // opens, so it matches changes made elsewhere.
            m_menu_view_game_detail.Checked = ViewGameDetail;
            m_menu_view_players.Checked = ViewPlayers;
            m_menu_view_player_detail.Checked = ViewPlayerDetail;
        }

        /// <summary>
        /// Handles the 'DropDownOpening' event for the 'm_menu_file' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.DropDownOpening"/>
        private void m_menu_file_DropDownOpening(object sender, EventArgs e) {
            // Delete and Rename need a selected row. Rename all needs a loaded, non-empty list,
            // and m_games stays null until load_games first runs.
            bool status = m_games_view.SelectedCells.Count > 0;

            m_menu_delete.Enabled =
            m_menu_rename.Enabled = status;
            m_menu_rename_all.Enabled = m_games != null && m_games.Count > 0;
        }

        /// <summary>
        /// Handles the 'SelectionChanged' event for the 'm_games_view' <see cref="DataGridView"/> control.
        /// </summary>
        /// <seealso cref="DataGridView.SelectionChanged"/>
        private void m_games_view_SelectionChanged(object sender, EventArgs e) {
            load_selected_game();
        }

        /// <summary>
        /// Handles the 'SelectionChanged' event for the 'm_players_view' <see cref="DataGridView"/> control.
        /// </summary>
        /// <seealso cref="DataGridView.SelectionChanged"/>
        private void m_players_view_SelectionChanged(object sender, EventArgs e) {
            load_selected_player();
        }

        private void delete_selected_game() {
            // There is no empty-selection check here. The menu items that call this are enabled
            // only when a cell is selected, in the DropDownOpening and Opening handlers.
            Game info = m_games[m_games_view.SelectedCells[0].RowIndex];
            DialogResult result = questionBox("delete_selected_game");

            // The question box offers only Yes and No, so any answer other than No goes on to
            // delete.
            if (result == DialogResult.No)
                return;

            // Delete physical file.
            File.Delete(info.Path);

            // Delete information, with no current row left to move while its row goes.
            m_games_view.CurrentCell = null;
            // Removing the item from the bound list removes its row. The watcher's Deleted event
            // then reloads the list as well.
            m_games.Remove(info);
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_delete' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_delete_Click(object sender, EventArgs e) {
            delete_selected_game();
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_rename' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_rename_Click(object sender, EventArgs e) {
            rename_selected_game();
        }

        private bool contains<T>(IList<T> collection, T item) {
            // Arrays implement IList<T>, so this also works on the char array of invalid file name
            // characters.
            return collection.Contains(item);
        }

        /// <summary>
        /// Replaces every character that is invalid in a file name with an underscore. For example,
        /// on Windows "a/b:c" becomes "a_b_c", and a string with no invalid characters comes back
        /// unchanged.
        /// </summary>
        private string transform(string str) {
            string transformation = string.Empty;

            foreach (char c in str) {
                if (contains<char>(Path.GetInvalidFileNameChars(), c)) {
                    transformation += '_';
                } else {
                    transformation += c;
                }
            }

            return transformation;
        }

        /// <summary>
        /// Renames all games loaded into <see cref="MainForm"/>.
        /// </summary>
        private void rename_games() {
            // Check whether directory exists.
            bool dir_exists = Directory.Exists(m_directory_path);

            // Point the FileSystemWatcher object to the directory if the path exists.
            if (dir_exists)
                m_watcher.Path = m_directory_path;

            // Directory doesn't exists, error.
            if (!dir_exists) {
                // A missing directory ends the command with no message and no change.
                return;
            }

            // Set cursor to wait state.
            Cursor = Cursors.WaitCursor;

            // Process each game contained in the collection.
            Game game;

            // The loop goes over the current list, which is filtered if the filter panel is shown.
            // Entries whose file has gone since loading are skipped.
            foreach (GameInfo info in m_games) {
                // Check first whether the game exists physically.
                // Then perform rename.
                if (File.Exists(info.Path)) {
                    // The full game is needed because the new name is built from its players and
                    // map.
                    game = m_proc.GetGame(info);
                    rename_game(game);
                }
            }

            // Restore default cursor state.
            Cursor = Cursors.Default;
            // The final reload also re-enables the watcher and shows the new names.
            refresh_games();
        }

        /// <summary>
        /// Renames files given by path, from a drag and drop or from the queue filled while the
        /// game ran. Each file is parsed again, and unparsable ones are skipped. Because
        /// get_new_path uses m_directory_path, a file from another folder gets its renamed copy in
        /// the current directory.
        /// </summary>
        private void rename_games(IList<string> paths) {
            // Set cursor to wait state.
            Cursor = Cursors.WaitCursor;

            foreach (string path in paths) {
                if (m_proc.Process(path))
                    rename_game(m_proc.Game);
            }

            // Restore default cursor state.
            Cursor = Cursors.Default;
            refresh_games();
        }

        /// <summary>
        /// Renames the selected game in <see cref="MainForm"/>.
        /// </summary>
        private void rename_selected_game() {
            // Like delete_selected_game, this relies on the menus being enabled only when a cell
            // is selected.
            GameInfo info = m_games[m_games_view.SelectedCells[0].RowIndex];
            Game game = m_proc.GetGame(info);
            rename_game(game);
            refresh_games();
        }

        /// <summary>
        /// Copies the record to its previewed name, then deletes the original only if the options
        /// say so. The watcher is switched off here and not switched back on. Each caller runs
        /// refresh_games afterwards, which re-enables it when the directory exists.
        /// </summary>
        private void rename_game(Game game) {
            // Get preview of new name, and check whether it's actually
            // different from the current name.
            string new_name = preview_name(game);

            // When the preview equals game.Name, nothing is copied or deleted.
            if (new_name == game.Name)
                return;

            // Stop watching the directory while copying.
            m_watcher.EnableRaisingEvents = false;
            try {
                // An existing record with the target name is replaced only when it holds the same
                // bytes, so another game that gets the same name is kept and the copy fails.
                string new_path = get_new_path(new_name);
                // For example: with no file at the target, the copy is made. With an identical
                // file there, it is overwritten. With a different file there, File.Copy throws,
                // the catch shows an error and the original stays.
                File.Copy(game.Path, new_path,
                    File.Exists(new_path) && File.ReadAllBytes(new_path).SequenceEqual(File.ReadAllBytes(game.Path)));
                // This runs only after the copy succeeded, since a failed copy jumps straight to
                // the catch.
                if (m_options.DeleteRenamedGames)
                    File.Delete(game.Path);
            } catch (Exception) {
                // Any failure, of the copy or of the delete, shows the message stored under the
                // "delete" key.
                errorBox("delete");
            }
        }

        /// <summary>
        /// Gets a preview of the new name for the specified <see cref="Game"/>.
        /// </summary>
        /// <param name="game">The <see cref="Game"/> object.</param>
        /// <returns>The new name.</returns>
        private string preview_name(Game game) {
            // For example, with clans and map on and civs off, players A in clan X and B with no
            // clan on map M give "[X] A, B - M". With civs on, each name is followed by its civ
            // caption in parentheses, such as "A (caption)".
            string name = string.Empty;
            int count = 0;

            foreach (Player player in game.Players) {
                // Checked whether we should include the player's clan.
                // Checked whether the player really has a clan.
                if (m_options.IncludeClan && player.Clan != string.Empty) {
                    name += CLAN_START_DELIM + transform(player.Clan) + CLAN_END_DELIM;
                }

                // Add name of the player.
                name += transform(player.Name);

                // A civ that was not read is left out.
                if (m_options.IncludeCiv && player.Civ != -1) {
                    name += INFO_START_DELIM;
                    name += DAL.Processor.GetCivCaption(player.Civ);
                    name += INFO_END_DELIM;
                }

                // The counter puts the separator only between players, so none trails after the
                // last one, and a game with no players gives an empty player part.
                count++;

                if (count < game.Players.Count)
                    name += PLAYER_SEP;
            }

            if (m_options.IncludeMap) {
                // The map name goes through transform, so invalid characters in it become
                // underscores.
                name += MAP_SEP + transform(game.Map);
            }

            return name;
        }

        /// <summary>
        /// Gets the path for the specified record name.
        /// </summary>
        /// <param name="new_name">The name of the target record.</param>
        /// <returns>The path to the record.</returns>
        private string get_new_path(string new_name) {
            // For example, directory "Savegame" and name "A, B" give "Savegame\A, B.age3rec".
            return Path.Combine(m_directory_path, new_name + REC_EXTENSION);
        }
        #endregion Events

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_rename_all' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_rename_all_Click(object sender, EventArgs e) {
            rename_games();
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_exit' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_exit_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_view_options' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_view_options_Click(object sender, EventArgs e) {
            // Only one options dialog exists at a time. A second click only focuses it, and the
            // FormClosed handler clears the field so the next click creates a new one.
            if (mOptionsDialog == null) {
                mOptionsDialog = new OptionsDialog();

                // Register a closure event handler.
                mOptionsDialog.FormClosed += delegate(object s, FormClosedEventArgs a) {
                    mOptionsDialog = null;
                };

                // The dialog is given this form, not the Options object, to work on.
                mOptionsDialog.SelectedObject = this;
                mOptionsDialog.Show();
            } else {
                mOptionsDialog.Focus();
            }
        }

        #region Localization
        /// <summary>
        /// Initializes the <see cref="CultureInfo"/> collection for available languages.
        /// </summary>
        private void initializeCultures() {
            // Collection of cultures supported for localization.
            m_cultures.Add(Languages.en, new CultureInfo("en"));
            // Localize and the constructor index this dictionary by language, so a Languages value
            // with no entry here throws KeyNotFoundException there.
            m_cultures.Add(Languages.fr, new CultureInfo("fr"));
        }

        /// <summary>
        /// Performs languages' localization for this form.
        /// </summary>
        /// <param name="language">The language to localize.</param>
        internal void Localize(Languages language) {
            // Clear inconsistency.
            SuspendLayout();

            // Set culture.
            Thread.CurrentThread.CurrentUICulture = m_cultures[language];

            // After the UI culture changes, only the controls passed to these calls are refreshed
            // from the resources. Other texts keep the language they had.
            localizeMenu(m_menu);

            localizeContextMenu(m_games_context);
            localizeContextMenu(m_players_context);

            localizeColumns(m_games_view);
            localizeColumns(m_players_view);

            localizeFilter();

            ResumeLayout();
        }

        /// <summary>
        /// Localizes the specified menu.
        /// </summary>
        /// <param name="menu">The menu to localize.</param>
        private void localizeMenu(MenuStrip menu) {
            // ApplyResources looks up the resources stored under the control's Name for the
            // current UI culture and assigns them, such as its Text.
            m_mgr.ApplyResources(menu, menu.Name);

            foreach (object obj in menu.Items) {
                ToolStripMenuItem toolStrip = obj as ToolStripMenuItem;

                if (toolStrip != null)
                    localizeMenuItem(toolStrip);
            }
        }

        /// <summary>
        /// Localizes the specified menu.
        /// </summary>
        /// <param name="menu">The menu to localize.</param>
        private void localizeContextMenu(ContextMenuStrip menu) {
            m_mgr.ApplyResources(menu, menu.Name);

            foreach (object obj in menu.Items) {
                ToolStripMenuItem toolStrip = obj as ToolStripMenuItem;

                if (toolStrip != null)
                    localizeMenuItem(toolStrip);
            }
        }

        /// <summary>
        /// Recursive routine for menu localization.
        /// </summary>
        /// <param name="parent">The actual menu item.</param>
        private void localizeMenuItem(ToolStripMenuItem parent) {
            m_mgr.ApplyResources(parent, parent.Name);

            // Walks the submenus recursively. Separators and other items that are not
            // ToolStripMenuItem are skipped.
            foreach (ToolStripItem obj in parent.DropDownItems) {
                ToolStripMenuItem toolStrip = obj as ToolStripMenuItem;

                if (toolStrip != null)
                    localizeMenuItem(toolStrip);
            }
        }

        /// <summary>
        /// Localizes the specified <see cref="DataGridView.Columns"/>.
        /// </summary>
        /// <param name="view">The view to localize.</param>
        private void localizeColumns(DataGridView view) {
            // Each column is localized through the resources stored under its Name, such as
            // "mMapColumn".
            foreach (DataGridViewColumn column in view.Columns) {
                m_mgr.ApplyResources(column, column.Name);
            }
        }

        /// <summary>
        /// Localizes filter widget.
        /// </summary>
        private void localizeFilter() {
            // The filter labels and buttons are localized one by one, since they are not menu
            // items or grid columns.
            m_mgr.ApplyResources(m_filter_civ_label, m_filter_civ_label.Name);
            m_mgr.ApplyResources(m_filter_map_label, m_filter_map_label.Name);
            m_mgr.ApplyResources(m_filter_player_label, m_filter_player_label.Name);

            m_mgr.ApplyResources(m_apply_filter, m_apply_filter.Name);
            m_mgr.ApplyResources(m_reset_filter, m_reset_filter.Name);
            m_mgr.ApplyResources(m_close_filter, m_close_filter.Name);
        }
        #endregion Localization

        #region Dialogs
        /// <summary>
        /// The message key joins the name and the language with an underscore, for example
        /// "m_directory_path_fr". The caption is chosen between two fixed strings by language.
        /// </summary>
        private void errorBox(string name) {
            string caption = "Error";

            if (m_options.Language == Languages.fr)
                caption = "Erreur";

            string message = msg.ResourceManager.GetString(string.Format("{0}_{1}", name, m_options.Language));

            MessageBox.Show(this,
                message,
                caption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Uses the same key scheme as errorBox and returns Yes or No from the two-button box.
        /// </summary>
        private DialogResult questionBox(string name) {
            string caption = "Question";

            if (m_options.Language == Languages.fr)
                caption = "Question";

            string message = msg.ResourceManager.GetString(string.Format("{0}_{1}", name, m_options.Language));

            return MessageBox.Show(this,
                message,
                caption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }
        #endregion Dialogs

        private void MainForm_Load(object sender, EventArgs e) {
            // Mono raises Load again for a window recreated by a ShowInTaskbar change.
            if (m_loaded)
                return;

            // Localize runs before m_loaded is set, so refresh_games and the ViewFilter setter
            // stay inert until localization is done.
            Localize(m_options.Language);
            m_loaded = true;

            // An empty path means no directory is known yet. The grid then stays unbound and
            // m_games stays null.
            if (m_directory_path != string.Empty)
                load_games();
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_directory' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_directory_Click(object sender, EventArgs e) {
            view_another_directory();
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_context_delete' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_context_delete_Click(object sender, EventArgs e) {
            delete_selected_game();
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_context_rename' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_context_rename_Click(object sender, EventArgs e) {
            rename_selected_game();
        }

        /// <summary>
        /// Handles the 'Click' event for the 'm_menu_context_rename_all' <see cref="ToolStripMenuItem"/> control.
        /// </summary>
        /// <seealso cref="ToolStripMenuItem.Click"/>
        private void m_menu_context_rename_all_Click(object sender, EventArgs e) {
            rename_games();
        }

        private void m_menu_context_map_Click(object sender, EventArgs e) {
            // Each column toggle only flips the Visible flag of its grid column. The properties
            // read their state back from the same column.
            ViewMap = !ViewMap;
        }

        private void m_menu_context_players_count_Click(object sender, EventArgs e) {
            ViewPlayerCount = !ViewPlayerCount;
        }

        private void m_games_context_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Enable only if there are games.
            bool status = m_games_view.SelectedCells.Count > 0;

            m_menu_context_delete.Enabled =
            m_menu_context_rename.Enabled = status;
            m_menu_context_rename_all.Enabled = m_games != null && m_games.Count > 0;

            // The check marks for the column toggles are read from the columns' current
            // visibility.
            m_menu_context_map.Checked = ViewMap;
            m_menu_context_players_count.Checked = ViewPlayerCount;
        }

        private void m_menu_context_clan_Click(object sender, EventArgs e) {
            ViewClan = !ViewClan;
        }

        private void m_menu_context_team_Click(object sender, EventArgs e) {
            ViewTeam = !ViewTeam;
        }

        private void m_menu_context_civ_Click(object sender, EventArgs e) {
            ViewCiv = !ViewCiv;
        }

        private void m_players_context_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // The checks for the player grid columns are refreshed each time the menu opens.
            m_menu_context_clan.Checked = ViewClan;
            m_menu_context_team.Checked = ViewTeam;
            m_menu_context_civ.Checked = ViewCiv;
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewMap {
            get { return mMapColumn.Visible; }
            set { mMapColumn.Visible = value; }
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewPlayerCount {
            get { return mPlayerCountColumn.Visible; }
            set { mPlayerCountColumn.Visible = value; }
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewTeam {
            get { return mTeamColumn.Visible; }
            set { mTeamColumn.Visible = value; }
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewClan {
            get { return mClanColumn.Visible; }
            set { mClanColumn.Visible = value; }
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewCiv {
            get { return mCivColumn.Visible; }
            set { mCivColumn.Visible = value; }
        }

        private void view_another_directory() {
            // Cancelling the dialog leaves the current path and list untouched.
            if (m_dialog_folder.ShowDialog() == DialogResult.OK) {
                DirectoryPath = m_dialog_folder.SelectedPath;
                load_games();
            }
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewGameDetail {
            // Nested panels keep a chain: player detail shown implies players shown, and players
            // shown implies game detail shown. Hiding cascades downward and showing cascades
            // upward only, so the setters never loop. For example, setting ViewGameDetail to false
            // first sets ViewPlayerDetail to false, then ViewPlayers to false, then collapses this
            // panel.
            get { return !m_split_game_detail.Panel2Collapsed; }
            set {
                if (!value)
                    ViewPlayers = ViewPlayerDetail = false;
                m_menu_view_game_detail.Checked = value;
                m_split_game_detail.Panel2Collapsed = !value;
            }
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewPlayers {
            get { return !m_split_players.Panel2Collapsed; }
            set {
                // Hiding the players panel also hides player detail, which sits inside it.
                if (!value)
                    ViewPlayerDetail = false;
                m_menu_view_players.Checked = value;
                m_split_players.Panel2Collapsed = !value;
            }
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewPlayerDetail {
            get { return !m_split_player_detail.Panel2Collapsed; }
            set {
                // Showing player detail needs both enclosing panels shown. Setting those to true
                // triggers no further cascade.
                if (value)
                    ViewGameDetail = ViewPlayers = true;
                m_menu_view_player_detail.Checked = value;
                m_split_player_detail.Panel2Collapsed = !value;
            }
        }

        [Common.PropertyPreferenceAttribute]
        public bool ViewFilter {
            // The filter panel is shown when Panel2 of its split is not collapsed, and
            // refresh_games applies the checks only in that state.
            get { return !m_split_filter.Panel2Collapsed; }
            set {
                m_menu_view_filter.Checked = value;
                m_split_filter.Panel2Collapsed = !value;

                // Before the form has loaded, only the panel and the menu check change.
                if (!m_loaded)
                    return;

                if (!value) {
                    // Hiding the filter reloads every game from disk. That rebuilds the filter
                    // lists and drops all checks. Showing it only repaints the grid, so the checks
                    // apply from the next refresh on.
                    load_games();
                } else {
                    m_games_view.Invalidate();
                }
            }
        }

        private void m_menu_view_game_detail_Click(object sender, EventArgs e) {
            ViewGameDetail = !ViewGameDetail;
        }

        private void m_menu_view_players_Click(object sender, EventArgs e) {
            ViewPlayers = !ViewPlayers;
        }

        private void m_menu_view_player_detail_Click(object sender, EventArgs e) {
            ViewPlayerDetail = !ViewPlayerDetail;
        }

        /// <summary>
        /// Handles filter.
        /// </summary>
        private void load_filter(Game game) {
            // Find whether the CheckedListBox has already contains information.
            // This prevents duplicates our information.
            if (m_filter_map.FindStringExact(game.Map) == -1) {
                // Each map is listed once. FindStringExact returns -1 when no item matches the
                // whole string.
                m_filter_map.Items.Add(game.Map);
            }

            // Retrieve every player (name + civ)
            foreach (Player player in m_proc.Game.Players) {
                // Same method already applied; a civ that was not read is not listed.
                if (player.Civ != -1 && m_filter_civ.FindStringExact(DAL.Processor.GetCivCaption(player.Civ)) == -1) {
                    // Civs that were not read (-1) are never listed.
                    m_filter_civ.Items.Add(DAL.Processor.GetCivCaption(player.Civ));
                }

                // Same method already applied.
                if (m_filter_player.FindStringExact(player.Name) == -1) {
                    m_filter_player.Items.Add(player.Name);
                }
            }
        }

        /// <summary>
        /// Clears all information contained in checked list controls.
        /// </summary>
        private void clear_filter() {
            m_filter_map.Items.Clear();
            m_filter_civ.Items.Clear();
            m_filter_player.Items.Clear();
        }

        /// <summary>
        /// Resets filter controls in their initial state.
        /// </summary>
        private void reset_filter() {
            for (int index = 0; index < m_filter_map.Items.Count; index++) {
                m_filter_map.SetItemChecked(index, false);
            }

            for (int index = 0; index < m_filter_civ.Items.Count; index++) {
                m_filter_civ.SetItemChecked(index, false);
            }

            for (int index = 0; index < m_filter_player.Items.Count; index++) {
                m_filter_player.SetItemChecked(index, false);
            }

            refresh_games();
        }

        /// <summary>
        /// Returns true if there is a match otherwise false.
        /// </summary>
        private bool filter(Game game) {
            // Categories combine with AND, and a category with no checked item is not tested. For
            // example, with only a map checked, only filter_map decides. With a map and a civ
            // checked, the game needs both.
            bool status = true;

            if (m_filter_map.CheckedIndices.Count > 0)
                status = filter_map(game);

            if (status && m_filter_civ.CheckedIndices.Count > 0)
                status = filter_civ(game);

            if (status && m_filter_player.CheckedIndices.Count > 0)
                status = filter_players(game);

            return status;
        }

        private bool filter_map(Game game) {
            int index;

            // The map list is built from every loaded game, so a loaded game's map is normally
            // found.
            index = m_filter_map.FindStringExact(game.Map);

            // A map missing from the list lets the game through.
            if (index == -1)
                return true;

            if (m_filter_map.GetItemChecked(index))
                return true;

            return false;
        }

        private bool filter_civ(Game game) {
            int index;

            // Players combine with OR. The game passes as soon as one player's civ is checked, or
            // at once if a player's civ is unread or not in the list. For example, with "X"
            // checked, civs Y then X pass at the second player, while Y then Z return false.
            foreach (Player player in game.Players) {
                index = player.Civ == -1 ? -1 : m_filter_civ.FindStringExact(DAL.Processor.GetCivCaption(player.Civ));

                if (index == -1)
                    return true;

                if (m_filter_civ.GetItemChecked(index))
                    return true;
            }

            return false;
        }

        private bool filter_players(Game game) {
            int index;

            foreach (Player player in game.Players) {
                // Same OR rule for names: one checked or unlisted player name lets the whole game
                // through.
                index = m_filter_player.FindStringExact(player.Name);

                if (index == -1)
                    return true;

                if (m_filter_player.GetItemChecked(index))
                    return true;
            }

            return false;
        }

        private void m_apply_filter_Click(object sender, EventArgs e) {
            apply_filter();
        }

        private void m_reset_filter_Click(object sender, EventArgs e) {
            reset_filter();
        }

        private void m_close_filter_Click(object sender, EventArgs e) {
            close_filter();
        }

        private void apply_filter() {
            // Re-reading the directory applies the current checks, since refresh_games filters
            // while the panel is shown.
            refresh_games();
        }

        private void close_filter() {
            // Unchecking every item comes before hiding the panel. Hiding then reloads all games
            // once the form has loaded.
            reset_filter();
            ViewFilter = false;
            refresh_games();
        }

        private void m_menu_view_filter_Click(object sender, EventArgs e) {
            ViewFilter = !ViewFilter;
        }

        private void MainForm_SizeChanged(object sender, EventArgs e) {
            // Do not display in taskbar when invisible.
            bool invisible = WindowState == FormWindowState.Minimized;

            // While minimized, the window shows only as a tray icon. Restoring brings back the
            // taskbar button and hides the icon.
            m_systray.Visible = invisible;
            ShowInTaskbar = !invisible;
        }

        private void viewFilterToolStripMenuItem_Click(object sender, EventArgs e) {
            ViewFilter = !ViewFilter;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            Close();
        }

        private void m_games_view_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false)) {
                // Only file drops are accepted. Other data leaves the effect at None, so it cannot
                // be dropped.
                e.Effect = DragDropEffects.All;
            }
        }

        private void m_games_view_DragDrop(object sender, DragEventArgs e) {
            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Dropped files are parsed and their renamed copies go into the current directory. The
            // reload after this rebuilds the list and resets the filter.
            rename_games(paths);

            // Restore loaded directory.
            load_games();
        }

        private void m_systray_DoubleClick(object sender, EventArgs e) {
            // Restoring from the tray goes through the same visibility logic as a size change.
            WindowState = FormWindowState.Normal;
            // Under Mono, hiding the taskbar button recreates the window unshown, and the restore
            // raises no SizeChanged: show it and update the tray icon and taskbar button here.
            Activate();
            MainForm_SizeChanged(sender, e);
        }

        private void m_menu_edit_create_Click(object sender, EventArgs e) {
            // Nothing is written when the save dialog is cancelled.
            if (m_dialog_package.ShowDialog() != DialogResult.OK)
                return;

            using (Stream stream = File.Create(m_dialog_package.FileName)) {
                using (ZipOutputStream zip = new ZipOutputStream(stream)) {
                    // Level 5 sits in the middle of SharpZipLib's 0 to 9 compression scale.
                    zip.SetLevel(5);

                    // Packs the games currently listed, which is the filtered subset when the
                    // filter panel is shown. Files gone since loading are skipped.
                    foreach (Game game in m_games) {
                        if (!File.Exists(game.Path))
                            continue;

                        byte[] file_content;
                        using (Stream file_stream = File.OpenRead(game.Path)) {
                            // Each record is read whole into memory before it is written to the
                            // archive.
                            file_content = new byte[file_stream.Length];
                            file_stream.Read(file_content, 0, file_content.Length);
                        }

                        // The entry keeps only the file name, so the archive has no folders.
                        ZipEntry entry = new ZipEntry(Path.GetFileName(game.Path));
                        zip.PutNextEntry(entry);
                        zip.Write(file_content, 0, file_content.Length);
                    }

                    // Finish writes the archive's central directory. Without it the zip would not
                    // be readable.
                    zip.Finish();
                    zip.Close();
                }
            }
        }

        private void m_menu_edit_DropDownOpening(object sender, EventArgs e) {
            // Both export commands need at least one loaded game, and m_games is null before the
            // first load.
            m_menu_edit_create.Enabled = 
            m_menu_edit_copy.Enabled = m_games != null && m_games.Count > 0;
        }

        private void m_menu_edit_copy_Click(object sender, EventArgs e) {
            if (m_dialog_folder.ShowDialog() != DialogResult.OK)
                return;

            // The destination is created when it does not exist.
            if (!Directory.Exists(m_dialog_folder.SelectedPath))
                Directory.CreateDirectory(m_dialog_folder.SelectedPath);

            // Copy files to specified destination.
            foreach (Game game in m_games) {
                if (!File.Exists(game.Path))
                    continue;

                try {
                    // Copy without overwrite throws when the destination already has that file
                    // name. The empty catch skips that file and goes on with the rest.
                    File.Copy(
                        game.Path, 
                        Path.Combine(m_dialog_folder.SelectedPath, Path.GetFileName(game.Path)));
                } catch (Exception) {

                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Owns the context menus and the tray icon that were created with it, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Panel1 holds the games grid with its filter. Panel2 holds the players area, which
        /// ViewGameDetail collapses.
        /// </summary>
        private SplitContainer m_split_game_detail;
        /// <summary>
        /// Panel1 shows the game detail grid and Panel2 the players with their detail. ViewPlayers
        /// collapses Panel2.
        /// </summary>
        private SplitContainer m_split_players;
        private MenuStrip m_menu;
        private StatusStrip m_status;
        private ToolStripMenuItem m_menu_file;
        private ToolStripMenuItem m_menu_delete;
        private ToolStripMenuItem m_menu_rename;
        private ToolStripMenuItem m_menu_rename_all;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem m_menu_exit;
        private ToolStripStatusLabel m_status_directory;
        private ToolStripMenuItem m_menu_view;
        private ToolStripMenuItem m_menu_view_aoe3;
        private ToolStripMenuItem m_menu_view_options;
        private ContextMenuStrip m_games_context;
        private ToolStripMenuItem m_menu_context_delete;
        private ToolStripMenuItem m_menu_context_rename;
        private ToolStripMenuItem m_menu_context_rename_all;
        private ToolStripMenuItem m_menu_directory;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem m_menu_view_game_detail;
        private ToolStripMenuItem m_menu_view_players;
        private ToolStripMenuItem m_menu_view_player_detail;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem m_menu_context_map;
        private ToolStripMenuItem m_menu_context_players_count;
        private ContextMenuStrip m_players_context;
        private ToolStripMenuItem m_menu_context_clan;
        private ToolStripMenuItem m_menu_context_team;
        private ToolStripMenuItem m_menu_context_civ;
        private DataGridView m_game_detail_view;
        /// <summary>
        /// Players grid on the left, player detail grid on the right. ViewPlayerDetail collapses
        /// the detail side.
        /// </summary>
        private SplitContainer m_split_player_detail;
        private DataGridView m_players_view;
        private DataGridViewTextBoxColumn mTeamColumn;
        private DataGridViewTextBoxColumn mClanColumn;
        private DataGridViewTextBoxColumn mPlayerNameColumn;
        /// <summary>
        /// An image column bound to the players' Flag property and toggled by ViewCiv.
        /// </summary>
        private DataGridViewImageColumn mCivColumn;
        private DataGridView m_player_detail_view;
        /// <summary>
        /// Games grid in Panel1 and filter controls in Panel2, which starts collapsed.
        /// </summary>
        private SplitContainer m_split_filter;
        private DataGridView m_games_view;
        private DataGridViewTextBoxColumn mNameColumn;
        private DataGridViewTextBoxColumn mMapColumn;
        private DataGridViewTextBoxColumn mPlayerCountColumn;
        private SplitContainer m_split_filter_player;
        private Label m_filter_map_label;
        private CheckedListBox m_filter_civ;
        private CheckedListBox m_filter_map;
        private Label m_filter_civ_label;
        private CheckedListBox m_filter_player;
        private Label m_filter_player_label;
        private ToolStripMenuItem m_menu_view_filter;
        private Button m_reset_filter;
        private Button m_close_filter;
        private Button m_apply_filter;
        /// <summary>
        /// Visible only while the window is minimized. Double-clicking it restores the window.
        /// </summary>
        private NotifyIcon m_systray;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem viewFilterToolStripMenuItem;
        private ContextMenuStrip m_systray_context;
        private ToolStripMenuItem exitToolStripMenuItem;
        private Panel panel1;
        private ToolStripMenuItem m_menu_edit;
        private ToolStripMenuItem m_menu_edit_create;
        private ToolStripMenuItem m_menu_edit_copy;
        private SaveFileDialog m_dialog_package;
        /// <summary>
        /// Used both to choose the directory to view and as the destination for copying records.
        /// </summary>
        private FolderBrowserDialog m_dialog_folder;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components is null if InitializeComponent never ran, hence the check before
            // disposing.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_split_game_detail = new SplitContainer();
            this.m_split_filter = new SplitContainer();
            this.m_games_view = new DataGridView();
            this.mNameColumn = new DataGridViewTextBoxColumn();
            this.mMapColumn = new DataGridViewTextBoxColumn();
            this.mPlayerCountColumn = new DataGridViewTextBoxColumn();
            this.m_games_context = new ContextMenuStrip(this.components);
            this.m_menu_context_delete = new ToolStripMenuItem();
            this.m_menu_context_rename = new ToolStripMenuItem();
            this.m_menu_context_rename_all = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.m_menu_context_map = new ToolStripMenuItem();
            this.m_menu_context_players_count = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.viewFilterToolStripMenuItem = new ToolStripMenuItem();
            this.m_split_filter_player = new SplitContainer();
            this.m_filter_map_label = new Label();
            this.m_filter_civ = new CheckedListBox();
            this.m_filter_map = new CheckedListBox();
            this.m_filter_civ_label = new Label();
            this.panel1 = new Panel();
            this.m_apply_filter = new Button();
            this.m_reset_filter = new Button();
            this.m_close_filter = new Button();
            this.m_filter_player = new CheckedListBox();
            this.m_filter_player_label = new Label();
            this.m_split_players = new SplitContainer();
            this.m_game_detail_view = new DataGridView();
            this.m_split_player_detail = new SplitContainer();
            this.m_players_view = new DataGridView();
            this.mTeamColumn = new DataGridViewTextBoxColumn();
            this.mClanColumn = new DataGridViewTextBoxColumn();
            this.mPlayerNameColumn = new DataGridViewTextBoxColumn();
            this.mCivColumn = new DataGridViewImageColumn();
            this.m_players_context = new ContextMenuStrip(this.components);
            this.m_menu_context_clan = new ToolStripMenuItem();
            this.m_menu_context_team = new ToolStripMenuItem();
            this.m_menu_context_civ = new ToolStripMenuItem();
            this.m_player_detail_view = new DataGridView();
            this.m_menu = new MenuStrip();
            this.m_menu_file = new ToolStripMenuItem();
            this.m_menu_delete = new ToolStripMenuItem();
            this.m_menu_rename = new ToolStripMenuItem();
            this.m_menu_rename_all = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.m_menu_exit = new ToolStripMenuItem();
            this.m_menu_edit = new ToolStripMenuItem();
            this.m_menu_edit_create = new ToolStripMenuItem();
            this.m_menu_edit_copy = new ToolStripMenuItem();
            this.m_menu_view = new ToolStripMenuItem();
            this.m_menu_view_aoe3 = new ToolStripMenuItem();
            this.m_menu_directory = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.m_menu_view_game_detail = new ToolStripMenuItem();
            this.m_menu_view_players = new ToolStripMenuItem();
            this.m_menu_view_player_detail = new ToolStripMenuItem();
            this.m_menu_view_filter = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.m_menu_view_options = new ToolStripMenuItem();
            this.m_status = new StatusStrip();
            this.m_status_directory = new ToolStripStatusLabel();
            this.m_systray = new NotifyIcon(this.components);
            this.m_systray_context = new ContextMenuStrip(this.components);
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.m_dialog_package = new SaveFileDialog();
            this.m_dialog_folder = new FolderBrowserDialog();
            this.m_split_game_detail.Panel1.SuspendLayout();
            this.m_split_game_detail.Panel2.SuspendLayout();
            this.m_split_game_detail.SuspendLayout();
            this.m_split_filter.Panel1.SuspendLayout();
            this.m_split_filter.Panel2.SuspendLayout();
            this.m_split_filter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_games_view)).BeginInit();
            this.m_games_context.SuspendLayout();
            this.m_split_filter_player.Panel1.SuspendLayout();
            this.m_split_filter_player.Panel2.SuspendLayout();
            this.m_split_filter_player.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_split_players.Panel1.SuspendLayout();
            this.m_split_players.Panel2.SuspendLayout();
            this.m_split_players.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_game_detail_view)).BeginInit();
            this.m_split_player_detail.Panel1.SuspendLayout();
            this.m_split_player_detail.Panel2.SuspendLayout();
            this.m_split_player_detail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_players_view)).BeginInit();
            this.m_players_context.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_player_detail_view)).BeginInit();
            this.m_menu.SuspendLayout();
            this.m_status.SuspendLayout();
            this.m_systray_context.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_split_game_detail
            // 
            this.m_split_game_detail.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.m_split_game_detail, "m_split_game_detail");
            this.m_split_game_detail.FixedPanel = FixedPanel.Panel2;
            this.m_split_game_detail.Name = "m_split_game_detail";
            this.m_split_game_detail.Panel1.Controls.Add(this.m_split_filter);
            this.m_split_game_detail.Panel2.Controls.Add(this.m_split_players);
            // 
            // m_split_filter
            // 
            this.m_split_filter.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.m_split_filter, "m_split_filter");
            this.m_split_filter.Name = "m_split_filter";
            this.m_split_filter.Panel1.Controls.Add(this.m_games_view);
            this.m_split_filter.Panel2.Controls.Add(this.m_split_filter_player);
            this.m_split_filter.Panel2Collapsed = true;
            // 
            // m_games_view
            // 
            this.m_games_view.AllowDrop = true;
            this.m_games_view.AllowUserToAddRows = false;
            this.m_games_view.AllowUserToDeleteRows = false;
            this.m_games_view.AllowUserToOrderColumns = true;
            this.m_games_view.AllowUserToResizeRows = false;
            this.m_games_view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_games_view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_games_view.Columns.AddRange(new DataGridViewColumn[] {
            this.mNameColumn,
            this.mMapColumn,
            this.mPlayerCountColumn});
            this.m_games_view.ContextMenuStrip = this.m_games_context;
            resources.ApplyResources(this.m_games_view, "m_games_view");
            this.m_games_view.MultiSelect = false;
            this.m_games_view.Name = "m_games_view";
            this.m_games_view.ReadOnly = true;
            this.m_games_view.RowHeadersVisible = false;
            this.m_games_view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_games_view.DragEnter += new DragEventHandler(this.m_games_view_DragEnter);
            this.m_games_view.DragDrop += new DragEventHandler(this.m_games_view_DragDrop);
            this.m_games_view.SelectionChanged += new EventHandler(this.m_games_view_SelectionChanged);
            // 
            // mNameColumn
            // 
            this.mNameColumn.DataPropertyName = "Name";
            resources.ApplyResources(this.mNameColumn, "mNameColumn");
            this.mNameColumn.Name = "mNameColumn";
            this.mNameColumn.ReadOnly = true;
            // 
            // mMapColumn
            // 
            this.mMapColumn.DataPropertyName = "Map";
            resources.ApplyResources(this.mMapColumn, "mMapColumn");
            this.mMapColumn.Name = "mMapColumn";
            this.mMapColumn.ReadOnly = true;
            // 
            // mPlayerCountColumn
            // 
            this.mPlayerCountColumn.DataPropertyName = "PlayerCount";
            resources.ApplyResources(this.mPlayerCountColumn, "mPlayerCountColumn");
            this.mPlayerCountColumn.Name = "mPlayerCountColumn";
            this.mPlayerCountColumn.ReadOnly = true;
            // 
            // m_games_context
            // 
            this.m_games_context.Items.AddRange(new ToolStripItem[] {
            this.m_menu_context_delete,
            this.m_menu_context_rename,
            this.m_menu_context_rename_all,
            this.toolStripSeparator4,
            this.m_menu_context_map,
            this.m_menu_context_players_count,
            this.toolStripSeparator5,
            this.viewFilterToolStripMenuItem});
            this.m_games_context.Name = "m_games_context";
            resources.ApplyResources(this.m_games_context, "m_games_context");
            this.m_games_context.Opening += new System.ComponentModel.CancelEventHandler(this.m_games_context_Opening);
            // 
            // m_menu_context_delete
            // 
            this.m_menu_context_delete.Name = "m_menu_context_delete";
            resources.ApplyResources(this.m_menu_context_delete, "m_menu_context_delete");
            this.m_menu_context_delete.Click += new EventHandler(this.m_menu_context_delete_Click);
            // 
            // m_menu_context_rename
            // 
            this.m_menu_context_rename.Name = "m_menu_context_rename";
            resources.ApplyResources(this.m_menu_context_rename, "m_menu_context_rename");
            this.m_menu_context_rename.Click += new EventHandler(this.m_menu_context_rename_Click);
            // 
            // m_menu_context_rename_all
            // 
            this.m_menu_context_rename_all.Name = "m_menu_context_rename_all";
            resources.ApplyResources(this.m_menu_context_rename_all, "m_menu_context_rename_all");
            this.m_menu_context_rename_all.Click += new EventHandler(this.m_menu_context_rename_all_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // m_menu_context_map
            // 
            this.m_menu_context_map.Name = "m_menu_context_map";
            resources.ApplyResources(this.m_menu_context_map, "m_menu_context_map");
            this.m_menu_context_map.Click += new EventHandler(this.m_menu_context_map_Click);
            // 
            // m_menu_context_players_count
            // 
            this.m_menu_context_players_count.Name = "m_menu_context_players_count";
            resources.ApplyResources(this.m_menu_context_players_count, "m_menu_context_players_count");
            this.m_menu_context_players_count.Click += new EventHandler(this.m_menu_context_players_count_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // viewFilterToolStripMenuItem
            // 
            this.viewFilterToolStripMenuItem.Name = "viewFilterToolStripMenuItem";
            resources.ApplyResources(this.viewFilterToolStripMenuItem, "viewFilterToolStripMenuItem");
            this.viewFilterToolStripMenuItem.Click += new EventHandler(this.viewFilterToolStripMenuItem_Click);
            // 
            // m_split_filter_player
            // 
            this.m_split_filter_player.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.m_split_filter_player, "m_split_filter_player");
            this.m_split_filter_player.Name = "m_split_filter_player";
            this.m_split_filter_player.Panel1.Controls.Add(this.m_filter_map_label);
            this.m_split_filter_player.Panel1.Controls.Add(this.m_filter_civ);
            this.m_split_filter_player.Panel1.Controls.Add(this.m_filter_map);
            this.m_split_filter_player.Panel1.Controls.Add(this.m_filter_civ_label);
            this.m_split_filter_player.Panel2.Controls.Add(this.panel1);
            this.m_split_filter_player.Panel2.Controls.Add(this.m_filter_player);
            this.m_split_filter_player.Panel2.Controls.Add(this.m_filter_player_label);
            // 
            // m_filter_map_label
            // 
            resources.ApplyResources(this.m_filter_map_label, "m_filter_map_label");
            this.m_filter_map_label.ForeColor = SystemColors.ControlText;
            this.m_filter_map_label.Name = "m_filter_map_label";
            // 
            // m_filter_civ
            // 
            resources.ApplyResources(this.m_filter_civ, "m_filter_civ");
            this.m_filter_civ.FormattingEnabled = true;
            this.m_filter_civ.MultiColumn = true;
            this.m_filter_civ.Name = "m_filter_civ";
            // 
            // m_filter_map
            // 
            resources.ApplyResources(this.m_filter_map, "m_filter_map");
            this.m_filter_map.FormattingEnabled = true;
            this.m_filter_map.MultiColumn = true;
            this.m_filter_map.Name = "m_filter_map";
            this.m_filter_map.Sorted = true;
            // 
            // m_filter_civ_label
            // 
            resources.ApplyResources(this.m_filter_civ_label, "m_filter_civ_label");
            this.m_filter_civ_label.ForeColor = SystemColors.ControlText;
            this.m_filter_civ_label.Name = "m_filter_civ_label";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.m_apply_filter);
            this.panel1.Controls.Add(this.m_reset_filter);
            this.panel1.Controls.Add(this.m_close_filter);
            this.panel1.Name = "panel1";
            // 
            // m_apply_filter
            // 
            resources.ApplyResources(this.m_apply_filter, "m_apply_filter");
            this.m_apply_filter.Name = "m_apply_filter";
            this.m_apply_filter.UseVisualStyleBackColor = true;
            this.m_apply_filter.Click += new EventHandler(this.m_apply_filter_Click);
            // 
            // m_reset_filter
            // 
            resources.ApplyResources(this.m_reset_filter, "m_reset_filter");
            this.m_reset_filter.Name = "m_reset_filter";
            this.m_reset_filter.UseVisualStyleBackColor = true;
            this.m_reset_filter.Click += new EventHandler(this.m_reset_filter_Click);
            // 
            // m_close_filter
            // 
            resources.ApplyResources(this.m_close_filter, "m_close_filter");
            this.m_close_filter.Name = "m_close_filter";
            this.m_close_filter.UseVisualStyleBackColor = true;
            this.m_close_filter.Click += new EventHandler(this.m_close_filter_Click);
            // 
            // m_filter_player
            // 
            resources.ApplyResources(this.m_filter_player, "m_filter_player");
            this.m_filter_player.FormattingEnabled = true;
            this.m_filter_player.MultiColumn = true;
            this.m_filter_player.Name = "m_filter_player";
            this.m_filter_player.Sorted = true;
            // 
            // m_filter_player_label
            // 
            resources.ApplyResources(this.m_filter_player_label, "m_filter_player_label");
            this.m_filter_player_label.ForeColor = SystemColors.ControlText;
            this.m_filter_player_label.Name = "m_filter_player_label";
            // 
            // m_split_players
            // 
            this.m_split_players.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.m_split_players, "m_split_players");
            this.m_split_players.FixedPanel = FixedPanel.Panel1;
            this.m_split_players.Name = "m_split_players";
            this.m_split_players.Panel1.Controls.Add(this.m_game_detail_view);
            this.m_split_players.Panel2.Controls.Add(this.m_split_player_detail);
            // 
            // m_game_detail_view
            // 
            this.m_game_detail_view.AllowUserToAddRows = false;
            this.m_game_detail_view.AllowUserToDeleteRows = false;
            this.m_game_detail_view.AllowUserToOrderColumns = true;
            this.m_game_detail_view.AllowUserToResizeRows = false;
            this.m_game_detail_view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_game_detail_view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_game_detail_view.ColumnHeadersVisible = false;
            resources.ApplyResources(this.m_game_detail_view, "m_game_detail_view");
            this.m_game_detail_view.MultiSelect = false;
            this.m_game_detail_view.Name = "m_game_detail_view";
            this.m_game_detail_view.RowHeadersVisible = false;
            this.m_game_detail_view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // m_split_player_detail
            // 
            this.m_split_player_detail.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.m_split_player_detail, "m_split_player_detail");
            this.m_split_player_detail.FixedPanel = FixedPanel.Panel1;
            this.m_split_player_detail.Name = "m_split_player_detail";
            this.m_split_player_detail.Panel1.Controls.Add(this.m_players_view);
            this.m_split_player_detail.Panel2.Controls.Add(this.m_player_detail_view);
            // 
            // m_players_view
            // 
            this.m_players_view.AllowUserToAddRows = false;
            this.m_players_view.AllowUserToDeleteRows = false;
            this.m_players_view.AllowUserToOrderColumns = true;
            this.m_players_view.AllowUserToResizeRows = false;
            this.m_players_view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_players_view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_players_view.Columns.AddRange(new DataGridViewColumn[] {
            this.mTeamColumn,
            this.mClanColumn,
            this.mPlayerNameColumn,
            this.mCivColumn});
            this.m_players_view.ContextMenuStrip = this.m_players_context;
            resources.ApplyResources(this.m_players_view, "m_players_view");
            this.m_players_view.MultiSelect = false;
            this.m_players_view.Name = "m_players_view";
            this.m_players_view.RowHeadersVisible = false;
            this.m_players_view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_players_view.SelectionChanged += new EventHandler(this.m_players_view_SelectionChanged);
            // 
            // mTeamColumn
            // 
            this.mTeamColumn.DataPropertyName = "Team";
            resources.ApplyResources(this.mTeamColumn, "mTeamColumn");
            this.mTeamColumn.Name = "mTeamColumn";
            this.mTeamColumn.ReadOnly = true;
            // 
            // mClanColumn
            // 
            this.mClanColumn.DataPropertyName = "Clan";
            resources.ApplyResources(this.mClanColumn, "mClanColumn");
            this.mClanColumn.Name = "mClanColumn";
            this.mClanColumn.ReadOnly = true;
            // 
            // mPlayerNameColumn
            // 
            this.mPlayerNameColumn.DataPropertyName = "Name";
            resources.ApplyResources(this.mPlayerNameColumn, "mPlayerNameColumn");
            this.mPlayerNameColumn.Name = "mPlayerNameColumn";
            this.mPlayerNameColumn.ReadOnly = true;
            // 
            // mCivColumn
            // 
            this.mCivColumn.DataPropertyName = "Flag";
            resources.ApplyResources(this.mCivColumn, "mCivColumn");
            this.mCivColumn.Name = "mCivColumn";
            this.mCivColumn.ReadOnly = true;
            // 
            // m_players_context
            // 
            this.m_players_context.Items.AddRange(new ToolStripItem[] {
            this.m_menu_context_clan,
            this.m_menu_context_team,
            this.m_menu_context_civ});
            this.m_players_context.Name = "m_players_context";
            resources.ApplyResources(this.m_players_context, "m_players_context");
            this.m_players_context.Opening += new System.ComponentModel.CancelEventHandler(this.m_players_context_Opening);
            // 
            // m_menu_context_clan
            // 
            this.m_menu_context_clan.Name = "m_menu_context_clan";
            resources.ApplyResources(this.m_menu_context_clan, "m_menu_context_clan");
            this.m_menu_context_clan.Click += new EventHandler(this.m_menu_context_clan_Click);
            // 
            // m_menu_context_team
            // 
            this.m_menu_context_team.Name = "m_menu_context_team";
            resources.ApplyResources(this.m_menu_context_team, "m_menu_context_team");
            this.m_menu_context_team.Click += new EventHandler(this.m_menu_context_team_Click);
            // 
            // m_menu_context_civ
            // 
            this.m_menu_context_civ.Name = "m_menu_context_civ";
            resources.ApplyResources(this.m_menu_context_civ, "m_menu_context_civ");
            this.m_menu_context_civ.Click += new EventHandler(this.m_menu_context_civ_Click);
            // 
            // m_player_detail_view
            // 
            this.m_player_detail_view.AllowUserToAddRows = false;
            this.m_player_detail_view.AllowUserToDeleteRows = false;
            this.m_player_detail_view.AllowUserToOrderColumns = true;
            this.m_player_detail_view.AllowUserToResizeRows = false;
            this.m_player_detail_view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_player_detail_view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_player_detail_view.ColumnHeadersVisible = false;
            resources.ApplyResources(this.m_player_detail_view, "m_player_detail_view");
            this.m_player_detail_view.MultiSelect = false;
            this.m_player_detail_view.Name = "m_player_detail_view";
            this.m_player_detail_view.RowHeadersVisible = false;
            this.m_player_detail_view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // m_menu
            // 
            this.m_menu.Items.AddRange(new ToolStripItem[] {
            this.m_menu_file,
            this.m_menu_edit,
            this.m_menu_view});
            resources.ApplyResources(this.m_menu, "m_menu");
            this.m_menu.Name = "m_menu";
            // 
            // m_menu_file
            // 
            this.m_menu_file.DropDownItems.AddRange(new ToolStripItem[] {
            this.m_menu_delete,
            this.m_menu_rename,
            this.m_menu_rename_all,
            this.toolStripSeparator1,
            this.m_menu_exit});
            this.m_menu_file.Name = "m_menu_file";
            resources.ApplyResources(this.m_menu_file, "m_menu_file");
            this.m_menu_file.DropDownOpening += new EventHandler(this.m_menu_file_DropDownOpening);
            // 
            // m_menu_delete
            // 
            this.m_menu_delete.Name = "m_menu_delete";
            resources.ApplyResources(this.m_menu_delete, "m_menu_delete");
            this.m_menu_delete.Click += new EventHandler(this.m_menu_delete_Click);
            // 
            // m_menu_rename
            // 
            this.m_menu_rename.Name = "m_menu_rename";
            resources.ApplyResources(this.m_menu_rename, "m_menu_rename");
            this.m_menu_rename.Click += new EventHandler(this.m_menu_rename_Click);
            // 
            // m_menu_rename_all
            // 
            this.m_menu_rename_all.Name = "m_menu_rename_all";
            resources.ApplyResources(this.m_menu_rename_all, "m_menu_rename_all");
            this.m_menu_rename_all.Click += new EventHandler(this.m_menu_rename_all_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // m_menu_exit
            // 
            this.m_menu_exit.Name = "m_menu_exit";
            resources.ApplyResources(this.m_menu_exit, "m_menu_exit");
            this.m_menu_exit.Click += new EventHandler(this.m_menu_exit_Click);
            // 
            // m_menu_edit
            // 
            this.m_menu_edit.DropDownItems.AddRange(new ToolStripItem[] {
            this.m_menu_edit_create,
            this.m_menu_edit_copy});
            this.m_menu_edit.Name = "m_menu_edit";
            resources.ApplyResources(this.m_menu_edit, "m_menu_edit");
            this.m_menu_edit.DropDownOpening += new EventHandler(this.m_menu_edit_DropDownOpening);
            // 
            // m_menu_edit_create
            // 
            this.m_menu_edit_create.Name = "m_menu_edit_create";
            resources.ApplyResources(this.m_menu_edit_create, "m_menu_edit_create");
            this.m_menu_edit_create.Click += new EventHandler(this.m_menu_edit_create_Click);
            // 
            // m_menu_edit_copy
            // 
            this.m_menu_edit_copy.Name = "m_menu_edit_copy";
            resources.ApplyResources(this.m_menu_edit_copy, "m_menu_edit_copy");
            this.m_menu_edit_copy.Click += new EventHandler(this.m_menu_edit_copy_Click);
            // 
            // m_menu_view
            // 
            this.m_menu_view.DropDownItems.AddRange(new ToolStripItem[] {
            this.m_menu_view_aoe3,
            this.m_menu_directory,
            this.toolStripSeparator2,
            this.m_menu_view_game_detail,
            this.m_menu_view_players,
            this.m_menu_view_player_detail,
            this.m_menu_view_filter,
            this.toolStripSeparator3,
            this.m_menu_view_options});
            this.m_menu_view.Name = "m_menu_view";
            resources.ApplyResources(this.m_menu_view, "m_menu_view");
            this.m_menu_view.DropDownOpening += new EventHandler(this.m_menu_view_DropDownOpening);
            // 
            // m_menu_view_aoe3
            // 
            this.m_menu_view_aoe3.Name = "m_menu_view_aoe3";
            resources.ApplyResources(this.m_menu_view_aoe3, "m_menu_view_aoe3");
            this.m_menu_view_aoe3.Click += new EventHandler(this.m_menu_view_aoe3_Click);
            // 
            // m_menu_directory
            // 
            this.m_menu_directory.Name = "m_menu_directory";
            resources.ApplyResources(this.m_menu_directory, "m_menu_directory");
            this.m_menu_directory.Click += new EventHandler(this.m_menu_directory_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // m_menu_view_game_detail
            // 
            this.m_menu_view_game_detail.Name = "m_menu_view_game_detail";
            resources.ApplyResources(this.m_menu_view_game_detail, "m_menu_view_game_detail");
            this.m_menu_view_game_detail.Click += new EventHandler(this.m_menu_view_game_detail_Click);
            // 
            // m_menu_view_players
            // 
            this.m_menu_view_players.Name = "m_menu_view_players";
            resources.ApplyResources(this.m_menu_view_players, "m_menu_view_players");
            this.m_menu_view_players.Click += new EventHandler(this.m_menu_view_players_Click);
            // 
            // m_menu_view_player_detail
            // 
            this.m_menu_view_player_detail.Name = "m_menu_view_player_detail";
            resources.ApplyResources(this.m_menu_view_player_detail, "m_menu_view_player_detail");
            this.m_menu_view_player_detail.Click += new EventHandler(this.m_menu_view_player_detail_Click);
            // 
            // m_menu_view_filter
            // 
            this.m_menu_view_filter.Name = "m_menu_view_filter";
            resources.ApplyResources(this.m_menu_view_filter, "m_menu_view_filter");
            this.m_menu_view_filter.Click += new EventHandler(this.m_menu_view_filter_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // m_menu_view_options
            // 
            this.m_menu_view_options.Name = "m_menu_view_options";
            resources.ApplyResources(this.m_menu_view_options, "m_menu_view_options");
            this.m_menu_view_options.Click += new EventHandler(this.m_menu_view_options_Click);
            // 
            // m_status
            // 
            this.m_status.Items.AddRange(new ToolStripItem[] {
            this.m_status_directory});
            resources.ApplyResources(this.m_status, "m_status");
            this.m_status.Name = "m_status";
            // 
            // m_status_directory
            // 
            this.m_status_directory.Name = "m_status_directory";
            resources.ApplyResources(this.m_status_directory, "m_status_directory");
            this.m_status_directory.Spring = true;
            // 
            // m_systray
            // 
            this.m_systray.ContextMenuStrip = this.m_systray_context;
            resources.ApplyResources(this.m_systray, "m_systray");
            this.m_systray.DoubleClick += new EventHandler(this.m_systray_DoubleClick);
            // 
            // m_systray_context
            // 
            this.m_systray_context.Items.AddRange(new ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.m_systray_context.Name = "m_systray_context";
            resources.ApplyResources(this.m_systray_context, "m_systray_context");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // m_dialog_package
            // 
            resources.ApplyResources(this.m_dialog_package, "m_dialog_package");
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_status);
            this.Controls.Add(this.m_split_game_detail);
            this.Controls.Add(this.m_menu);
            this.Cursor = Cursors.Default;
            this.Name = "MainForm";
            this.SizeChanged += new EventHandler(this.MainForm_SizeChanged);
            this.Load += new EventHandler(this.MainForm_Load);
            this.m_split_game_detail.Panel1.ResumeLayout(false);
            this.m_split_game_detail.Panel2.ResumeLayout(false);
            this.m_split_game_detail.ResumeLayout(false);
            this.m_split_filter.Panel1.ResumeLayout(false);
            this.m_split_filter.Panel2.ResumeLayout(false);
            this.m_split_filter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_games_view)).EndInit();
            this.m_games_context.ResumeLayout(false);
            this.m_split_filter_player.Panel1.ResumeLayout(false);
            this.m_split_filter_player.Panel1.PerformLayout();
            this.m_split_filter_player.Panel2.ResumeLayout(false);
            this.m_split_filter_player.Panel2.PerformLayout();
            this.m_split_filter_player.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.m_split_players.Panel1.ResumeLayout(false);
            this.m_split_players.Panel2.ResumeLayout(false);
            this.m_split_players.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_game_detail_view)).EndInit();
            this.m_split_player_detail.Panel1.ResumeLayout(false);
            this.m_split_player_detail.Panel2.ResumeLayout(false);
            this.m_split_player_detail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_players_view)).EndInit();
            this.m_players_context.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_player_detail_view)).EndInit();
            this.m_menu.ResumeLayout(false);
            this.m_menu.PerformLayout();
            this.m_status.ResumeLayout(false);
            this.m_status.PerformLayout();
            this.m_systray_context.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
