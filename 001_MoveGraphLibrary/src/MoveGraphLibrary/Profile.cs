/*
 * Holds a polyline's nodes as value pairs in the ValuesOnBorders system and turns them into pixels
 * against rcArea whenever it draws, hit-tests or builds its contour; XValue and YValue convert
 * pixels back. DefineContour gives the Mover one apex per node with the node's index.
 * MoveContourPoint then moves that node and refuses a position outside the area. Moving the whole
 * profile only offsets the area, and the nodes follow because their pixels are always derived from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A line through nodes inside a rectangle. The nodes keep their values, so they follow
// the rectangle when it changes; a node is moved by the mouse, the end nodes only vertically.
public class Profile : GraphicalObject
{
    /// <summary>
    /// Greatest pixel distance from a segment at which InsertNewDot still adds a node.
    /// </summary>
    private static int nNearLine = 3;
    /// <summary>
    /// Half the side of the square around a node that InsideDot counts as a hit.
    /// </summary>
    private static int nNodeHalf = 4;
    private Rectangle rcArea;
    private ValuesOnBorders vals;
    private List<double> fXs = new List<double>();
    private List<double> fYs = new List<double>();
    private NodeShape shape;
    private int nSize;
    /// <summary>
    /// The node drawn in clrSelected and one size larger; -1 marks none.
    /// </summary>
    private int iSelected = -1;
    private Pen penLines = Pens.Black;
    private Color clrDots = Color.Blue;
    private Color clrSelected = Color.Red;

    /// <summary>
    /// The chained constructor runs first and sets the area and values that the pixel conversion
    /// here needs.
    /// </summary>
    public Profile(Rectangle area, ValuesOnBorders values, Point[] nodes, NodeShape nodeshape, int size)
        : this(area, values, new double[0], new double[0], nodeshape, size)
    {
        foreach (Point pt in nodes)
        {
            // With area Left 100 and Width 200 and values 0..20, x 150 becomes 0 + 50 × 20 / 200 =
            // 5.
            fXs.Add(XValue(pt.X));
            fYs.Add(YValue(pt.Y));
        }
    }
    public Profile(Rectangle area, ValuesOnBorders values, double[] xs, double[] ys, NodeShape nodeshape, int size)
    {
        rcArea = area;
        vals = values;
        shape = nodeshape;
        nSize = size;
        // Extra entries in the longer array are ignored.
        int nNodes = Math.Min(xs.Length, ys.Length);
        for (int i = 0; i < nNodes; i++)
        {
            fXs.Add(xs[i]);
            fYs.Add(ys[i]);
        }
    }

    public Rectangle Area
    {
        get { return (rcArea); }
        set { rcArea = value; }
    }
    public int DotNumber
    {
        get { return (fXs.Count); }
    }
    public int Selected
    {
        get { return (iSelected); }
        set { iSelected = value; }
    }
    public Pen LinesPen
    {
        get { return (penLines); }
        set { penLines = value; }
    }
    public Color DotsColor
    {
        get { return (clrDots); }
        set { clrDots = value; }
    }

    private double XValue(int x)
    {
        return (vals.Left + (x - rcArea.Left) * (vals.Right - vals.Left) / rcArea.Width);
    }
    private double YValue(int y)
    {
        // vals.Top belongs to the area's top edge, so a Top larger than Bottom makes values grow
        // upward.
        return (vals.Top + (y - rcArea.Top) * (vals.Bottom - vals.Top) / rcArea.Height);
    }
    private Point Dot(int i)
    {
        // The inverse of XValue and YValue, rounded to the nearest pixel.
        return (new Point(rcArea.Left + Convert.ToInt32((fXs[i] - vals.Left) / (vals.Right - vals.Left) * rcArea.Width),
                          rcArea.Top + Convert.ToInt32((fYs[i] - vals.Top) / (vals.Bottom - vals.Top) * rcArea.Height)));
    }
    private Point[] Dots
    {
        get
        {
            Point[] pts = new Point[fXs.Count];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = Dot(i);
            }
            return (pts);
        }
    }

    // the node under the point, or -1
    public int InsideDot(Point pt)
    {
        Point[] pts = Dots;
        for (int i = 0; i < pts.Length; i++)
        {
            // A hit is a 9×9 square around the node; where squares overlap, the lower index wins.
            if (Math.Abs(pt.X - pts[i].X) <= nNodeHalf && Math.Abs(pt.Y - pts[i].Y) <= nNodeHalf)
            {
                return (i);
            }
        }
        return (-1);
    }

    // a new node at the point if it is on the line; its index, or -1
    public int InsertNewDot(Point pt)
    {
        Point[] pts = Dots;
        for (int i = 0; i < pts.Length - 1; i++)
        {
            // The first segment within nNearLine pixels gets the new node between its two ends.
            // The node is stored at the click itself, not at its projection onto the segment.
            if (DistanceToSegment(pt, pts[i], pts[i + 1]) <= nNearLine)
            {
                fXs.Insert(i + 1, XValue(pt.X));
                fYs.Insert(i + 1, YValue(pt.Y));
                return (i + 1);
            }
        }
        return (-1);
    }

    private static double DistanceToSegment(Point pt, Point pt0, Point pt1)
    {
        double dx = pt1.X - pt0.X;
        double dy = pt1.Y - pt0.Y;
        double len2 = dx * dx + dy * dy;
        // t is where pt projects onto the segment; a zero-length segment measures to pt0.
        double t = (len2 == 0) ? 0 : ((pt.X - pt0.X) * dx + (pt.Y - pt0.Y) * dy) / len2;
        // Clamping makes points beyond the ends measure to the nearer end: pt0 (0,0), pt1 (10,0)
        // and pt (13,4) give t 1.3, clamped to 1, and a distance of 5.
        t = Math.Min(Math.Max(t, 0), 1);
        double ex = pt.X - (pt0.X + t * dx);
        double ey = pt.Y - (pt0.Y + t * dy);
        return (Math.Sqrt(ex * ex + ey * ey));
    }

    public void RemoveAt(int i)
    {
        // Both lists shrink together, which keeps each node's X and Y at the same index.
        fXs.RemoveAt(i);
        fYs.RemoveAt(i);
    }

    public override void DefineContour()
    {
        Point[] pts = Dots;
        ContourApex[] apexes = new ContourApex[pts.Length];
        for (int i = 0; i < pts.Length; i++)
        {
            // The end nodes get NS, so the Mover zeroes their horizontal offset; with a single
            // node that node is an end.
            bool bEnd = (i == 0 || i == pts.Length - 1);
            apexes[i] = new ContourApex(i, pts[i], new Size(0, 0),
                                        bEnd ? MovementFreedom.NS : MovementFreedom.Any,
                                        bEnd ? Cursors.SizeNS : Cursors.Hand);
        }
        contour = new Contour(apexes, false);
    }

    public override void Move(int cx, int cy)
    {
        // Only the area moves; the stored values stay, so the nodes follow.
        rcArea.Offset(cx, cy);
    }

    // a node stays inside the area
    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        if (mb != MouseButtons.Left || i < 0 || i >= fXs.Count)
        {
            return (false);
        }
        // The node starts from its rounded pixel position, so a move stores a value snapped to a
        // pixel.
        Point pt = Dot(i);
        pt.Offset(cx, cy);
        if (pt.X < rcArea.Left || pt.X > rcArea.Right || pt.Y < rcArea.Top || pt.Y > rcArea.Bottom)
        {
            // A refused move leaves ptLast unchanged in the Mover, so the offset keeps growing
            // until it fits again.
            return (false);
        }
        fXs[i] = XValue(pt.X);
        fYs[i] = YValue(pt.Y);
        return (true);
    }

    public void Draw(Graphics grfx)
    {
        Point[] pts = Dots;
        // A line needs at least two points; single nodes are still drawn below.
        if (pts.Length > 1)
        {
            grfx.DrawLines(penLines, pts);
        }
        for (int i = 0; i < pts.Length; i++)
        {
            Color clr = (i == iSelected) ? clrSelected : clrDots;
            if (shape == NodeShape.Circle)
            {
                Auxi_Drawing.FillEllipse(grfx, clr, pts[i], (i == iSelected) ? nSize + 1 : nSize);
            }
            else
            {
                // Any shape other than Circle shows the node's index at its position.
                Auxi_Drawing.RotatedText(grfx, i.ToString(), SystemFonts.DefaultFont, 0, clr, pts[i], TextBasicPoint.M);
            }
        }
    }
}
}
