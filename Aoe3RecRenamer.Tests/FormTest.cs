/*
 * Drives a real MainForm from xUnit tests through reflection. The constructor fills the per-test
 * folder with two recordings and one file that is not a recording, and clears saved preferences;
 * show then opens the form over that folder. The helpers read the form's private fields by name,
 * click its menu items and select grid rows, pumping the message loop after each so the handlers
 * run before the asserts. answer arms a timer that closes the modal boxes the actions raise.
 * Dispose releases the timer and the form, deletes the preferences, then lets TempFolder remove
 * the folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aoe3RecRenamer.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Aoe3RecRenamer.Tests
{
    /// <summary>
    /// A MainForm created and shown as Program does, over a folder of recordings.
    /// </summary>
    public abstract class FormTest : TempFolder
    {
        /// <summary>
        /// Public and non-public instance members, so get and call reach the form's designer fields
        /// and event handlers.
        /// </summary>
        protected const BindingFlags MEMBERS = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// One preferences file beside the executable, shared by every test; the constructor and
        /// Dispose both delete it, so each test starts with no saved preferences, and the tests in
        /// the assembly run one at a time.
        /// </summary>
        protected static readonly string s_preferences = Path.Combine(Application.StartupPath, "MainForm.pref");

        protected MainForm m_form;

        private Timer m_timer;

        protected FormTest()
        {
            // Each player is { name, team, clan, civ }: one.age3rec uses the older layout and
            // two.age3rec the newer one, Bob plays in both, and notes.txt is there to be left out
            // of the list.
            Recording.Write(file("one.age3rec"), "texas", false, 2, new[] { "Bob", "1", "AB", "2" }, new[] { "Ann", "2", "", "3" });
            Recording.Write(file("two.age3rec"), "yukon", true, 2, new[] { "Carl", "1", "", "8" }, new[] { "Bob", "2", "AB", "5" });
            File.WriteAllText(file("notes.txt"), "not a recording");
            File.Delete(s_preferences);
        }

        protected MainForm show()
        {
            m_form = new MainForm();
            m_form.DirectoryPath = m_folder;
            m_form.Show();
            // Processes pending messages so that the work started by Show has run before the
            // caller inspects the grids.
            Application.DoEvents();
            return m_form;
        }

        protected T get<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, MEMBERS).GetValue(m_form);
        }

        protected object call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, MEMBERS).Invoke(target, args);
        }

        protected void click(string item)
        {
            get<ToolStripItem>(item).PerformClick();
            Application.DoEvents();
        }

        protected List<string> names(string view)
        {
            var list = new List<string>();
            foreach (DataGridViewRow row in get<DataGridView>(view).Rows)
            {
                // Each row becomes "cell0|cell1|cell2", for example "one|Texas|2" for a game or
                // "1||Carl" for a player, which the tests compare as plain strings.
                list.Add(row.Cells[0].Value + "|" + row.Cells[1].Value + "|" + row.Cells[2].Value);
            }
            return list;
        }

        protected void select(string view, int row)
        {
            var grid = get<DataGridView>(view);
            grid.CurrentCell = grid.Rows[row].Cells[0];
            Application.DoEvents();
        }

        /// <summary>
        /// Pumps the window's events until the condition holds or ten seconds have passed.
        /// </summary>
        protected bool wait(System.Func<bool> condition)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Polls every 50 ms; the final call decides the result, so a condition met right at
            // the deadline still counts.
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>
        /// Answers the next modal boxes with the given result, and gives their captions.
        /// </summary>
        protected List<string> answer(DialogResult result)
        {
            var captions = new List<string>();
            // Only one timer answers at a time; a new call replaces the earlier handler along with
            // its caption list.
            if (m_timer != null)
            {
                m_timer.Dispose();
            }
            m_timer = new Timer { Interval = 100 };
            // A Windows Forms timer ticks on the UI thread, and its ticks are also dispatched
            // inside a modal box's own message loop, which is how it reaches a box opened by a
            // click that hasn't returned yet.
            m_timer.Tick += delegate
            {
                // Copies OpenForms first, because closing a form changes that collection while it
                // is being enumerated.
                foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (open.Modal)
                    {
                        captions.Add(open.Text);
                        // OK goes through the accept button so that the dialog's own accept
                        // handling runs; any other result just sets DialogResult, which closes the
                        // form.
                        if (result == DialogResult.OK && open.AcceptButton != null)
                        {
                            open.AcceptButton.PerformClick();
                        }
                        else
                        {
                            open.DialogResult = result;
                        }
                    }
                }
            };
            m_timer.Start();
            return captions;
        }

        public override void Dispose()
        {
            if (m_timer != null)
            {
                m_timer.Dispose();
            }
            // The form is disposed before base.Dispose deletes the folder it was showing.
            if (m_form != null)
            {
                m_form.Dispose();
            }
            File.Delete(s_preferences);
            base.Dispose();
        }
    }
}
