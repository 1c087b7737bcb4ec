using System;
using System.Drawing;

namespace MoveGraphLibrary
{
public static class Auxi_Geometry
{
    public static double Distance(Point pt0, Point pt1)
    {
        double dx = pt1.X - pt0.X;
        double dy = pt1.Y - pt0.Y;
        return (Math.Sqrt(dx * dx + dy * dy));
    }

    public static Point Middle(Rectangle rc)
    {
        return (new Point((rc.Left + rc.Right) / 2, (rc.Top + rc.Bottom) / 2));
    }

    // even-odd rule, so the order of the vertices does not matter; a degenerate polygon holds nothing
    public static bool InsideConvexPolygon(Point pt, Point[] poly)
    {
        if (poly == null || poly.Length < 3)
        {
            return (false);
        }
        bool bInside = false;
        for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
        {
            if ((poly[i].Y > pt.Y) != (poly[j].Y > pt.Y) &&
                pt.X < (double) (poly[j].X - poly[i].X) * (pt.Y - poly[i].Y) / (poly[j].Y - poly[i].Y) + poly[i].X)
            {
                bInside = !bInside;
            }
        }
        return (bInside);
    }

    // the point of the ellipse at angleDeg degrees from 3 o'clock: counterclockwise when nDir > 0, clockwise otherwise
    public static Point EllipseBorder(Point ptCenter, int radiusX, int radiusY, double angleDeg, int nDir)
    {
        return (EllipseBorder(new Rectangle(ptCenter.X - radiusX, ptCenter.Y - radiusY, 2 * radiusX, 2 * radiusY), angleDeg, nDir));
    }
    public static Point EllipseBorder(Rectangle rc, double angleDeg, int nDir)
    {
        double a = (nDir > 0 ? angleDeg : -angleDeg) * Math.PI / 180;
        double rx = rc.Width / 2.0, ry = rc.Height / 2.0;
        return (new Point(Convert.ToInt32(rc.X + rx + rx * Math.Cos(a)), Convert.ToInt32(rc.Y + ry - ry * Math.Sin(a))));
    }

    // the size of the text in the form's font, rounded up
    public static Size RoundMeasureString(System.Windows.Forms.Form form, string text)
    {
        SizeF size = MeasureStrings(form, new string[] { text })[0];
        return (new Size(Convert.ToInt32(Math.Ceiling(size.Width)), Convert.ToInt32(Math.Ceiling(size.Height))));
    }

    // the union of the controls' bounds; the caller adds the spaces it needs around it
    public static Rectangle FrameAroundControls(System.Windows.Forms.Control[] ctrls, Spaces spaces)
    {
        Rectangle rc = ctrls[0].Bounds;
        for (int i = 1; i < ctrls.Length; i++)
        {
            rc = Rectangle.Union(rc, ctrls[i].Bounds);
        }
        return (rc);
    }

    // the sizes of the texts in the form's font
    public static SizeF[] MeasureStrings(System.Windows.Forms.Form form, string[] texts)
    {
        SizeF[] sizes = new SizeF[texts.Length];
        using (Graphics grfx = form.CreateGraphics())
        {
            for (int i = 0; i < texts.Length; i++)
            {
                sizes[i] = grfx.MeasureString(texts[i], form.Font);
            }
        }
        return (sizes);
    }

    // degrees (counterclockwise) by which the mouse turned around ptCenter when it moved by (cx, cy) to ptM
    public static double TurnAngle(Point ptCenter, Point ptM, int cx, int cy)
    {
        double a0 = Math.Atan2(ptCenter.Y - (ptM.Y - cy), (ptM.X - cx) - ptCenter.X);
        double a1 = Math.Atan2(ptCenter.Y - ptM.Y, ptM.X - ptCenter.X);
        return ((a1 - a0) * 180 / Math.PI);
    }
}
}
