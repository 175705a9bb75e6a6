/*
 * P/Invoke declarations for Win32 functions in kernel32, user32, gdi32 and ws2_32, together with
 * the constants, enum and Rect struct those calls take. ClsUtility reaches FindWindow and
 * SetForegroundWindow through these static members. The mutex calls pair with
 * ERROR_ALREADY_EXISTS: CreateMutex records its last error, and GetLastError reads it back, so a
 * caller can tell that a named mutex already existed.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ZalmeTo {
    /// <summary>
    /// Win32 API の宣言 (デスクトップ Windows の DLL)
    /// </summary>
    class Wrapper {
        //==========================================================================================
        // kernel32.dll
        public const int ERROR_ALREADY_EXISTS = 183;

        /// <summary>
        /// SetLastError = true makes the marshaller save the Win32 error right after the call;
        /// without it GetLastError below would not report this call's code.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName);

        [DllImport("kernel32.dll")]
        public static extern bool ReleaseMutex(IntPtr hMutex);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        // 直前の SetLastError = true の呼び出しが残したエラーコード
        public static int GetLastError() {
            return Marshal.GetLastWin32Error();
        }

        //==========================================================================================
        // user32.dll
        public const uint SPI_GETOEMINFO = 0x0102;

        /// <summary>
        /// Sequential layout keeps the four ints in the native RECT order that GetWindowRect fills;
        /// the width is Right minus Left and the height is Bottom minus Top.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Rect {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary>
        /// Each DC from GetDC or GetWindowDC is to be handed back here with the same window handle
        /// it was obtained for.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref Rect lpRect);

        /// <summary>
        /// The high bit of the result is set while the key is down, so a negative short means the
        /// key is pressed at the moment of the call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        /// <summary>
        /// pvParam is a StringBuilder so that actions returning text, such as SPI_GETOEMINFO, can
        /// write into its buffer, which must have enough capacity.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SystemParametersInfo(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        //==========================================================================================
        // gdi32.dll
        public enum ROP : uint {
            /// <summary>
            /// SRCCOPY copies the source pixels to the destination unchanged.
            /// </summary>
            SRCCOPY = 0x00CC0020
        }

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
                                         IntPtr hdcSrc, int nXSrc, int nYSrc, ROP dwRop);

        /// <summary>
        /// The returned handle is the object that was replaced, which is selected back before
        /// DeleteObject frees the new one.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        //==========================================================================================
        // ws2_32.dll
        [DllImport("ws2_32.dll")]
        public static extern UInt32 inet_addr(byte[] cp);
    }
}
