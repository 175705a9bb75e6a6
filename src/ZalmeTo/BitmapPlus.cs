/*
 * Loads an image file into a Bitmap and keeps both a GDI+ Graphics on it and a GDI bitmap handle
 * made from it, so Win32 calls can draw through HSrcDc. SetObject opens the device context, and
 * ReleaseObject must close it before Graphic is used again. Dispose closes the context if it is
 * still open, then frees the Graphics, the GDI handle and the Bitmap, in that order.
 */
using System;
using System.Drawing;

namespace ZalmeTo {
    class BitmapPlus {
        //===============================
        // Bitmap ハンドル
        Bitmap _bmp;
        public Graphics Graphic;

        // Win32 DCにアクセスするためのハンドル
        IntPtr _hBmpSrc = IntPtr.Zero;
        public IntPtr HSrcDc = IntPtr.Zero;
        IntPtr _hBmpSrcBackup = IntPtr.Zero;


        public BitmapPlus(string filePath) {
            _bmp = new Bitmap(filePath);
            _hBmpSrc = _bmp.GetHbitmap();
            try {
                Graphic = Graphics.FromImage(_bmp);
            } catch {
                // FromImage refuses an indexed pixel format; both are freed so the file is let go.
                Wrapper.DeleteObject(_hBmpSrc);
                _bmp.Dispose();
                throw;
            }
        }

        #region SetObject　ReleaseObject

        public void SetObject() {
            HSrcDc = Graphic.GetHdc();
            // The object that was selected before is kept so ReleaseObject can put it back before
            // the device context is returned.
            _hBmpSrcBackup = Wrapper.SelectObject(HSrcDc, _hBmpSrc);
        }

        public void ReleaseObject() {
            if (HSrcDc != IntPtr.Zero) {
                Wrapper.SelectObject(HSrcDc, _hBmpSrcBackup);
                Graphic.ReleaseHdc(HSrcDc);
                HSrcDc = IntPtr.Zero;
                _hBmpSrcBackup = IntPtr.Zero;
            }
        }

        #endregion

        //=================================================
        public void Dispose() {
            ReleaseObject();
            Graphic.Dispose();
            Graphic = null;
            Wrapper.DeleteObject(_hBmpSrc);
            _bmp.Dispose();
            _bmp = null;
        }
    }
}
