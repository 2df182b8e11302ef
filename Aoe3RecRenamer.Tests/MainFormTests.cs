/*
 * Exercises MainForm end to end over the recordings that FormTest and each test write. Each test
 * shows the form and acts through menu clicks, grid selection, or handlers invoked by reflection.
 * It then asserts on the grid rows, read as "a|b|c" strings, on the form's properties and on the
 * files left in the temp folder. Modal boxes are answered before the action with answer, and its
 * caption list is checked afterwards. A few tests close the form and build a new one so that the
 * second form reads the preferences the first one saved.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aoe3RecRenamer.BL;
using Aoe3RecRenamer.UI;
using Xunit;

namespace Aoe3RecRenamer.Tests
{
    public class MainFormTests : FormTest
    {
        /// <summary>
        /// The name under default options: the clan in brackets, each player with their civ in
        /// parentheses, then " - " and the title-cased map; in one.age3rec, civs 2 and 3 read as
        /// British and French.
        /// </summary>
        private const string ONE_RENAMED = "[AB] Bob (British), Ann (French) - Texas";

        /// <summary>
        /// Finds a game by its first column and gives -1 when it is absent; the row index is looked
        /// up because grid order depends on sorting.
        /// </summary>
        private int row(string name)
        {
            return names("m_games_view").FindIndex(n => n.StartsWith(name + "|"));
        }

        [Fact]
        public void ListsRecordingsAndShowsTheSelectedDetails()
        {
            show();

            // notes.txt is not listed and the maps come title-cased; the rows are ordered here
            // because the initial order isn't asserted.
            Assert.Equal(new[] { "one|Texas|2", "two|Yukon|2" }, names("m_games_view").OrderBy(n => n));
            Assert.Equal(m_folder, get<ToolStripStatusLabel>("m_status_directory").Text);

            select("m_games_view", row("two"));
            var detail = get<DataGridView>("m_game_detail_view");
            // There are eight game detail rows, in the order Name, Type, Restored, Player count,
            // Map size, Map, Speed and Cheats, so row 5 is the map.
            Assert.Equal(8, detail.Rows.Count);
            Assert.Equal("Yukon", detail.Rows[5].Cells[1].Value);
            // Player rows read team|clan|name, in the order they were recorded.
            Assert.Equal(new[] { "1||Carl", "2|AB|Bob" }, names("m_players_view"));

            select("m_players_view", 1);
            var player = (SortedBindingList<DetailItem>)get<DataGridView>("m_player_detail_view").DataSource;
            Assert.Equal("Bob", player[0].Value);
            // two.age3rec uses the newer layout, so Bob's civ 5 reads as Dutch and his detail
            // includes a PowerRating of 1500.
            Assert.Equal("Dutch", player.Single(item => item.Key == "Civ").Value);
            Assert.Equal("1500", player.Single(item => item.Key == "PowerRating").Value);
        }

        [Fact]
        public void SortsByAColumnBothWaysAndThePanesFollowTheHighlightedRow()
        {
            show();
            var games = get<DataGridView>("m_games_view");
            var players = get<DataGridView>("m_players_view");
            var detail = get<DataGridView>("m_game_detail_view");

            // Descending order puts two above one; each pass reselects one and checks that the
            // game detail still shows the highlighted row's map after the rows move.
            foreach (ListSortDirection direction in new[] { ListSortDirection.Descending, ListSortDirection.Ascending })
            {
                select("m_games_view", row("one"));
                games.Sort(get<DataGridViewColumn>("mMapColumn"), direction);
                Application.DoEvents();
                Assert.Equal(games.CurrentRow.Cells[1].Value, detail.Rows[5].Cells[1].Value);
            }
            // The last pass sorted by map in ascending order, which puts Texas before Yukon.
            Assert.Equal(new[] { "one|Texas|2", "two|Yukon|2" }, names("m_games_view"));

            select("m_games_view", 0);
            select("m_players_view", 0);
            // Game one's players are Bob, then Ann; sorted by name they become Ann, Bob, and the
            // player detail's first item must be the highlighted row's name.
            players.Sort(get<DataGridViewColumn>("mPlayerNameColumn"), ListSortDirection.Ascending);
            Application.DoEvents();
            var shown = (SortedBindingList<DetailItem>)get<DataGridView>("m_player_detail_view").DataSource;
            Assert.Equal(players.CurrentRow.Cells[2].Value, shown[0].Value);
            select("m_players_view", 1);
            var player = (SortedBindingList<DetailItem>)get<DataGridView>("m_player_detail_view").DataSource;
            // After sorting, row 1 is Bob, so the pane follows the sorted position rather than the
            // recorded one.
            Assert.Equal("Bob", player[0].Value);
        }

        /// <summary>
        /// A GridItem for the Language property alone, enough to build the
        /// PropertyValueChangedEventArgs that the options dialog's handler takes.
        /// </summary>
        private class LanguageItem : GridItem
        {
            private readonly PropertyDescriptor m_descriptor;

            public LanguageItem(Options options) { m_descriptor = TypeDescriptor.GetProperties(options)["Language"]; }
            public override GridItemCollection GridItems { get { return null; } }
            public override GridItemType GridItemType { get { return GridItemType.Property; } }
            public override string Label { get { return m_descriptor.DisplayName; } }
            public override GridItem Parent { get { return null; } }
            public override PropertyDescriptor PropertyDescriptor { get { return m_descriptor; } }
            public override object Value { get { return m_descriptor.GetValue(null); } }
            public override bool Select() { return true; }
        }

        [Fact]
        public void OptionsLanguageFrenchLocalizesTheWindow()
        {
            show();
            click("m_menu_view_options");
            var dialog = get<Form>("mOptionsDialog");
            // Set first so the test can see that localizing leaves the other options as they were.
            m_form.Options.IncludeClan = false;

            // The grid has written the new value before it raises the event.
            m_form.Options.Language = Languages.fr;
            // Passes en as the old value and invokes the handler directly instead of editing the
            // property grid.
            call(dialog, "m_grid_PropertyValueChanged", dialog,
                new PropertyValueChangedEventArgs(new LanguageItem(m_form.Options), Languages.en));

            Assert.Equal(Languages.fr, m_form.Options.Language);
            Assert.False(m_form.Options.IncludeClan);
            // Property display names, menus, column headers, filter labels and buttons all switch
            // to French.
            Assert.Equal("Langue", TypeDescriptor.GetProperties(m_form.Options)["Language"].DisplayName);
            Assert.Equal("&Fichier", get<ToolStripItem>("m_menu_file").Text);
            Assert.Equal("Renommer &tout", get<ToolStripItem>("m_menu_rename_all").Text);
            Assert.Equal("Afficher le filtre", get<ToolStripItem>("viewFilterToolStripMenuItem").Text);
            Assert.Equal("Nom", get<DataGridViewColumn>("mNameColumn").HeaderText);
            Assert.Equal("Carte", get<Label>("m_filter_map_label").Text);
            Assert.Equal("Appliquer", get<Button>("m_apply_filter").Text);
            dialog.Close();
        }

        [Fact]
        public void FilterAppliesAndResets()
        {
            Recording.Write(file("three.age3rec"), "texas", false, 1, new[] { "Eve", "1", "", "4" });
            show();
            click("m_menu_view_filter");
            Assert.True(m_form.ViewFilter);
            var maps = get<CheckedListBox>("m_filter_map");
            var players = get<CheckedListBox>("m_filter_player");
            // Each map is listed once, although two games are on Texas.
            Assert.Equal(new[] { "Texas", "Yukon" }, maps.Items.Cast<string>());

            maps.SetItemChecked(maps.FindStringExact("Texas"), true);
            players.SetItemChecked(players.FindStringExact("Eve"), true);
            get<Button>("m_apply_filter").PerformClick();
            // The map and player choices combine: one is on Texas but has no Eve, so only three
            // remains.
            Assert.Equal(new[] { "three|Texas|1" }, names("m_games_view"));

            get<Button>("m_reset_filter").PerformClick();
            // Reset clears every check and lists all three games again.
            Assert.Empty(maps.CheckedIndices.Cast<int>().Concat(players.CheckedIndices.Cast<int>()));
            Assert.Equal(3, names("m_games_view").Count);
        }

        [Fact]
        public void AMissingFolderAfterARealOneIsShownAsMissing()
        {
            show();
            // Answers the expected error box with OK so that load_games can return.
            var captions = answer(DialogResult.OK);

            m_form.DirectoryPath = file("missing");
            call(m_form, "load_games");

            // Exactly one box appears, and its caption is Error.
            Assert.Equal(new[] { "Error" }, captions);
            Assert.Empty(names("m_games_view"));
            // The previous folder's rows are cleared, and the watcher stops raising events for a
            // folder that isn't there.
            Assert.False(get<FileSystemWatcher>("m_watcher").EnableRaisingEvents);

            click("m_menu_view_aoe3");
            Assert.EndsWith("Savegame", m_form.DirectoryPath);
        }

        [Fact]
        public void DeleteAsksThenDeletes()
        {
            show();
            select("m_games_view", row("one"));

            // No keeps the file; Yes, given through the context menu, deletes both the file and
            // its row, so both menu routes ask first.
            var captions = answer(DialogResult.No);
            click("m_menu_delete");
            Assert.Equal(new[] { "Question" }, captions);
            Assert.True(File.Exists(file("one.age3rec")));

            answer(DialogResult.Yes);
            click("m_menu_context_delete");
            Assert.False(File.Exists(file("one.age3rec")));
            Assert.Equal(new[] { "two|Yukon|2" }, names("m_games_view"));
        }

        [Fact]
        public void RenameFollowsTheOptions()
        {
            // A slash in a player name and a 300-character name test how player names become file
            // names.
            Recording.Write(file("three.age3rec"), "texas", false, 1, new[] { "x/y", "1", "", "4" });
            Recording.Write(file("four.age3rec"), "texas", false, 1, new[] { new string('x', 300), "1", "", "4" });
            show();

            select("m_games_view", row("one"));
            click("m_menu_rename");
            Assert.True(File.Exists(file(ONE_RENAMED + ".age3rec")));
            // By default, renaming copies: the original stays and the copy is listed as well.
            Assert.True(File.Exists(file("one.age3rec")));
            Assert.Contains(ONE_RENAMED + "|Texas|2", names("m_games_view"));

            m_form.Options.IncludeClan = m_form.Options.IncludeCiv = m_form.Options.IncludeMap = false;
            m_form.Options.DeleteRenamedGames = true;
            select("m_games_view", row("two"));
            click("m_menu_context_rename");
            // With clan, civ and map off, the name is just the players joined by ", ", and
            // DeleteRenamedGames removes two.age3rec once it is copied.
            Assert.True(File.Exists(file("Carl, Bob.age3rec")));
            Assert.False(File.Exists(file("two.age3rec")));

            select("m_games_view", row("three"));
            click("m_menu_rename");
            // The slash in "x/y" becomes an underscore.
            Assert.True(File.Exists(file("x_y.age3rec")));

            // A copy that fails, here for a name too long, gives the error box and leaves the original.
            var captions = answer(DialogResult.OK);
            select("m_games_view", row("four"));
            click("m_menu_rename");
            Assert.Equal(new[] { "Error" }, captions);
            Assert.True(File.Exists(file("four.age3rec")));
        }

        [Fact]
        public void RenameAllRenamesEveryListedRecording()
        {
            show();

            click("m_menu_rename_all");

            // Both originals stay beside their copies; in two.age3rec, Carl's civ 8 reads as
            // Ottoman and Bob's civ 5 as Dutch.
            Assert.Equal(new[] { ONE_RENAMED, "Carl (Ottoman), [AB] Bob (Dutch) - Yukon", "one", "two" },
                names("m_games_view").Select(n => n.Split('|')[0]).OrderBy(n => n));

            // Again, deleting: a copy already made is replaced by the same record, while a rematch
            // that gets the same name keeps its own file and gives the error box.
            byte[] one = File.ReadAllBytes(file("one.age3rec"));
            // Same players and map as one but in the newer layout, so it also renames to
            // ONE_RENAMED.
            Recording.Write(file("rematch.age3rec"), "texas", true, 2, new[] { "Bob", "1", "AB", "2" }, new[] { "Ann", "2", "", "3" });
            // The form lists rematch without any action from the test; the five rows are one, two,
            // their two copies and rematch.
            Assert.True(wait(() => names("m_games_view").Count == 5));
            m_form.Options.DeleteRenamedGames = true;
            var captions = answer(DialogResult.OK);
            click("m_menu_rename_all");

            Assert.Equal(new[] { "Error" }, captions);
            Assert.Equal(one, File.ReadAllBytes(file(ONE_RENAMED + ".age3rec")));
            Assert.True(File.Exists(file("rematch.age3rec")));
            // With DeleteRenamedGames set, both originals are gone once their copies are in place.
            Assert.False(File.Exists(file("one.age3rec")) || File.Exists(file("two.age3rec")));
        }

        [Fact]
        public void APlayerWhoseCivWasNotReadIsListedShownFilteredAndRenamed()
        {
            // The data ends after Ann's name.
            Recording.Write(file("cut.age3rec"), "bayou", false, 2, new[] { "Bob", "1", "", "4" }, new[] { "Ann" });
            show();

            select("m_games_view", row("cut"));
            // Ann's team reads as "?" and her civ cell stays null, while Bob's civ 4 is read.
            Assert.Equal(new[] { "1||Bob", "?||Ann" }, names("m_players_view"));
            Assert.Null(get<DataGridView>("m_players_view").Rows[1].Cells[3].Value);

            click("m_menu_view_filter");
            var civs = get<CheckedListBox>("m_filter_civ");
            civs.SetItemChecked(civs.FindStringExact("British"), true);
            get<Button>("m_apply_filter").PerformClick();
            // cut stays under a British filter, although its one read civ, Bob's, is Portuguese;
            // two drops out.
            Assert.Equal(new[] { "cut|Bayou|2", "one|Texas|2" }, names("m_games_view").OrderBy(n => n));

            select("m_games_view", row("cut"));
            click("m_menu_rename");
            // Ann, whose civ was not read, gets no parentheses, and an empty clan gives no
            // brackets.
            Assert.True(File.Exists(file("Bob (Portuguese), Ann - Bayou.age3rec")));
        }

        [Fact]
        public void PanesHideDownAndShowUp()
        {
            show();

            click("m_menu_view_game_detail");
            // Hiding game detail also hides the players and player detail panes, and the menu
            // checks follow.
            Assert.False(m_form.ViewGameDetail || m_form.ViewPlayers || m_form.ViewPlayerDetail);
            Assert.False(get<ToolStripMenuItem>("m_menu_view_players").Checked);

            click("m_menu_view_player_detail");
            // Showing player detail brings back all three panes and their checks.
            Assert.True(m_form.ViewGameDetail && m_form.ViewPlayers && m_form.ViewPlayerDetail);
            Assert.True(get<ToolStripMenuItem>("m_menu_view_game_detail").Checked);
        }

        [Fact]
        public void ContextItemsHideAndShowColumns()
        {
            show();

            foreach (string[] pair in new[] { new[] { "m_menu_context_map", "mMapColumn" },
                new[] { "m_menu_context_players_count", "mPlayerCountColumn" }, new[] { "m_menu_context_clan", "mClanColumn" },
                new[] { "m_menu_context_team", "mTeamColumn" }, new[] { "m_menu_context_civ", "mCivColumn" } })
            {
                // Each context item toggles its column: the first click hides it and the second
                // shows it again.
                click(pair[0]);
                Assert.False(get<DataGridViewColumn>(pair[1]).Visible);
                click(pair[0]);
                Assert.True(get<DataGridViewColumn>(pair[1]).Visible);
            }
        }

        [Fact]
        public void PreferencesComeBackAtTheNextStart()
        {
            show();
            m_form.ViewMap = false;
            m_form.ViewPlayers = false;
            m_form.Options.IncludeClan = false;
            // Closing saves the preferences file that the next MainForm reads.
            m_form.Close();

            m_form = new MainForm();
            // Nothing is restored at construction; the folder comes back only once the form is
            // shown.
            Assert.Equal(string.Empty, m_form.DirectoryPath);
            m_form.Show();

            Assert.Equal(m_folder, m_form.DirectoryPath);
            Assert.False(m_form.ViewMap);
            Assert.False(m_form.ViewPlayers);
            var view = get<ToolStripMenuItem>("m_menu_view");
            // The checks are read with the View drop-down open, as a user would see them.
            view.ShowDropDown();
            var marks = new[] { get<ToolStripMenuItem>("m_menu_view_game_detail").Checked, get<ToolStripMenuItem>("m_menu_view_players").Checked };
            view.HideDropDown();
            Assert.Equal(new[] { true, false }, marks);
            Assert.True(m_form.ViewGameDetail);
            Assert.False(m_form.Options.IncludeClan);
            // The restored folder is loaded as well: two recordings, with notes.txt left out.
            Assert.Equal(2, names("m_games_view").Count);
        }

        [Fact]
        public void TrayIconRestoresWithoutLoadingAgainAndExits()
        {
            // Saved preferences, which a second Load would bring back.
            show();
            m_form.ViewMap = false;
            m_form.Close();
            m_form = new MainForm();
            m_form.Show();
            select("m_games_view", 1);
            // Changed after Load; if restoring ran the preference loading again, ViewMap would go
            // back to the saved false.
            m_form.ViewMap = true;

            // As minimizing does; without a window manager the display itself can't minimize.
            m_form.ShowInTaskbar = false;
            var tray = get<NotifyIcon>("m_systray");
            tray.Visible = true;
            // Double-clicking the tray icon shows the window again, puts it back in the taskbar
            // and hides the icon.
            call(m_form, "m_systray_DoubleClick", tray, System.EventArgs.Empty);
            Application.DoEvents();

            Assert.True(m_form.Visible);
            Assert.False(tray.Visible);
            Assert.True(m_form.ShowInTaskbar);
            Assert.True(m_form.ViewMap);
            // The selection of row 1 survives the restore.
            Assert.Equal(1, get<DataGridView>("m_games_view").CurrentCell.RowIndex);

            // The tray menu's first item closes the window.
            tray.ContextMenuStrip.Items[0].PerformClick();

            Assert.False(m_form.Visible);
        }

        [Fact]
        public void RenamesANewRecordingWhenAge3Exits()
        {
            show();
            m_form.Options.RenameAutomatically = true;
            // Searches upward from the working folder: each pass drops Age3, stubs and one more
            // folder, then appends stubs/Age3 again; past the root, Path.Combine gets null and
            // throws.
            string stub = Path.GetFullPath("stubs/Age3");
            while (!File.Exists(stub))
            {
                stub = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(stub))), "stubs", "Age3");
            }
            // The stub runs as a process named Age3; its standard input stays open until the test
            // closes it to end the process.
            var age3 = Process.Start(new ProcessStartInfo(stub) { UseShellExecute = false, RedirectStandardInput = true });
            Assert.True(wait(() => Process.GetProcessesByName("Age3").Length > 0));

            Recording.Write(file("new.age3rec"), "texas", false, 1, new[] { "Zed", "1", "", "3" });
            // The new file is listed as a third game while the process is still running.
            Assert.True(wait(() => names("m_games_view").Count == 3));
            age3.StandardInput.Close();
            age3.WaitForExit();

            // After Age3 exits, the new recording gets a renamed copy (civ 3 reads as French) and
            // a fourth row.
            Assert.True(wait(() => File.Exists(file("Zed (French) - Texas.age3rec"))));
            Assert.True(wait(() => names("m_games_view").Count == 4));
        }

        [Fact]
        public void DroppedRecordingsAreRenamedIntoTheViewedFolder()
        {
            show();
            Directory.CreateDirectory(file("elsewhere"));
            string dropped = Recording.Write(file("elsewhere/dropped.age3rec"), "yukon", false, 1, new[] { "Zed", "1", "", "3" });

            // Calls the drop handler with a FileDrop holding one path outside the viewed folder.
            call(m_form, "m_games_view_DragDrop", get<DataGridView>("m_games_view"), new DragEventArgs(
                new DataObject(DataFormats.FileDrop, new[] { dropped }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));

            // The renamed copy lands in the viewed folder and is listed there.
            Assert.True(File.Exists(file("Zed (French) - Yukon.age3rec")));
            Assert.Contains("Zed (French) - Yukon|Yukon|1", names("m_games_view"));
        }

        [Fact]
        public void DialogsPickAFolderToViewOrCopyToAndAPackage()
        {
            show();
            string other = file("other");
            Directory.CreateDirectory(other);
            // This file is not a recording, so other lists only three; it also checks that copying
            // doesn't overwrite a file of the same name.
            File.WriteAllText(Path.Combine(other, "one.age3rec"), "kept");
            Recording.Write(Path.Combine(other, "three.age3rec"), "bayou", false, 1, new[] { "Zed", "1", "", "3" });
            var folder = get<FolderBrowserDialog>("m_dialog_folder");
            // Accepts the folder and save dialogs that the menu items below open.
            answer(DialogResult.OK);

            folder.SelectedPath = other;
            click("m_menu_directory");
            Assert.Equal(new[] { "three|Bayou|1" }, names("m_games_view"));

            folder.SelectedPath = m_folder;
            click("m_menu_directory");
            folder.SelectedPath = other;
            click("m_menu_edit_copy");
            // The existing one.age3rec keeps its text, while two is copied in.
            Assert.Equal("kept", File.ReadAllText(Path.Combine(other, "one.age3rec")));
            Assert.True(File.Exists(Path.Combine(other, "two.age3rec")));

            get<SaveFileDialog>("m_dialog_package").FileName = file("package.zip");
            click("m_menu_edit_create");
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(file("package.zip")))
            {
                // The package holds the viewed folder's two recordings and leaves out notes.txt.
                Assert.Equal(new[] { "one.age3rec", "two.age3rec" },
                    zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(entry => entry.Name).OrderBy(n => n));
            }
        }
    }
}
