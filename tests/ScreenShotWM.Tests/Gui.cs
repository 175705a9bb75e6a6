using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ScreenShotWM.Tests {
    /// <summary>
    /// Reaches the forms' private members and runs their message loop, as the program's own loop would.
    /// </summary>
    static class Gui {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Field<T>(object target, string name) {
            return (T)target.GetType().GetField(name, Private).GetValue(target);
        }

        public static void Call(object target, string method, params object[] arguments) {
            target.GetType().GetMethod(method, Private).Invoke(target, arguments);
        }

        public static void Click(object target, string handler) {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds) {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        public static void Pump(int milliseconds) {
            PumpUntil(() => false, milliseconds);
        }

        /// <summary>Half a second on, when the dialog that the next call opens is showing, hands it to answer.</summary>
        public static void AnswerDialog(Action<Form> answer) {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 500;
            timer.Tick += (sender, e) => {
                timer.Stop();
                timer.Dispose();
                answer(Application.OpenForms.Cast<Form>().Last());
            };
            timer.Start();
        }

        /// <summary>Runs a command (xdotool, or the program itself) and returns what it printed.</summary>
        public static string Run(string file, string arguments) {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info)) {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }
    }
}
