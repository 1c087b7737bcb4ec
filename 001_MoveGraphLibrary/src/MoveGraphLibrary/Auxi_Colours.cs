/*
 * Builds evenly stepped colour gradients, and names the colour that DependentFrame draws its
 * border with.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MoveGraphLibrary
{
public static class Auxi_Colours
{
    public static Color FrameColor
    {
        get { return (Color.DarkGray); }
    }

    // count colours evenly spaced from clrFrom to clrTo (both included)
    public static List<Color> SmoothColorsList(int count, Color clrFrom, Color clrTo)
    {
        List<Color> clrs = new List<Color>();
        for (int i = 0; i < count; i++)
        {
            // With count 3 from black to white the coefficients are 0, 0.5 and 1, and 127.5 rounds
            // to 128. A count of 1 gives clrFrom alone, and a count of zero or less gives an empty
            // list.
            double coef = (count > 1) ? (double) i / (count - 1) : 0.0;
            clrs.Add(Color.FromArgb(Convert.ToInt32(clrFrom.R + coef * (clrTo.R - clrFrom.R)),
                                    Convert.ToInt32(clrFrom.G + coef * (clrTo.G - clrFrom.G)),
                                    Convert.ToInt32(clrFrom.B + coef * (clrTo.B - clrFrom.B))));
        }
        return (clrs);
    }
}
}
