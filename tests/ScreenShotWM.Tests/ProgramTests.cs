/*
 * xUnit tests of FormMain's start-up, single-instance behaviour, End menu and About dialog, and of
 * DlgAbout's own row layout and swipe-to-close handling. Private fields and handlers are reached
 * through Gui's reflection helpers. Modal dialogs are answered by a callback that Gui.AnswerDialog
 * schedules before the handler that opens them is called. The single-instance test starts the
 * built program twice under mono and uses xdotool to read the visible windows and the focused one.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalmeTo;

namespace ScreenShotWM.Tests {
    public class ProgramTests {
        [Fact]
        public void StartFillsTheWorkingAreaAndPutsThePersonalFolderInTheBox() {
            using (FormMain form = new FormMain()) {
                form.Show();
                Gui.Pump(100);

                // At start the form must match the working area, not the full screen bounds.
                Assert.Equal(Screen.PrimaryScreen.WorkingArea, form.Bounds);
                string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Assert.Equal(personal + Path.DirectorySeparatorChar, Gui.Field<TextBox>(form, "txbFolderName").Text);
            }
        }

        [Fact]
        public void SecondStartEndsAndBringsTheRunningWindowForward() {
            string exe = typeof(FormMain).Assembly.Location;
            using (Process first = Process.Start("mono", "\"" + exe + "\"")) {
                try {
                    // Windows returns an empty string until a visible window with the title
                    // exists; the long limit allows for a slow start under mono.
                    Assert.True(Gui.PumpUntil(() => Windows() != "", 30000), "the first copy shows no window");
                    string window = Windows();
                    // The first window must not hold focus yet, so focus on it at the end shows
                    // that the second start raised it.
                    Assert.NotEqual(window, Gui.Run("xdotool", "getwindowfocus"));

                    using (Process second = Process.Start("mono", "\"" + exe + "\"")) {
                        // The second copy has to end on its own, and afterwards the search must
                        // return the same window list as before.
                        Assert.True(second.WaitForExit(30000), "the second copy did not end");
                    }
                    Assert.Equal(window, Windows());
                    Assert.Equal(window, Gui.Run("xdotool", "getwindowfocus"));
                } finally {
                    // Kill runs in finally, so the first copy stops even when an assertion fails.
                    first.Kill();
                }
            }
        }

        static string Windows() {
            // The anchored title matches only windows named exactly ScreenShotWM; several matches
            // would come back as one id per line.
            return Gui.Run("xdotool", "search --onlyvisible --name ^ScreenShotWM$");
        }

        [Fact]
        public void EndMenuClosesTheForm() {
            FormMain form = new FormMain();
            form.Show();
            Gui.Pump(100);

            Gui.Click(form, "menuItemEnd_Click");

            // There is no using block here because the handler is expected to dispose the form
            // itself.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AboutShowsItsRowsDownTheDialogAndOkClosesIt() {
            using (FormMain form = new FormMain()) {
                form.Show();
                DlgAbout shown = null;
                Rectangle[] rows = null;
                bool linkShown = false;
                // The fields are read inside the callback, while the About dialog is still open,
                // because the OK handler closes it.
                Gui.AnswerDialog(dialog => {
                    shown = (DlgAbout)dialog;
                    rows = new[] { "_softNameRct", "_verRct", "_copyrightRct", "_copyrightRct2", "_OSRct", "_OEMNameRct" }
                        .Select(name => Gui.Field<Rectangle>(shown, name)).ToArray();
                    linkShown = Gui.Field<LinkLabel>(shown, "lnkLblHp").Visible;
                    Gui.Click(shown, "menuItemOK_Click");
                });

                Gui.Click(form, "menuItemAbout_Click");

                Assert.True(shown.IsDisposed);
                Assert.Equal("ScreenShotWM", Gui.Field<string>(shown, "_softName"));
                Assert.Matches(@"^ver\.\d+\.\d+\.\d+\.\d+$", Gui.Field<string>(shown, "_ver"));
                Assert.NotEqual("", Gui.Field<string>(shown, "_copyright"));
                Assert.StartsWith("OS : ", Gui.Field<string>(shown, "_OS"));
                Assert.Matches(@"^OEM : \S", Gui.Field<string>(shown, "_OEMName"));
                // Each row must end at or above the next row's top, so the six text rows stack
                // without overlap.
                for (int i = 1; i < rows.Length; i++) {
                    Assert.True(rows[i - 1].Bottom <= rows[i].Top, "row " + i + " overlaps the row above it");
                }
                // The last row must end within the working area's height.
                Assert.True(rows[rows.Length - 1].Bottom <= Screen.PrimaryScreen.WorkingArea.Height);
                Assert.True(linkShown);
            }
        }

        [Fact]
        public void AboutClosesOnASwipeLeftPastTheThresholdAndHidesTheLinkWithoutAUrl() {
            using (DlgAbout about = new DlgAbout()) {
                about.Show();
                Gui.Pump(100);
                Assert.False(Gui.Field<LinkLabel>(about, "lnkLblHp").Visible);
                // The threshold is read from the dialog rather than fixed here: with a value of
                // 40, moving from x 200 to 160 leaves the dialog open, and moving to 159 closes
                // it.
                int threshold = Gui.Field<int>(about, "FRM_MOVE_SIZE");

                Gui.Call(about, "DlgAbout_MouseDown", about, new MouseEventArgs(MouseButtons.Left, 1, 200, 100, 0));
                Gui.Call(about, "DlgAbout_MouseMove", about, new MouseEventArgs(MouseButtons.Left, 0, 200 - threshold, 100, 0));
                Assert.False(about.IsDisposed);

                Gui.Call(about, "DlgAbout_MouseMove", about, new MouseEventArgs(MouseButtons.Left, 0, 199 - threshold, 100, 0));
                Assert.True(about.IsDisposed);
            }
        }
    }
}
