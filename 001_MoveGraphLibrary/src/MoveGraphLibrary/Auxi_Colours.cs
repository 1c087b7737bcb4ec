using System;
using System.Drawing;

namespace MoveGraphLibrary
{
public static class Auxi_Colours
{
    public static Color FrameColor
    {
        get { return (Color.DarkGray); }
    }
}
}
