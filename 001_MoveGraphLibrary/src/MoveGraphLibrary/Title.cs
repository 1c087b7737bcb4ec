/*
 * Holds a title's text, angle, colour and font, with defaults of an empty text, no turn, black and
 * a 12-point sans serif font, and has no drawing code of its own.
 */
using System;
using System.Drawing;

namespace MoveGraphLibrary
{
public class Title
{
    private string strText = "";
    private int nAngle = 0;
    private Color clrText = Color.Black;
    private Font fontText = new Font("Microsoft Sans Serif", 12);

    public string Text
    {
        get { return (strText); }
        set { strText = value; }
    }
    // degrees, counterclockwise
    public int Angle
    {
        get { return (nAngle); }
        set { nAngle = value; }
    }
    public Color Color
    {
        get { return (clrText); }
        set { clrText = value; }
    }
    public Font Font
    {
        get { return (fontText); }
        set { fontText = value; }
    }
}
}
