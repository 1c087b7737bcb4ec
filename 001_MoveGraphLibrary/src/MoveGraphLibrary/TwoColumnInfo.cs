using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A movable block of help: pairs of texts in two columns
public class TwoColumnInfo : GraphicalObject
{
    private Form form;
    private Point ptLT;
    private string[] strPairs;
    private Color clrBack = Color.White;
    private Color clrText = Color.Black;
    private int nMargin = 6;
    private StringFormat fmt = new StringFormat(StringFormat.GenericDefault);

    public TwoColumnInfo(Form frm, Point location, string[] pairs)
    {
        form = frm;
        ptLT = location;
        strPairs = pairs;
        fmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;     // the left texts end with their gap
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

    private float LeftColumnWidth(Graphics grfx, out SizeF size)
    {
        float wL = 0, wR = 0, h = 0;
        for (int i = 0; i + 1 < strPairs.Length; i += 2)
        {
            SizeF szL = grfx.MeasureString(strPairs[i], form.Font, PointF.Empty, fmt);
            SizeF szR = grfx.MeasureString(strPairs[i + 1], form.Font, PointF.Empty, fmt);
            wL = Math.Max(wL, szL.Width);
            wR = Math.Max(wR, szR.Width);
            h += Math.Max(szL.Height, szR.Height);
        }
        size = new SizeF(wL + wR, h);
        return (wL);
    }

    public Rectangle Frame
    {
        get
        {
            SizeF size;
            using (Graphics grfx = form.CreateGraphics())
            {
                LeftColumnWidth(grfx, out size);
            }
            return (new Rectangle(ptLT.X, ptLT.Y, Convert.ToInt32(size.Width) + 2 * nMargin, Convert.ToInt32(size.Height) + 2 * nMargin));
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
        SizeF size;
        float wL = LeftColumnWidth(grfx, out size);
        Rectangle rc = new Rectangle(ptLT.X, ptLT.Y, Convert.ToInt32(size.Width) + 2 * nMargin, Convert.ToInt32(size.Height) + 2 * nMargin);
        using (SolidBrush brush = new SolidBrush(clrBack))
        {
            grfx.FillRectangle(brush, rc);
        }
        grfx.DrawRectangle(Pens.DarkGray, rc);
        float y = ptLT.Y + nMargin;
        using (SolidBrush brush = new SolidBrush(clrText))
        {
            for (int i = 0; i + 1 < strPairs.Length; i += 2)
            {
                grfx.DrawString(strPairs[i], form.Font, brush, ptLT.X + nMargin, y);
                grfx.DrawString(strPairs[i + 1], form.Font, brush, ptLT.X + nMargin + wL, y);
                y += Math.Max(grfx.MeasureString(strPairs[i], form.Font, PointF.Empty, fmt).Height, grfx.MeasureString(strPairs[i + 1], form.Font, PointF.Empty, fmt).Height);
            }
        }
    }
}
}
