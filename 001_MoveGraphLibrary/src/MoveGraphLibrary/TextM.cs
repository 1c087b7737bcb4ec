using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A movable text of several lines (separated by '\n') on a coloured background
public class TextM : GraphicalObject
{
    private Form form;
    private Point ptLT;
    private string strText;
    private Color clrBack = Color.White;
    private Color clrText = Color.Black;
    private int nMargin = 6;

    public TextM(Form frm, Point location, string text)
    {
        form = frm;
        ptLT = location;
        strText = text;
    }

    public Color BackColor
    {
        get { return (clrBack); }
        set { clrBack = value; }
    }
    public Point Location
    {
        get { return (ptLT); }
        set { ptLT = value; }
    }

    public Rectangle Frame
    {
        get
        {
            SizeF size;
            Auxi_Drawing.MeasureString(form, strText, form.Font, out size);
            return (new Rectangle(ptLT.X, ptLT.Y, Convert.ToInt32(Math.Ceiling(size.Width)) + 2 * nMargin,
                                  Convert.ToInt32(Math.Ceiling(size.Height)) + 2 * nMargin));
        }
    }

    public override void DefineContour()
    {
        contour = new Contour(Frame, ContourResize.None, 0);
    }

    public override void Move(int cx, int cy)
    {
        ptLT.X += cx;
        ptLT.Y += cy;
    }

    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        return (false);
    }

    public void Draw(Graphics grfx)
    {
        Rectangle rc = Frame;
        using (SolidBrush brush = new SolidBrush(clrBack))
        {
            grfx.FillRectangle(brush, rc);
        }
        grfx.DrawRectangle(Pens.DarkGray, rc);
        using (SolidBrush brush = new SolidBrush(clrText))
        {
            grfx.DrawString(strText, form.Font, brush, ptLT.X + nMargin, ptLT.Y + nMargin);
        }
    }
}
}
