/*
 * Holds one hit-test shape of a Contour, together with the cursor and movement freedom reported
 * for it. The constructor used fixes the shape: a location with a mark shift, a polygon, or a
 * centre with two radii. Inside and Draw choose the shape the same way: a polygon first, then a
 * non-negative outer radius, and otherwise the mark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// One sensitive place of a contour: a small square mark beside a point, a polygon,
// or a ring between two radii (a disk when the inner radius is 0).
public class ContourApex
{
    /// <summary>
    /// Shared by every apex, so all marks are 8-pixel squares.
    /// </summary>
    private static int nMarkHalf = 4;
    private int index;
    private Point ptLocation;
    private Size szMarkShift;
    private Point[] ptPolygon;
    /// <summary>
    /// Only the outer radius starts at -1, and that value marks an apex that is not a ring; the
    /// inner radius defaults to 0.
    /// </summary>
    private int nInnerRadius, nOuterRadius = -1;
    private MovementFreedom freedom;
    private Cursor cursor;

    public ContourApex(int i, Point location, Size markShift, MovementFreedom free, Cursor cur)
    {
        index = i;
        ptLocation = location;
        szMarkShift = markShift;
        freedom = free;
        cursor = cur;
    }
    public ContourApex(int i, Point[] polygon, MovementFreedom free, Cursor cur)
    {
        index = i;
        ptPolygon = polygon;
        freedom = free;
        cursor = cur;
    }
    public ContourApex(int i, Point center, int rInner, int rOuter, MovementFreedom free, Cursor cur)
    {
        index = i;
        ptLocation = center;
        nInnerRadius = rInner;
        nOuterRadius = rOuter;
        freedom = free;
        cursor = cur;
    }

    public int Index
    {
        get { return (index); }
    }
    public Point Location
    {
        get { return (ptLocation); }
    }
    public MovementFreedom Freedom
    {
        get { return (freedom); }
    }
    public Cursor Cursor
    {
        get { return (cursor); }
    }

    private Rectangle Mark
    {
        get
        {
            // The mark is centred on the location moved by szMarkShift. Location (100, 50) with
            // shift (-6, -6) gives a square from (90, 40) to (98, 48).
            Point pt = ptLocation + szMarkShift;
            return (new Rectangle(pt.X - nMarkHalf, pt.Y - nMarkHalf, 2 * nMarkHalf, 2 * nMarkHalf));
        }
    }

    public bool Inside(Point pt)
    {
        if (ptPolygon != null)
        {
            return (Auxi_Geometry.InsideConvexPolygon(pt, ptPolygon));
        }
        else if (nOuterRadius >= 0)
        {
            double dist = Auxi_Geometry.Distance(ptLocation, pt);
            // Both radii are inclusive, so a point lying exactly on either circle counts.
            return (nInnerRadius <= dist && dist <= nOuterRadius);
        }
        else
        {
            Rectangle rc = Mark;
            // The edges are inclusive, so a hit spans 9 pixels across an 8-pixel mark.
            return (rc.Left <= pt.X && pt.X <= rc.Right && rc.Top <= pt.Y && pt.Y <= rc.Bottom);
        }
    }

    public void Draw(Graphics grfx, Pen pen)
    {
        if (ptPolygon != null)
        {
            // A polygon of a single point draws nothing.
            if (ptPolygon.Length > 1)
            {
                grfx.DrawPolygon(pen, ptPolygon);
            }
        }
        else if (nOuterRadius >= 0)
        {
            grfx.DrawEllipse(pen, ptLocation.X - nOuterRadius, ptLocation.Y - nOuterRadius, 2 * nOuterRadius, 2 * nOuterRadius);
            if (nInnerRadius > 0)
            {
                grfx.DrawEllipse(pen, ptLocation.X - nInnerRadius, ptLocation.Y - nInnerRadius, 2 * nInnerRadius, 2 * nInnerRadius);
            }
        }
        else
        {
            grfx.DrawRectangle(pen, Mark);
        }
    }
}
}
