using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// The sensitive area of a GraphicalObject: its apexes in the order of their priority.
// Unless told otherwise, the polygon through the apexes closes the list as the body
// that moves the whole object.
public class Contour
{
    private List<ContourApex> apexes = new List<ContourApex>();

    public Contour(ContourApex[] apx)
        : this(apx, true)
    {
    }
    public Contour(ContourApex[] apx, bool bBodyInside)
    {
        apexes.AddRange(apx);
        if (bBodyInside && apx.Length > 2)
        {
            Point[] pts = new Point[apx.Length];
            for (int i = 0; i < apx.Length; i++)
            {
                pts[i] = apx[i].Location;
            }
            apexes.Add(new ContourApex(apx.Length, pts, MovementFreedom.None, Cursors.SizeAll));
        }
    }
    // 8 apexes clockwise from the left top corner, then the body; ContourResize.None leaves the body only
    public Contour(Rectangle rc, ContourResize resize, int dist)
    {
        int cx0 = rc.Left;
        int cx1 = (rc.Left + rc.Right) / 2;
        int cx2 = rc.Right;
        int cy0 = rc.Top;
        int cy1 = (rc.Top + rc.Bottom) / 2;
        int cy2 = rc.Bottom;
        Point[] pts = new Point[] { new Point(cx0, cy0), new Point(cx1, cy0), new Point(cx2, cy0), new Point(cx2, cy1),
                                    new Point(cx2, cy2), new Point(cx1, cy2), new Point(cx0, cy2), new Point(cx0, cy1) };
        if (resize == ContourResize.Any)
        {
            Size[] shifts = new Size[] { new Size(-dist, -dist), new Size(0, -dist), new Size(dist, -dist), new Size(dist, 0),
                                         new Size(dist, dist), new Size(0, dist), new Size(-dist, dist), new Size(-dist, 0) };
            Cursor[] cursors = new Cursor[] { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE,
                                              Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };
            MovementFreedom[] free = new MovementFreedom[] { MovementFreedom.Any, MovementFreedom.NS, MovementFreedom.Any, MovementFreedom.WE,
                                                             MovementFreedom.Any, MovementFreedom.NS, MovementFreedom.Any, MovementFreedom.WE };
            for (int i = 0; i < pts.Length; i++)
            {
                apexes.Add(new ContourApex(i, pts[i], shifts[i], free[i], cursors[i]));
            }
        }
        apexes.Add(new ContourApex(pts.Length, pts, MovementFreedom.None, Cursors.SizeAll));
    }

    public ContourApex[] Apexes
    {
        get { return (apexes.ToArray()); }
    }

    // position in the list of the first apex that holds the point, or -1
    public int ApexAt(Point pt)
    {
        for (int i = 0; i < apexes.Count; i++)
        {
            if (apexes[i].Inside(pt))
            {
                return (i);
            }
        }
        return (-1);
    }

    public void Draw(Graphics grfx, Pen pen)
    {
        foreach (ContourApex apex in apexes)
        {
            apex.Draw(grfx, pen);
        }
    }
}
}
