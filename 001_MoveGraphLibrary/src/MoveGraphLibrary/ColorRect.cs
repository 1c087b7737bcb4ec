/*
 * A filled, framed rectangle with an optional caption centred in it, which a Mover drags as a
 * whole. DefineContour builds its contour from the current rectangle by value, so the contour
 * follows a Move only once DefineContour is called again. Move shifts the rectangle and drops the
 * horizontal part of the shift when the swatch is set to move only up and down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A colour swatch with a caption, which a Mover can drag
public class ColorRect : GraphicalObject
{
    private Rectangle rc;
    private Color clrFill, clrText, clrFrame;
    private bool bVerticalOnly;
    private string strText = "";
    private Font fontText = Control.DefaultFont;

    // bVerOnly: the swatch moves only up and down
    public ColorRect(Point ptLT, int width, int height, Color fill, Color text, Color frame, bool bVerOnly)
    {
        rc = new Rectangle(ptLT, new Size(width, height));
        clrFill = fill;
        clrText = text;
        clrFrame = frame;
        bVerticalOnly = bVerOnly;
    }

    public int Y
    {
        get { return (rc.Y); }
    }
    public string Text
    {
        get { return (strText); }
        set { strText = value; }
    }
    public Font Font
    {
        get { return (fontText); }
        set { fontText = value; }
    }

    public bool Inside(Point pt)
    {
        return (rc.Contains(pt));
    }

    public void Draw(Graphics grfx)
    {
        using (SolidBrush brush = new SolidBrush(clrFill))
        {
            grfx.FillRectangle(brush, rc);
        }
        using (Pen pen = new Pen(clrFrame))
        {
            // The width and height are one less because DrawRectangle covers one pixel more than
            // the given size, which keeps the frame on the filled area.
            grfx.DrawRectangle(pen, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
        }
        if (!string.IsNullOrEmpty(strText))
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            using (SolidBrush brush = new SolidBrush(clrText))
            {
                grfx.DrawString(strText, fontText, brush, rc, sf);
            }
            sf.Dispose();
        }
    }

    public override void DefineContour()
    {
        // ContourResize.None leaves only the body apex, so the swatch can be moved but not
        // resized.
        contour = new Contour(rc, ContourResize.None, 0);
    }
    public override void Move(int cx, int cy)
    {
        rc.Offset(bVerticalOnly ? 0 : cx, cy);
    }
    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        return (false);
    }
}
}
