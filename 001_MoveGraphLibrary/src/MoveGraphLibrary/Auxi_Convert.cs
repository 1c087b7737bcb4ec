using System;
using System.Drawing;

namespace MoveGraphLibrary
{
public static class Auxi_Convert
{
    public static string ClrToStr(Color clr, ColorStr view)
    {
        return ("R: " + clr.R + "\nG: " + clr.G + "\nB: " + clr.B);
    }

    public static string FontInDetails(Font font)
    {
        return (font.Name + ", " + font.SizeInPoints + " pt" + (font.Style == FontStyle.Regular ? "" : ", " + font.Style));
    }

    public static Size IntoSize(string[] strs, int iStart)
    {
        return (new Size(Convert.ToInt32(strs[iStart]), Convert.ToInt32(strs[iStart + 1])));
    }
}
}
