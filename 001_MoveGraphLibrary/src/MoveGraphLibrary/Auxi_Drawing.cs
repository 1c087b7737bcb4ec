using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
public static class Auxi_Drawing
{
    public static void MeasureString(Control ctrl, string str, Font font, out SizeF size)
    {
        using (Graphics grfx = ctrl.CreateGraphics())
        {
            size = grfx.MeasureString(str, font);
        }
    }

    // The 9 points of a text frame (indexed by TextBasicPoint), turned by angle degrees
    // counterclockwise around the basic point, which stands at ptBasic
    public static Point[] TextGeometry(SizeF size, int angle, Point ptBasic, TextBasicPoint basic)
    {
        // Screen Y grows downward, so the sine is negated to make a positive angle turn
        // counterclockwise; at 90 degrees ux = (0, -1), and the text runs upward.
        double a = angle * Math.PI / 180;
        double uxX = Math.Cos(a), uxY = -Math.Sin(a);     // along the text
        double vyX = Math.Sin(a), vyY = Math.Cos(a);      // down the text
        int ib = (int) basic;
        // The 9 points go row by row, column i % 3 and row i / 3, half a width or height apart;
        // the basic point's offset is subtracted so it lands on ptBasic. For a 60 x 20 frame based
        // at column 1, row 1, point 0 lies at (-30, -10) before turning.
        double cb = (ib % 3) * size.Width / 2;
        double rb = (ib / 3) * size.Height / 2;
        Point[] pts = new Point[9];
        for (int i = 0; i < 9; i++)
        {
            double c = (i % 3) * size.Width / 2 - cb;
            double r = (i / 3) * size.Height / 2 - rb;
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one.
            pts[i] = new Point(Convert.ToInt32(ptBasic.X + c * uxX + r * vyX),
                               Convert.ToInt32(ptBasic.Y + c * uxY + r * vyY));
        }
        return (pts);
    }

    // the text turned by angle degrees counterclockwise, with its left top corner at ptLT
    public static void TransformedText(Graphics grfx, string str, Point ptLT, Font font, int angle, Color clr)
    {
        // The saved state is restored at the end, so the translation and rotation never reach
        // later drawing on grfx.
        System.Drawing.Drawing2D.GraphicsState state = grfx.Save();
        grfx.TranslateTransform(ptLT.X, ptLT.Y);
        // Translate first, rotate second: with the default prepend order the text turns around its
        // own left top corner and is then moved to ptLT. GDI+ turns clockwise for positive angles,
        // hence the minus.
        grfx.RotateTransform(-angle);
        using (SolidBrush brush = new SolidBrush(clr))
        {
            grfx.DrawString(str, font, brush, 0, 0);
        }
        grfx.Restore(state);
    }

    // the text turned around its basic point, which stands at ptBasic; returns the bounds of the turned frame
    public static Rectangle RotatedText(Graphics grfx, string str, Font font, int angle, Color clr, Point ptBasic, TextBasicPoint basic)
    {
        SizeF size = grfx.MeasureString(str, font);
        Point[] pts = TextGeometry(size, angle, ptBasic, basic);
        // Point 0 is the turned left top corner of the frame, where the text's origin has to go.
        TransformedText(grfx, str, pts[0], font, angle, clr);
        // Only the four corners can bound the turned frame, because the middle points lie between
        // them.
        int[] corners = new int[] { 0, 2, 6, 8 };
        int xMin = pts[0].X, xMax = pts[0].X, yMin = pts[0].Y, yMax = pts[0].Y;
        foreach (int i in corners)
        {
            xMin = Math.Min(xMin, pts[i].X);
            xMax = Math.Max(xMax, pts[i].X);
            yMin = Math.Min(yMin, pts[i].Y);
            yMax = Math.Max(yMax, pts[i].Y);
        }
        return (Rectangle.FromLTRB(xMin, yMin, xMax, yMax));
    }

    public static void FillEllipse(Graphics grfx, Color clr, Point ptCenter, int radius)
    {
        using (SolidBrush brush = new SolidBrush(clr))
        {
            grfx.FillEllipse(brush, ptCenter.X - radius, ptCenter.Y - radius, 2 * radius, 2 * radius);
        }
    }

    // the function over the whole width of the plot's main area, through the values of its scales;
    // only the part inside the area is seen
    public static void DrawStandardFunction(MSPlot plot, DemoFuncType func, Graphics grfx, Pen pen, SegmentLocation loc)
    {
        Rectangle rc = plot.MainArea.Area;
        ValuesOnBorders vals = plot.ControllersValuesOnBorders;
        // One point per pixel column, Width + 1 of them so both borders are reached. A zero width
        // gives NaN here, and Convert.ToInt32 then throws.
        Point[] pts = new Point[rc.Width + 1];
        for (int i = 0; i <= rc.Width; i++)
        {
            double x = vals.Left + i * (vals.Right - vals.Left) / rc.Width;
            double y = Math.Sin(x);
            double py = rc.Top + (y - vals.Top) / (vals.Bottom - vals.Top) * rc.Height;
            // The clamp keeps far out-of-scale values within int range; the clip below hides them
            // anyway.
            pts[i] = new Point(rc.Left + i, Convert.ToInt32(Math.Min(Math.Max(py, -1.0e6), 1.0e6)));
        }
        Region clip = grfx.Clip;
        grfx.SetClip(rc);
        grfx.DrawLines(pen, pts);
        grfx.Clip = clip;
        clip.Dispose();
    }

    // the 5 line styles from Solid to DashDotDot in rows (Hor) or columns (Ver); the selected one on white
    public static void DrawStylesWithoutEmpty(Control ctrl, Graphics grfx, int iSelected, LineDir dir)
    {
        int w = ctrl.ClientSize.Width;
        int h = ctrl.ClientSize.Height;
        int nStyles = 5;
        ControlPaint.DrawBorder3D(grfx, 0, 0, w, h, Border3DStyle.Sunken);
        using (Pen pen = new Pen(Color.Black, 2))
        {
            for (int i = 0; i < nStyles; i++)
            {
                Rectangle rc = (dir == LineDir.Hor) ? new Rectangle(2, i * h / nStyles, w - 4, h / nStyles)
                                                    : new Rectangle(i * w / nStyles, 2, w / nStyles, h - 4);
                if (i == iSelected)
                {
                    grfx.FillRectangle(Brushes.White, Rectangle.Inflate(rc, -1, -1));
                }
                // Values 0 to 4 of DashStyle are Solid, Dash, Dot, DashDot and DashDotDot; Custom
                // is never reached.
                pen.DashStyle = (System.Drawing.Drawing2D.DashStyle) i;
                Point ptC = Auxi_Geometry.Middle(rc);
                if (dir == LineDir.Hor)
                {
                    grfx.DrawLine(pen, rc.Left + 6, ptC.Y, rc.Right - 6, ptC.Y);
                }
                else
                {
                    grfx.DrawLine(pen, ptC.X, rc.Top + 6, ptC.X, rc.Bottom - 6);
                }
            }
        }
    }

    // the four corners of the text turned by angle degrees around its centre
    public static Point[] TextFrame(Control ctrl, string str, Font font, double angle, Point ptCenter)
    {
        SizeF size;
        MeasureString(ctrl, str, font, out size);
        Point[] pts = TextGeometry(size, Convert.ToInt32(angle), ptCenter, TextBasicPoint.M);
        // The corners are listed going round the frame, so consecutive points form its outline.
        return (new Point[] { pts[(int) TextBasicPoint.NW], pts[(int) TextBasicPoint.NE],
                              pts[(int) TextBasicPoint.SE], pts[(int) TextBasicPoint.SW] });
    }

    // the text turned around its centre and, while it is rotated, its angle beside it
    public static void TextWithAngle(Graphics grfx, string str, Font font, double angle, Color clr, Point ptCenter, bool bShowAngle)
    {
        Rectangle rc = RotatedText(grfx, str, font, Convert.ToInt32(angle), clr, ptCenter, TextBasicPoint.M);
        if (bShowAngle)
        {
            grfx.DrawString(Convert.ToInt32(angle) + "\u00B0", SystemFonts.DefaultFont, Brushes.Red, rc.Right + 2, rc.Bottom + 2);
        }
    }
}
}
