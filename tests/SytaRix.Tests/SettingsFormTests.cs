/*
 * Opens a server's settings dialog and the dialogs it leads to, and drives them from WinForms
 * timers that fire while the modal dialog's message loop runs. Open gives each test its own server
 * name and fresh database file. Modal and When register the dialog actions and a watch for message
 * boxes. After the dialog closes, they check that every awaited dialog and box appeared and that
 * no action failed. Each test then reads the saved state back through SQLSettings or plain SQL.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SytaRix.Tests
{
    /// <summary>
    /// The settings dialog as the server tab's toolbar opens it, the bookmark and highlight dialogs
    /// it opens, and the map's note and cranny dialog. The confirmation MessageBoxes (deleting a
    /// flag type, saving on switch or close) are not popped: each session ends with Save.
    /// </summary>
    public class SettingsFormTests
    {
        /// <summary>
        /// Prepares Core for a server named name and returns it with its tab selected in the main
        /// form. A name not yet in Core.Servers first has its Data/&lt;name&gt;.db3 deleted, so
        /// each test name starts from an empty database. A new MainForm is made when none exists,
        /// when it is disposed, or when the server's tab sits in another form.
        /// </summary>
        static Server Open(string name)
        {
            Core.AppPath = Utils.ApplicationPath;
            Directory.CreateDirectory(Core.AppPath + "Data");
            if (Core.Popups == null)
                Core.Popups = new PopupSystem();
            if (!Core.Servers.ContainsKey(name))
            {
                File.Delete(Core.AppPath + "Data/" + name + ".db3");
                Core.Servers.Add(name);
            }
            Server server = Core.Servers[name];
            if (Core.frmMain == null || Core.frmMain.IsDisposed || server.Tab.FindForm() != Core.frmMain)
                Core.frmMain = new MainForm();
            Core.frmMain.SelectServer(server.Tab);
            return server;
        }

        /// <summary>
        /// The first control named name anywhere below root, cast with as. No match throws at the
        /// [0] index, and a control of another type gives null.
        /// </summary>
        static T Find<T>(Control root, string name) where T : class
        {
            return root.Controls.Find(name, true)[0] as T;
        }

        static void Menu(ListView list, string item)
        {
            list.ContextMenuStrip.Items[item].PerformClick();
        }

        static ToolStripItemCollection Toolbar(Server server)
        {
            return Find<ToolStrip>(server, "tsToolbar").Items;
        }

        /// <summary>
        /// The first exception from a dialog action or an unexpected box; Modal rethrows it after
        /// the dialog closes.
        /// </summary>
        static Exception failure;
        /// <summary>
        /// Timers of When calls whose dialog has not appeared yet; any left when Modal ends count
        /// as missed.
        /// </summary>
        static readonly List<Timer> waiting = new List<Timer>();
        // Message boxes a step expects, closed by the watch: their captions, in order.
        static readonly Queue<string> expectedBoxes = new Queue<string>();

        /// <summary>
        /// Runs act on the next modal dialog of type T once it is shown. On a failure the dialog is
        /// closed with OK, which under Mono skips the settings dialog's question.
        /// </summary>
        static void When<T>(Action<T> act) where T : Form
        {
            // Ticks every 20 ms until a visible form of type T is open. The tick runs while the
            // caller is blocked inside a modal call, which is how act reaches the dialog.
            Timer timer = new Timer();
            waiting.Add(timer);
            timer.Interval = 20;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // Stops at the first match, so act runs once, and leaves waiting, so the dialog is
                // not counted as missed.
                timer.Dispose();
                waiting.Remove(timer);
                try
                {
                    act(form);
                }
                catch (Exception e)
                {
                    // Only the first failure is kept; setting DialogResult ends the dialog, so the
                    // test does not hang on it.
                    failure = failure ?? e;
                    form.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Shows the dialog (through show) with act run inside it; a dialog awaited but never shown
        /// fails the test.
        /// </summary>
        static void Modal<T>(Action show, Action<T> act) where T : Form
        {
            // Cleared, so a failure from an earlier call does not carry over.
            failure = null;
            When(act);
            // A question no step expects would block the run: it fails the test and is closed.
            Timer watch = new Timer();
            watch.Interval = 50;
            watch.Tick += delegate
            {
                // A message box is recognised by its form type being nested in MessageBox.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().DeclaringType == typeof(MessageBox));
                if (box == null)
                    return;
                // Captions are matched in queue order. A box when none is expected, or a box with
                // another caption, sets the failure; every box is closed either way.
                if (expectedBoxes.Count == 0 || expectedBoxes.Dequeue() != box.Text)
                    failure = failure ?? new Exception("unexpected message box: " + box.Text);
                box.Close();
            };
            watch.Start();
            // Blocks until the dialog closes; both timers keep firing meanwhile.
            show();
            watch.Dispose();
            waiting.ForEach(t => t.Dispose());
            // Counts dialogs awaited but never shown plus captions expected but never seen. Both
            // collections are cleared before the checks, so the next call starts empty.
            int missed = waiting.Count + expectedBoxes.Count;
            waiting.Clear();
            expectedBoxes.Clear();
            // A failure inside the dialog is rethrown here, with the caught exception as the inner
            // one.
            if (failure != null)
                throw new Exception("in the dialog", failure);
            Assert.Equal(0, missed);
        }

        static void Settings(Server server, Action<SettingsForm> act)
        {
            // Opens the settings dialog through the toolbar's tsbSettings button.
            Modal(() => Toolbar(server)["tsbSettings"].PerformClick(), act);
        }

        static void Save(Form form)
        {
            Button save = Find<Button>(form, "bSave");
            Assert.True(save.Enabled);   // a disabled Save would leave the dialog open
            save.PerformClick();
        }

        /// <summary>
        /// Runs sql on the server's database and returns the first column of the first row. The
        /// tests pass several statements separated by ';' as one command.
        /// </summary>
        static object Scalar(Server server, string sql)
        {
            using (DbCommand cmd = server.DB.CreateCommand())
            {
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void SettingsOfEachTabAreSavedInTheServersDatabaseAndShownAgain()
        {
            Server server = Open("localhost:21111");
            Settings(server, f =>
            {
                Find<NumericUpDown>(f, "nudMaxCacheItems").Value = 77;
                Find<NumericUpDown>(f, "nudMapMaxCenter").Value = 5;
                Find<NumericUpDown>(f, "nudMapMaxMiddle").Value = 120;
                Find<NumericUpDown>(f, "nudMapInterval").Value = 7;
                Find<RadioButton>(f, "rbMapCenterToXY").Checked = true;
                Find<NumericUpDown>(f, "nudMapX").Value = 12;
                Find<NumericUpDown>(f, "nudMapY").Value = -7;

                f.SetActiveTab(1);   // a list selects rows only once it is shown
                ListView flags = Find<ListView>(f, "lvFlagTypes");
                // Adds a flag type after the default Značka; the new one is item 1 and is named
                // and coloured here.
                Menu(flags, "tsmiEventAdd");
                flags.Items[1].Text = "Farma";                       // as a label edit leaves it
                ((FlagType)flags.Items[1].Tag).Color = Color.Green;  // as the colour dialog's OK does
                flags.Items[1].Selected = true;
                // Moving it up puts Farma first, as the stored order checked below shows.
                Menu(flags, "tsmiMoveUp");

                f.SetActiveTab(4);
                ListView popups = Find<ListView>(f, "lvPopups");
                // Row 1 of the popup list is stored as popup_new_report: turned off, with
                // popup_sound_new_report emptied.
                popups.Items[1].Selected = true;
                Menu(popups, "tsmiTurnOff");
                Menu(popups, "tsmiRemoveSound");
                // Row 2 keeps its colour in the Tag, stored as popup_color_build_finished.
                popups.Items[2].Tag = Color.Orange;
                Save(f);
            });

            SQLSettings stored = new SQLSettings(server.DB);
            // The XY centre choice is stored as style 1 and as Utils.XYToKID(12, -7); the other
            // values are the numbers entered.
            Assert.Equal(new[] { 77, 5, 120, 7, 1, Utils.XYToKID(12, -7) }, new[] { "map_max_cached_items",
                "map_max_minutes_center_square", "map_max_minutes_middle_square", "map_sql_interval",
                "map_center_style", "map_center_to_xy_kid" }.Select(n => stored.GetSetting(n, 0)));
            Assert.Equal(new[] { "Farma", "Značka" }, stored.GetFlagTypes().Select(t => t.Text));
            Assert.Equal(Color.Green.ToArgb(), stored.GetFlagTypes()[0].Color.ToArgb());
            Assert.False(stored.GetSetting("popup_new_report", true));
            Assert.Equal("", stored.GetSetting("popup_sound_new_report", "popup.wav"));
            Assert.Equal(Color.Orange.ToArgb(), stored.GetSetting("popup_color_build_finished", Color.Empty).ToArgb());
            // SettingsReload handed the new flag types to the village list's groups.
            Assert.Equal("Farma", Find<ListView>(server, "lvVillages").Groups[0].Header);

            // Reopening shows the stored values. The XY radio, checked, enables nudMapX; the
            // unchecked popup row shows "<žiadny>" for its sound; and Save is disabled with
            // nothing changed.
            Settings(server, f =>
            {
                Assert.Equal(77, Find<NumericUpDown>(f, "nudMaxCacheItems").Value);
                Assert.True(Find<RadioButton>(f, "rbMapCenterToXY").Checked);
                Assert.True(Find<NumericUpDown>(f, "nudMapX").Enabled);
                Assert.Equal(-7, Find<NumericUpDown>(f, "nudMapY").Value);
                Assert.Equal("Farma", Find<ListView>(f, "lvFlagTypes").Items[0].Text);
                ListView popups = Find<ListView>(f, "lvPopups");
                Assert.False(popups.Items[1].Checked);
                Assert.Equal("<žiadny>", popups.Items[1].SubItems[2].Text);
                Assert.False(Find<Button>(f, "bSave").Enabled);
                Find<Button>(f, "bCancel").PerformClick();
            });
        }

        [Fact]
        public void BookmarkAndHighlightAreEnteredThroughTheirDialogsAndADuplicatePositionIsRefused()
        {
            Server server = Open("localhost:21112");
            Settings(server, f =>
            {
                f.SetActiveTab(2);
                ListView bookmarks = Find<ListView>(f, "lvBookmarks");
                // Registered before the menu click, because the click opens the bookmark dialog
                // modally and returns only after it closes.
                When<MapBookmarkForm>(d =>
                {
                    Find<NumericUpDown>(d, "nudX").Value = 12;
                    Find<NumericUpDown>(d, "nudY").Value = -7;
                    Find<TextBox>(d, "tbDescribtion").Text = "Domov";
                    Find<Button>(d, "bOK").PerformClick();
                });
                Menu(bookmarks, "tsmiAddBookmark");
                Assert.Equal(new[] { "12", "-7", "Domov" }, bookmarks.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                // Duplicates compare x and y in order: (12,-7) matches the row, (-7,12) does not.
                Assert.True(f.IsXYMapBookmarkDuplicate(12, -7));
                Assert.False(f.IsXYMapBookmarkDuplicate(-7, 12));

                // The row being edited does not count as a duplicate of itself, but a new one
                // with its position is refused while it is selected.
                bookmarks.Items[0].Selected = true;
                Assert.False(f.IsXYMapBookmarkDuplicate(12, -7));
                When<MapBookmarkForm>(d =>
                {
                    Find<NumericUpDown>(d, "nudX").Value = 12;
                    Find<NumericUpDown>(d, "nudY").Value = -7;
                    // The refusal shows a box captioned Záložka, closed by the watch; the queue is
                    // then empty and the dialog stays open for Cancel.
                    expectedBoxes.Enqueue("Záložka");
                    Find<Button>(d, "bOK").PerformClick();
                    Assert.Empty(expectedBoxes);
                    Assert.True(d.Visible);
                    Find<Button>(d, "bCancel").PerformClick();
                });
                Menu(bookmarks, "tsmiAddBookmark");
                // The refused bookmark was cancelled, so the list still holds one row.
                Assert.Equal(1, bookmarks.Items.Count);
                bookmarks.Items[0].Selected = true;
                // Editing the selected row to y = 5 keeps the description Domov; it is stored
                // below as (12,5).
                When<MapBookmarkForm>(d =>
                {
                    Assert.Equal("Domov", d.Describtion);
                    Find<NumericUpDown>(d, "nudY").Value = 5;
                    Find<Button>(d, "bOK").PerformClick();
                });
                Menu(bookmarks, "tsmiEditBookmark");

                f.SetActiveTab(3);
                ListView highlights = Find<ListView>(f, "lvHighlights");
                When<MapHighlightForm>(d =>
                {
                    Find<RadioButton>(d, "rbPlayer").Checked = true;
                    Find<NumericUpDown>(d, "nudPriority").Value = 3;
                    Find<CheckBox>(d, "cbWarnBeforeAttack").Checked = true;
                    Find<Panel>(d, "pColor").BackColor = Color.Pink;   // as the colour dialog's OK leaves it
                    // An empty condition and a bad regular expression are refused.
                    expectedBoxes.Enqueue("Zvýraznenie");
                    // With no condition entered yet, this OK is refused with a box captioned
                    // Zvýraznenie.
                    Find<Button>(d, "bOK").PerformClick();
                    Find<ComboBox>(d, "cbConditionType").SelectedIndex = 2;
                    Find<TextBox>(d, "tbCondition").Text = "[J";
                    expectedBoxes.Enqueue("Zvýraznenie");
                    // Type 2 is the regular-expression type, as the stored REGEX below shows; "[J"
                    // has an unclosed bracket and is refused as well.
                    Find<Button>(d, "bOK").PerformClick();
                    Assert.Empty(expectedBoxes);
                    Assert.True(d.Visible);
                    // Type 1 with Jano is accepted; the edit below reads it back as IS_EXACTLY.
                    Find<ComboBox>(d, "cbConditionType").SelectedIndex = 1;
                    Find<TextBox>(d, "tbCondition").Text = "Jano";
                    Find<Button>(d, "bOK").PerformClick();
                });
                Menu(highlights, "tsmiAddHighlight");
                ListViewItem added = highlights.Items[highlights.Items.Count - 1];
                // The row text is built from the highlight's type and condition; subitem 2 reads
                // Áno with cbWarnBeforeAttack checked.
                Assert.Equal("MH = \"Jano\"", added.Text);
                Assert.Equal("Áno", added.SubItems[2].Text);

                added.Selected = true;
                When<MapHighlightForm>(d =>
                {
                    Assert.Equal(HighlightType.PLAYER, d.HighlightType);
                    Assert.Equal(HighlightConditionType.IS_EXACTLY, d.ConditionType);
                    Find<RadioButton>(d, "rbAlliance").Checked = true;
                    Find<ComboBox>(d, "cbConditionType").SelectedIndex = 2;
                    Find<TextBox>(d, "tbCondition").Text = "^AB";
                    Find<Button>(d, "bOK").PerformClick();
                });
                Menu(highlights, "tsmiEditHightlight");
                // After the edit, the same item shows the alliance type with a regular-expression
                // condition.
                Assert.Equal("NA vyhovuje RV \"^AB\"", added.Text);
                Save(f);
            });

            MapBookmark bookmark = new SQLSettings(server.DB).GetMapBookmarks().Single();
            // KID is derived from the stored x and y by Utils.XYToKID.
            Assert.Equal(new object[] { 12, 5, "Domov", Utils.XYToKID(12, 5) }, new object[] { bookmark.X, bookmark.Y, bookmark.Describtion, bookmark.KID });
            Highlight highlight = new SQLSettings(server.DB).GetHighlights().Single(h => h.HighlightType == HighlightType.ALLIANCE);
            Assert.Equal("^AB", highlight.ConditionText);
            Assert.Equal(HighlightConditionType.REGEX, highlight.ConditionType);
            Assert.Equal(3, highlight.Priority);
            Assert.True(highlight.WarnBeforeAttack);
            Assert.Equal(Color.Pink.ToArgb(), highlight.Color.ToArgb());
            // SettingsReload put the bookmark into the map button's menu.
            Assert.Contains("Domov (12,5)", ((ToolStripDropDownItem)Toolbar(server)["tsbMap"]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void SavingWithFlaggedVillagesRefillsTheirList()
        {
            // The program's start enables visual styles; Mono lays out list groups only with them.
            Application.EnableVisualStyles();
            Server server = Open("localhost:21115");
            // The list shown, as it is once signed in.
            server.LoginStateChange(true);
            Core.frmMain.Show();
            // Nine villages, ids 1 to 9, each flagged with type 1.
            for (int id = 1; id <= 9; id++)
                Scalar(server, string.Format("INSERT INTO x_world VALUES ({0}, 1, 2, 1, {0}, 'Hrad {0}', 9, 'Hráč', 0, '', 100); INSERT INTO x_flags VALUES ({0}, 1, -1, '')", id));
            server.SettingsReload();
            ListView villages = Find<ListView>(server, "lvVillages");
            Assert.Equal(9, villages.Items.Count);

            Settings(server, f =>
            {
                Find<NumericUpDown>(f, "nudMaxCacheItems").Value = 55;
                Save(f);
            });

            // Saving reloads the settings, and the flagged villages come back into the refilled
            // list, so the count stays 9.
            Assert.Equal(9, villages.Items.Count);
        }

        [Fact]
        public void DeletedFlagTypeClearsItsFlagsOnSave()
        {
            Server server = Open("localhost:21113");
            // Three flag types with ids 1 to 3; map 100 carries type 2 and map 101 type 3.
            server.sqlSettings.SetFlagTypes(new List<FlagType> {
                new FlagType { ID = 1, Text = "Značka", Color = Color.Red, Order = 0 },
                new FlagType { ID = 2, Text = "Farma", Color = Color.Green, Order = 1 },
                new FlagType { ID = 3, Text = "Cieľ", Color = Color.Blue, Order = 2 } });
            Scalar(server, "INSERT INTO x_flags VALUES (100, 2, -1, ''); INSERT INTO x_flags VALUES (101, 3, -1, '')");

            Settings(server, f =>
            {
                f.SetActiveTab(1);
                ListView flags = Find<ListView>(f, "lvFlagTypes");
                // Item 1 is Farma (ID 2). After its removal, item 1 is Cieľ, which is then moved
                // above Značka.
                flags.Items[1].Remove();   // what the confirmed delete does (its MessageBox is not popped)
                flags.Items[1].Selected = true;
                Menu(flags, "tsmiMoveUp");
                Save(f);
            });

            Assert.Equal(new[] { "Cieľ", "Značka" }, new SQLSettings(server.DB).GetFlagTypes().Select(t => t.Text));
            // Flags of the deleted type 2 become 0; map 101 keeps ID 3 although Cieľ moved to the
            // top.
            Assert.Equal(0L, Convert.ToInt64(Scalar(server, "SELECT map_flag FROM x_flags WHERE map_id = 100")));
            Assert.Equal(3L, Convert.ToInt64(Scalar(server, "SELECT map_flag FROM x_flags WHERE map_id = 101")));
        }

        [Fact]
        public void NoteAndCrannyFromTheListOrCustomAreSavedToFlags()
        {
            Server server = Open("localhost:21114");
            // A Gaul village at (3,4); its race sets the cranny sizes offered.
            MapItem mi = new MapItem();
            mi.SetKID(3, 4);
            mi.race = Lorberix.Races.RaceType.Gaul;
            mi.village = "Hrad";

            Modal<frmNote>(() => new frmNote().ShowNote(server, mi), d =>
            {
                ComboBox sizes = Find<ComboBox>(d, "cbCranny");
                NumericUpDown cranny = Find<NumericUpDown>(d, "udCranny");
                // Unknown, custom, none, then 50 Gaul sizes (double capacity) up to 5 level-10 crannies.
                Assert.Equal(53, sizes.Items.Count);
                Assert.Equal(10000, ((CrannyItem)sizes.Items[52]).capacity);
                Assert.Equal(0, sizes.SelectedIndex);
                // Choosing a listed size fills udCranny with its capacity and locks the field.
                sizes.SelectedItem = sizes.Items.Cast<CrannyItem>().First(c => c.capacity == 920);
                Assert.Equal(920, cranny.Value);
                Assert.False(cranny.Enabled);
                Find<TextBox>(d, "tbNote").Text = "farma";
                Find<Button>(d, "bSave").PerformClick();
            });

            Modal<frmNote>(() => new frmNote().ShowNote(server, mi), d =>
            {
                ComboBox sizes = Find<ComboBox>(d, "cbCranny");
                NumericUpDown cranny = Find<NumericUpDown>(d, "udCranny");
                Assert.Equal(920, ((CrannyItem)sizes.SelectedItem).capacity);
                // Index 1 is the custom entry, which unlocks udCranny; typing a value keeps index
                // 1 selected.
                sizes.SelectedIndex = 1;
                Assert.True(cranny.Enabled);
                cranny.Value = 1234;
                Assert.Equal(1, sizes.SelectedIndex);
                Find<Button>(d, "bSave").PerformClick();
            });

            // Both saves wrote the same map_id, leaving one row: flag 0, the custom 1234, and the
            // note farma.
            Assert.Equal(1L, Convert.ToInt64(Scalar(server, "SELECT COUNT(*) FROM x_flags WHERE map_id = " + mi.kid)));
            Assert.Equal("0|1234|farma", Scalar(server, "SELECT map_flag || '|' || map_cranny || '|' || map_note FROM x_flags WHERE map_id = " + mi.kid));
        }
    }
}
