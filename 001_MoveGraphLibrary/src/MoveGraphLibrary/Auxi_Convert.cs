/*
 * Turns colours, fonts, sizes and numbers into text and back. DblToStr and StrToDbl are the pair
 * that the ToStrings and FromStrings methods of the comments use for doubles, and FontFromStrs
 * relies on StrToDbl for the font size.
 */
using System;
using System.Drawing;
using System.Globalization;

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
        // The style is added only when it is not Regular, giving for example "Arial, 10 pt, Bold".
        return (font.Name + ", " + font.SizeInPoints + " pt" + (font.Style == FontStyle.Regular ? "" : ", " + font.Style));
    }

    public static Size IntoSize(string[] strs, int iStart)
    {
        return (new Size(Convert.ToInt32(strs[iStart]), Convert.ToInt32(strs[iStart + 1])));
    }

    public static bool IntoDouble(string str, string strValueName, ref double fVal, bool bShowMessage)
    {
        double f;
        // Parsing uses the current culture. NaN and infinities are refused, and on any failure
        // fVal keeps its old value.
        if (double.TryParse(str, out f) && !double.IsNaN(f) && !double.IsInfinity(f))
        {
            fVal = f;
            return (true);
        }
        if (bShowMessage)
        {
            System.Windows.Forms.MessageBox.Show("Wrong number: \"" + str + "\"", strValueName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
        return (false);
    }

    public static bool IntoInt(string str, ref int nVal, bool bShowMessage)
    {
        int n;
        // On failure nVal is left as it was, so the caller's default survives.
        if (int.TryParse(str, out n))
        {
            nVal = n;
            return (true);
        }
        if (bShowMessage)
        {
            System.Windows.Forms.MessageBox.Show("Wrong integer: \"" + str + "\"", "Wrong value", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
        return (false);
    }

    // a double in the registry, the same on every culture
    public static string DblToStr(double d)
    {
        // The round-trip format lets StrToDbl give back exactly the same double.
        return (d.ToString("R", CultureInfo.InvariantCulture));
    }

    public static double StrToDbl(string str)
    {
        return (double.Parse(str, CultureInfo.InvariantCulture));
    }

    // a font from its name, size and style stored from strs[iStart] on
    public static Font FontFromStrs(string[] strs, int iStart)
    {
        // Reads three strings: the name, then the size in points through StrToDbl, then the style
        // as an integer, in the order the ToStrings methods write them.
        return (new Font(strs[iStart], (float) StrToDbl(strs[iStart + 1]), (FontStyle) Convert.ToInt32(strs[iStart + 2])));
    }
}
}
