/*
 * Holds a plot's rectangle, background colour and a list of pens, and paints the rectangle. Draw
 * fills the area with the background colour and then outlines it with the frame colour from
 * Auxi_Colours. The pens are only stored and exposed through Pens, and Draw does not read them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MoveGraphLibrary
{
// The main rectangle of a plot: its background and the pens of the lines drawn in it
public class PureGrArea
{
    public static int MinSize = 40;
    private Rectangle rcArea;
    private Color clrBack = Color.White;
    private List<Pen> pens = new List<Pen>();

    public PureGrArea(Rectangle rc)
    {
        rcArea = rc;
    }

    public Rectangle Area
    {
        get { return (rcArea); }
        set { rcArea = value; }
    }
    public Color BackColor
    {
        get { return (clrBack); }
        set { clrBack = value; }
    }
    public List<Pen> Pens
    {
        get { return (pens); }
    }

    /// <summary>
    /// The fill comes before the outline, so the frame is drawn on top of the background.
    /// </summary>
    public void Draw(Graphics grfx)
    {
        using (SolidBrush brush = new SolidBrush(clrBack))
        {
            grfx.FillRectangle(brush, rcArea);
        }
        using (Pen pen = new Pen(Auxi_Colours.FrameColor))
        {
            grfx.DrawRectangle(pen, rcArea);
        }
    }
}
}
