/*
 * Collects the family names of every installed font into a string array in the order of the
 * collection's Families array, disposing the InstalledFontCollection once the names are copied.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Collections;

namespace ZalmeTo
{
    class ClsGraphics
    {
        public static string[] GetFontList()
        {
            // 使用できるフォントの一覧を取得
            InstalledFontCollection ifc = new System.Drawing.Text.InstalledFontCollection();
            FontFamily[] ffs = ifc.Families;
            System.Collections.ArrayList aList = new ArrayList();
            foreach (FontFamily ff in ffs)
            {
                aList.Add(ff.Name);
            }
            ifc.Dispose();
            return (string[])aList.ToArray(typeof(string));
        }
    }
}
