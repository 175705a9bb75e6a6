/*
 * Static helpers for the forms: they size a form to the primary screen and raise a running window
 * found by its exact title, through the Win32 calls in Wrapper. They also let the user pick a
 * folder in a dialog and show a modal error box titled Error.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZalmeTo {
    class ClsUtility {
        //==========================================================================================
        /// <summary>
        /// フォームを画面の作業領域 (aFullScreen のときは画面全体) に合わせる
        /// </summary>
        public static void SetWindow(Form aForm, bool aFullScreen) {
            if (aFullScreen) {
                // Bounds covers the whole primary screen, taskbar included, while WorkingArea
                // below leaves out docked bars such as the taskbar, so the form does not cover
                // them.
                aForm.Bounds = Screen.PrimaryScreen.Bounds;
            } else {
                aForm.Bounds = Screen.PrimaryScreen.WorkingArea;
            }
        }
        //==========================================================================================
        /// <summary>
        /// 指定のタイトルで起動しているウィンドウを前面に出す
        /// </summary>
        public static void SetActiveInstanceWindows(string aWindowName) {
            // A null class name matches windows of any class, so only the title has to match
            // exactly; a zero handle means no such window exists and nothing is raised.
            IntPtr hWnd = Wrapper.FindWindow(null, aWindowName);
            if (hWnd != IntPtr.Zero) {
                Wrapper.SetForegroundWindow(hWnd);
            }
        }
        //==========================================================================================
        /// <summary>
        /// フォルダ選択ダイアログ。選んだフォルダを末尾の区切り文字付きで返す (キャンセル時は "")
        /// </summary>
        public static string GetSelectFolder(string aPath) {
            string ret = "";
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = aPath;
            if (dlg.ShowDialog() == DialogResult.OK) {
                // Trimming and then appending gives exactly one trailing separator: C:\Data
                // becomes C:\Data\, and a root such as C:\ trims to C: and comes back as C:\
                // rather than C:\\.
                ret = dlg.SelectedPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            }
            dlg.Dispose();
            return ret;
        }
        //==========================================================================================
        /// <summary>
        /// エラーメッセージの表示
        /// </summary>
        public static void ShowErrorDialogBox(string aMessage) {
            MessageBox.Show(aMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }
}
