/*
 * Lets only one copy run: CreateMutex named after the executing assembly reports
 * ERROR_ALREADY_EXISTS when another copy holds that mutex, and then
 * ClsUtility.SetActiveInstanceWindows is called with the same name instead of opening FormMain.
 */
using System;
using System.Windows.Forms;
using System.Reflection;		// Assemblyを取るのに追加
using ZalmeTo;

namespace ScreenShotWM {
    static class Program {
        /// <summary> 
        /// アプリケーションのメイン エントリ ポイントです。 
        /// </summary>
        [MTAThread]     // マルチスレッド アパートメントで起動する
        static void Main() {
            // アプリケーション名を多重起動防止用Mutexオブジェクト名として利用
            // (アプリケーション名にスペース等が入ると後ろを無視して処理する)
            IntPtr hMutex = Wrapper.CreateMutex(IntPtr.Zero, false, Assembly.GetExecutingAssembly().GetName().Name);

            // 既に起動しているか判断
            if (Wrapper.GetLastError() != Wrapper.ERROR_ALREADY_EXISTS) {
                Application.Run(new FormMain());
            }
            else {
                ClsUtility.SetActiveInstanceWindows(Assembly.GetExecutingAssembly().GetName().Name);
            }

            // (起動終了)
            // Mutexオブジェクトを破棄
            Wrapper.ReleaseMutex(hMutex);
            // This runs after Application.Run returns and after the hand-off alike, so both paths
            // close the handle, and the named mutex disappears once no copy holds it.
            Wrapper.CloseHandle(hMutex);
        }
    }
}
