/*
 * Holds a font and a solid brush and draws strings with them into a caller-supplied rectangle,
 * either centred or left-aligned, and always centred vertically. The font it keeps is rebuilt from
 * the given font's name and size with Regular style, so bold or italic settings are dropped. The
 * instance owns these copies, while the caller keeps the Font it passes in. SetFont and
 * SetFontColor dispose the previous object before replacing it, and Dispose frees both.
 */
using System.Drawing;

namespace ZalmeTo
{
    public class ClsText
    {
        // フィールド変数
        Font _font;
        Brush _brsh;


        private ClsText()
        {
        }


        public ClsText(Font aFont, Color aColor)
        {
            // 使用オブジェクトをnewするとき
            // どうしても Regular じゃないフォントを使うと、末尾の２項目「gpFontFamily」「gpGlyphBitMaps」でコケる
            // (その昔はGlyph を使用してたみたい)
            // なので Regular に（５５にして、よくよく考える…）
            _font = new Font(aFont.Name, aFont.Size, FontStyle.Regular);
            _brsh = new SolidBrush(aColor);
        }


        #region デストラクタ
        // デストラクタ関係
        public void Dispose()
        {
            if (_font != null)
            {
                _font.Dispose();
                _font = null;
            }
            if (_brsh != null)
            {
                _brsh.Dispose();
                _brsh = null;
            }
        }
        /// <summary>
        /// The finalizer calls the same Dispose; because Dispose sets the fields to null, a second
        /// call does nothing.
        /// </summary>
        ~ClsText()
        {
            Dispose();
        }
        #endregion


        public void SetFont(Font aFont)
        {
            if (_font != null)
            {
                _font.Dispose();
                _font = null;
            }

            // 使用オブジェクトをnewするとき
            // どうしても Regular じゃないフォントを使うと、末尾の２項目「gpFontFamily」「gpGlyphBitMaps」でコケる
            // (その昔はGlyph を使用してたみたい)
            // なので Regular に（５５にして、よくよく考える…）
            _font = new Font(aFont.Name, aFont.Size, FontStyle.Regular);
        }


        public void SetFontColor(Color aColor)
        {
            if (_brsh != null)
            {
                _brsh.Dispose();
                _brsh = null;
            }
            _brsh = new SolidBrush(aColor);
        }


        /// <summary>
        /// A StringFormat is created for each call and disposed afterwards; DrawString wraps the
        /// text to the rectangle's width.
        /// </summary>
        public void DrawTextCenter(Graphics aGr, string aText, Rectangle aRct)
        {
            StringFormat strf = new StringFormat();
            strf.Alignment = StringAlignment.Center;
            strf.LineAlignment = StringAlignment.Center;
            aGr.DrawString(aText, _font, _brsh, aRct, strf);
            strf.Dispose();
            strf = null;
        }


        public void DrawTextLeft(Graphics aGr, string aText, Rectangle aRct)
        {
            StringFormat strf = new StringFormat();
            strf.Alignment = StringAlignment.Near;
            strf.LineAlignment = StringAlignment.Center;
            aGr.DrawString(aText, _font, _brsh, aRct, strf);
            strf.Dispose();
            strf = null;
        }

    }
}
