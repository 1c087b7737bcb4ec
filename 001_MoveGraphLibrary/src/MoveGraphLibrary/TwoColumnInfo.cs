/*
 * Keeps the texts flat in strPairs, with the left text of row i at 2*i and the right one at 2*i+1.
 * Both DefineContour, with a Graphics made from the form, and Draw, with the painting Graphics,
 * size the block through Measure in the form's font, so the contour and the painted frame share
 * one size. Move shifts only the top-left corner, and MoveContourPoint returns false for any
 * point.
 */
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
    /// <summary>
    /// This padding is kept inside the frame on every side.
    /// </summary>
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

    // the frame around both columns, the width of the left one and the height of each row
    private Rectangle Measure(Graphics grfx, out float wLeft, out float[] hRows)
    {
        float wRight = 0, h = 0;
        wLeft = 0;
        // An odd count drops the last text, so 5 strings give 2 rows.
        hRows = new float[strPairs.Length / 2];
        for (int i = 0; i < hRows.Length; i++)
        {
            SizeF szL = grfx.MeasureString(strPairs[2 * i], form.Font, PointF.Empty, fmt);
            SizeF szR = grfx.MeasureString(strPairs[2 * i + 1], form.Font, PointF.Empty, fmt);
            wLeft = Math.Max(wLeft, szL.Width);
            wRight = Math.Max(wRight, szR.Width);
            hRows[i] = Math.Max(szL.Height, szR.Height);
            h += hRows[i];
        }
        // The width is the widest left text plus the widest right text plus two margins, so widths
        // of 80 and 120 with a margin of 6 give 212.
        return (new Rectangle(ptLT.X, ptLT.Y, Convert.ToInt32(wLeft + wRight) + 2 * nMargin, Convert.ToInt32(h) + 2 * nMargin));
    }

    public override void DefineContour()
    {
        float wLeft;
        float[] hRows;
        using (Graphics grfx = form.CreateGraphics())
        {
            // The Graphics is made and disposed here, and the column width and row heights are not
            // needed for the contour.
            contour = new Contour(Measure(grfx, out wLeft, out hRows), ContourResize.None, 0);
        }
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
        float wLeft;
        float[] hRows;
        Rectangle rc = Measure(grfx, out wLeft, out hRows);
        using (SolidBrush brush = new SolidBrush(clrBack))
        {
            grfx.FillRectangle(brush, rc);
        }
        grfx.DrawRectangle(Pens.DarkGray, rc);
        // Rows start one margin below the top, and each row moves the next one down by its own
        // measured height.
        float y = ptLT.Y + nMargin;
        using (SolidBrush brush = new SolidBrush(clrText))
        {
            for (int i = 0; i < hRows.Length; i++)
            {
                grfx.DrawString(strPairs[2 * i], form.Font, brush, ptLT.X + nMargin, y);
                // Every right text starts at the widest left width, so the right texts line up in
                // one column.
                grfx.DrawString(strPairs[2 * i + 1], form.Font, brush, ptLT.X + nMargin + wLeft, y);
                y += hRows[i];
            }
        }
    }
}
}
