using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A frame drawn on the form around a group of controls, with a control as its caption:
// the top line runs through the middle of the caption and breaks where the caption stands
public class FrameFromControl
{
    private Control ctrlCaption;
    private int nLeft, nRight, nTop, nBottom;
    private int nLeftSpace = 2;
    private Color clrFrame = Color.DarkGray;

    public FrameFromControl(Control caption, int left, int right, int bottom)
    {
        ctrlCaption = caption;
        nLeft = left;
        nRight = right;
        nBottom = bottom;
        nTop = (caption.Top + caption.Bottom) / 2;
    }

    public int Top
    {
        get { return (nTop); }
        set { nTop = value; }
    }
    public int Bottom
    {
        get { return (nBottom); }
        set { nBottom = value; }
    }
    public int Right
    {
        get { return (nRight); }
    }
    // gap between the line and the caption
    public int LeftSpace
    {
        get { return (nLeftSpace); }
        set { nLeftSpace = value; }
    }

    public void Draw(Graphics grfx)
    {
        using (Pen pen = new Pen(clrFrame))
        {
            grfx.DrawLine(pen, nLeft, nTop, ctrlCaption.Left - nLeftSpace, nTop);
            grfx.DrawLine(pen, ctrlCaption.Right + nLeftSpace, nTop, nRight, nTop);
            grfx.DrawLine(pen, nRight, nTop, nRight, nBottom);
            grfx.DrawLine(pen, nRight, nBottom, nLeft, nBottom);
            grfx.DrawLine(pen, nLeft, nBottom, nLeft, nTop);
        }
    }
}
}
