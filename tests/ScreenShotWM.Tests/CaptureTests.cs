/*
 * xUnit tests that drive FormMain through its private controls and handlers, reached by reflection
 * via Gui, and check the files it writes into a fresh temporary folder. Each test makes the folder
 * with NewFolder and shows the form with ShowForm, which puts the folder in the box. It then picks
 * a mode by checking a radio button, calls a click or tick handler directly and pumps messages
 * until the form is visible again. xdotool focuses windows and holds keys, and Gui.AnswerDialog
 * answers dialogs that a handler opens modally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScreenShotWM.Tests {
    public class CaptureTests {
        /// <summary>
        /// A name must start with eight digits, an underscore, nine digits and a dot; tests append
        /// the extension and an end anchor, so a matching name looks like 12345678_123456789.bmp.
        /// </summary>
        const string ShotName = @"^\d{8}_\d{9}\.";

        static string NewFolder() {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The trailing separator matches the form of path that ClsUtility.GetSelectFolder puts
            // in the box.
            return folder + Path.DirectorySeparatorChar;
        }

        static FormMain ShowForm(string folder) {
            FormMain form = new FormMain();
            form.Show();
            // Pumping lets the shown form process its pending messages before the test changes its
            // controls.
            Gui.Pump(100);
            Gui.Field<TextBox>(form, "txbFolderName").Text = folder;
            Gui.Field<NumericUpDown>(form, "numericUpDownTimer").Value = 1;
            return form;
        }

        /// <summary>A red window on the screen, for the shots to show.</summary>
        static Form ShowMarker() {
            Form marker = new Form();
            marker.Text = "Marker";
            marker.BackColor = Color.Red;
            marker.StartPosition = FormStartPosition.Manual;
            // Fixed bounds put the marker at a known place on the primary screen, so a full-screen
            // shot has its red client area at a predictable point.
            marker.Bounds = new Rectangle(300, 200, 320, 240);
            marker.Show();
            Gui.Pump(300);
            return marker;
        }

        static Color CenterOnScreen(Bitmap shot, Form marker) {
            // The client centre is turned into screen coordinates because a full-screen shot is
            // indexed from the screen's top-left; without a frame it would be (300+160, 200+120) =
            // (460, 320).
            Point center = marker.PointToScreen(new Point(marker.ClientSize.Width / 2, marker.ClientSize.Height / 2));
            return shot.GetPixel(center.X, center.Y);
        }

        [Fact]
        public void TimerWithShotsSavesOneFullScreenFileATickThenShowsTheFormAgain() {
            string folder = NewFolder();
            using (FormMain form = ShowForm(folder))
            using (Form marker = ShowMarker()) {
                Gui.Field<RadioButton>(form, "rBtnShots").Checked = true;

                Gui.Click(form, "buttonStart_Click");

                // Starting must hide the form at once, so the shots show the marker rather than
                // the form.
                Assert.False(form.Visible);
                Assert.True(Gui.PumpUntil(() => form.Visible, 10000), "the form did not come back");
                // Once the form is back, the timer must be off, or saving would go on.
                Assert.False(Gui.Field<Timer>(form, "timerSaveByTime").Enabled);
                string[] files = Directory.GetFiles(folder);
                // Exactly two files are expected in this mode with the timer at 1.
                Assert.Equal(2, files.Length);
                foreach (string file in files) {
                    Assert.Matches(ShotName + "bmp$", Path.GetFileName(file));
                    using (Bitmap shot = new Bitmap(file)) {
                        Assert.Equal(Screen.PrimaryScreen.Bounds.Size, shot.Size);
                        // The colours are compared by their ToArgb values because Color equality
                        // also compares names, so Color.Red would not equal a colour read from a
                        // bitmap.
                        Assert.Equal(Color.Red.ToArgb(), CenterOnScreen(shot, marker).ToArgb());
                    }
                }
            }
        }

        [Fact]
        public void KeyTriggerSavesOnlyWhileAKeyIsDown() {
            string folder = NewFolder();
            using (FormMain form = ShowForm(folder)) {
                Gui.Field<RadioButton>(form, "rBtnKey").Checked = true;

                Gui.Click(form, "buttonStart_Click");
                // The wait shows that with no key down, the key mode saves nothing and keeps the
                // form hidden.
                Gui.Pump(500);

                Assert.Empty(Directory.GetFiles(folder));
                Assert.False(form.Visible);
                // The key is held down so that a key-state poll sees it pressed; keyup in finally
                // releases it even when the assertion fails, so later tests do not start with a
                // stuck key.
                Gui.Run("xdotool", "keydown a");
                try {
                    Assert.True(Gui.PumpUntil(() => form.Visible, 5000), "the form did not come back");
                } finally {
                    Gui.Run("xdotool", "keyup a");
                }
                // Holding the key until the form returns must give exactly one file.
                Assert.Single(Directory.GetFiles(folder));
                Assert.False(Gui.Field<Timer>(form, "timerSaveByKey").Enabled);
            }
        }

        [Fact]
        public void ActiveWindowShotHasTheFocusedWindowsSizeAndPixels() {
            string folder = NewFolder();
            using (FormMain form = ShowForm(folder))
            using (Form marker = ShowMarker()) {
                Gui.Field<RadioButton>(form, "rBtnFormArea").Checked = true;
                // The anchored pattern finds only the window titled exactly Marker; its id is then
                // used for focus and geometry.
                string window = Gui.Run("xdotool", "search --name ^Marker$");
                // --sync waits until focus has really moved, so the active-window capture sees the
                // marker in front.
                Gui.Run("xdotool", "windowfocus --sync " + window);
                string[] geometry = Gui.Run("xdotool", "getwindowgeometry --shell " + window).Split('\n');
                // The --shell output has lines such as WIDTH=320, so Substring(6) and Substring(7)
                // skip the WIDTH= and HEIGHT= prefixes.
                Size size = new Size(int.Parse(geometry.First(l => l.StartsWith("WIDTH=")).Substring(6)),
                                     int.Parse(geometry.First(l => l.StartsWith("HEIGHT=")).Substring(7)));

                Gui.Click(form, "buttonStart_Click");

                Assert.True(Gui.PumpUntil(() => form.Visible, 10000), "the form did not come back");
                using (Bitmap shot = new Bitmap(Directory.GetFiles(folder).Single())) {
                    Assert.Equal(size, shot.Size);
                    // The shot holds only that window, so its own centre, not a screen point,
                    // falls on the red client area.
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(size.Width / 2, size.Height / 2).ToArgb());
                }
                // The form's title is expected to report the captured width and height, separated
                // by one space.
                Assert.Equal(size.Width + " " + size.Height, form.Text);
            }
        }

        [Fact]
        public void EachFormatIsSavedInThatFormat() {
            string folder = NewFolder();
            using (FormMain form = ShowForm(folder)) {
                // Each row pairs a format radio button with its expected extension and the leading
                // bytes that a file in that format must start with.
                object[][] formats = {
                    new object[] { "rBtnBmp", "bmp", new byte[] { 0x42, 0x4D } },
                    new object[] { "rBtnPng", "png", new byte[] { 0x89, 0x50, 0x4E, 0x47 } },
                    new object[] { "rBtnJpg", "jpg", new byte[] { 0xFF, 0xD8, 0xFF } },
                };
                foreach (object[] format in formats) {
                    Gui.Field<RadioButton>(form, (string)format[0]).Checked = true;

                    // Calling the tick handler directly saves one file without starting the timer
                    // or hiding the form.
                    Gui.Click(form, "timerSaveByTime_Tick");

                    // All rows share one folder, so Single also shows that earlier rows left no
                    // other file with this extension.
                    string file = Directory.GetFiles(folder, "*." + format[1]).Single();
                    Assert.Matches(ShotName + format[1] + "$", Path.GetFileName(file));
                    byte[] magic = (byte[])format[2];
                    Assert.Equal(magic, File.ReadAllBytes(file).Take(magic.Length).ToArray());
                }
            }
        }

        [Fact]
        public void AFolderThatDoesNotExistGetsNoFileAndAnErrorBox() {
            string folder = NewFolder();
            // The subfolder is never created, so saving into it has to fail.
            string missing = folder + "missing" + Path.DirectorySeparatorChar;
            using (FormMain form = ShowForm(missing)) {
                string shown = null;
                // The box's title is captured; ShowErrorDialogBox titles its box Error.
                Gui.AnswerDialog(box => {
                    shown = box.Text;
                    box.Close();
                });

                Gui.Click(form, "timerSaveByTime_Tick");

                Assert.Equal("Error", shown);
                // The save must not create the folder, and nothing at all may appear in its
                // parent.
                Assert.False(Directory.Exists(missing));
                Assert.Empty(Directory.GetFileSystemEntries(folder));
            }
        }

        [Fact]
        public void BrowseOkPutsTheChosenFolderWithASeparatorAndCancelLeavesTheBox() {
            // Personal is the node the dialog picks below, so its path plus one separator is the
            // text expected in the box.
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string folder = NewFolder();
            using (FormMain form = ShowForm(folder)) {
                TextBox box = Gui.Field<TextBox>(form, "txbFolderName");

                AnswerFolderDialog("Personal", "OK");
                Gui.Click(form, "buttonSave_Click");
                Assert.Equal(personal + Path.DirectorySeparatorChar, box.Text);

                box.Text = folder;
                // On Cancel, GetSelectFolder returns an empty string, and the box is expected to
                // keep the folder set just before.
                AnswerFolderDialog("Personal", "Cancel");
                Gui.Click(form, "buttonSave_Click");
                Assert.Equal(folder, box.Text);
            }
        }

        /// <summary>Once the folder dialog shows, chooses the named folder and presses the button.</summary>
        static void AnswerFolderDialog(string node, string button) {
            Gui.AnswerDialog(dialog => {
                // The dialog is expected to hold exactly one tree; the named node is looked for
                // among the children of its first root node.
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == node);
                dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            });
        }
    }
}
