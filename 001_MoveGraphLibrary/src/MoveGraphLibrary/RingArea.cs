/*
 * Models one sectored ring of a RingSet. Sector sizes are shares of the total of the values, and
 * angles are kept in radians counterclockwise, then converted for GDI+ when drawing. Each sector
 * has a colour and a CommentToRingSector, created with the sector's value as its text. Rotate
 * moves the start angle and, unless angles are fixed, turns the comments as well, optionally
 * keeping them upright. ToStrings and FromStrings write and rebuild the ring as a flat string
 * array, whose layouts must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// One sectored ring of a RingSet, with a comment for each sector
public class RingArea
{
    /// <summary>
    /// Default colours are assigned by index modulo 10.
    /// </summary>
    private static Color[] clrsDefault = new Color[] { Color.Gold, Color.LightSkyBlue, Color.LightGreen, Color.Salmon, Color.Plum,
                                                       Color.Khaki, Color.Aquamarine, Color.SandyBrown, Color.LightPink, Color.Thistle };
    private Point ptCenter;
    private int nInnerRadius, nOuterRadius;
    private double[] fValues;
    private List<Color> clrs = new List<Color>();
    private double fStartAngle = 0;         // radians, counterclockwise from the X axis
    private bool bClockwise = false;
    private bool bFixedAngles = true;
    private bool bEasyToRead = false;
    private List<CommentToRingSector> cmnts = new List<CommentToRingSector>();
    /// <summary>
    /// When this is set, changing comment visibility asks the set to refresh its parameters form;
    /// when it is null, nothing is notified.
    /// </summary>
    internal RingSet ringset;

    public RingArea(Form form, Point center, int innerR, int outerR, double[] values)
    {
        ptCenter = center;
        nInnerRadius = innerR;
        nOuterRadius = outerR;
        // A copy, so the caller's array can change without affecting the ring.
        fValues = (double[]) values.Clone();
        for (int i = 0; i < fValues.Length; i++)
        {
            clrs.Add(clrsDefault[i % clrsDefault.Length]);
            cmnts.Add(new CommentToRingSector(form, this, i, fValues[i].ToString(), form.Font));
        }
    }

    public double[] Values
    {
        get { return (fValues); }
    }
    public List<Color> Colors
    {
        get { return (clrs); }
        // The setter copies the list, while the getter hands out the ring's own list. Draw indexes
        // colours modulo Count, so a list of another length still works.
        set { clrs = new List<Color>(value); }
    }
    public List<CommentToRingSector> Comments
    {
        get { return (cmnts); }
    }
    public bool FixedSectorTextsAngles
    {
        get { return (bFixedAngles); }
        set { bFixedAngles = value; }
    }
    public bool EasyToReadOnRotation
    {
        get { return (bEasyToRead); }
        set { bEasyToRead = value; }
    }
    public bool ExistVisibleComments
    {
        get { return (cmnts.Exists(delegate (CommentToRingSector cmnt) { return (cmnt.Visible); })); }
    }
    public bool ExistHiddenComments
    {
        get { return (cmnts.Exists(delegate (CommentToRingSector cmnt) { return (!cmnt.Visible); })); }
    }
    public bool CommentsVisibility
    {
        set
        {
            foreach (CommentToRingSector cmnt in cmnts)
            {
                cmnt.Visible = value;
            }
            if (ringset != null)
            {
                ringset.RefreshParamsForm();
            }
        }
    }
    // the first texts go to the sectors; the rest are not used
    public string[] SectorTexts
    {
        set
        {
            // A shorter array leaves the comments beyond its end with their old texts.
            for (int i = 0; i < Math.Min(cmnts.Count, value.Length); i++)
            {
                cmnts[i].Text = value[i];
            }
        }
    }

    public void ChangeDrawingDirection()
    {
        // Only the direction flips; the start angle stays, so the sectors mirror around it.
        bClockwise = !bClockwise;
    }

    internal Point Center
    {
        get { return (ptCenter); }
        set { ptCenter = value; }
    }
    internal int InnerRadius
    {
        get { return (nInnerRadius); }
        set { nInnerRadius = value; }
    }
    internal int OuterRadius
    {
        get { return (nOuterRadius); }
        set { nOuterRadius = value; }
    }
    internal double StartAngle
    {
        set { fStartAngle = value; }
    }
    internal double Total
    {
        get { return (fValues.Sum()); }
    }

    // the angle (radians, counterclockwise) where sector i starts; i = number of sectors gives the end
    private double SectorStartAngle(int i)
    {
        // Example: values {1, 3}, start 0, counterclockwise. i = 1 gives 2π × 1/4 = π/2, and i = 2
        // gives 2π. Clockwise, the result for i = 1 is -π/2.
        return (fStartAngle + (bClockwise ? -1 : 1) * 2 * Math.PI * fValues.Take(i).Sum() / Total);
    }

    internal double SectorMiddleAngle(int i)
    {
        return ((SectorStartAngle(i) + SectorStartAngle(i + 1)) / 2);
    }

    internal bool Inside(Point pt)
    {
        double dist = Auxi_Geometry.Distance(ptCenter, pt);
        // Both radii are inclusive, so points exactly on either circle count as inside.
        return (nInnerRadius <= dist && dist <= nOuterRadius);
    }

    // turns the ring by delta radians; the sector comments turn with it unless their angles are fixed
    internal void Rotate(double delta)
    {
        fStartAngle += delta;
        if (!bFixedAngles)
        {
            foreach (CommentToRingSector cmnt in cmnts)
            {
                // delta is in radians and comment angles are in degrees: a delta of π/6 adds 30.
                double angle = Auxi_Common.NormalizedAngle(cmnt.Angle + delta * 180 / Math.PI);
                cmnt.Angle = bEasyToRead ? Readable(angle) : angle;
            }
        }
    }

    // turned by 180 degrees if it would stand upside down: into (-90, 90]
    internal static double Readable(double angle)
    {
        // Examples: 135 becomes -45, -90 becomes 90, and 90 stays. A single shift of 180 is
        // applied.
        if (angle > 90) angle -= 180;
        else if (angle <= -90) angle += 180;
        return (angle);
    }

    internal void Draw(Graphics grfx, bool bBorders)
    {
        Rectangle rcOut = new Rectangle(ptCenter.X - nOuterRadius, ptCenter.Y - nOuterRadius, 2 * nOuterRadius, 2 * nOuterRadius);
        Rectangle rcIn = new Rectangle(ptCenter.X - nInnerRadius, ptCenter.Y - nInnerRadius, 2 * nInnerRadius, 2 * nInnerRadius);
        for (int i = 0; i < fValues.Length; i++)
        {
            // GDI+ counts the angles clockwise in degrees
            float start = (float) (-SectorStartAngle(i) * 180 / Math.PI);
            // Example: a counterclockwise sector from 0 to π/2 gives start 0 and sweep -90, which
            // GDI+ draws upward from 3 o'clock on screen.
            float sweep = (float) (-(SectorStartAngle(i + 1) - SectorStartAngle(i)) * 180 / Math.PI);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(rcOut, start, sweep);
                // The inner arc runs backward from the sector's end to its start, so the figure
                // closes as one ring segment.
                path.AddArc(rcIn, start + sweep, -sweep);
                path.CloseFigure();
                using (SolidBrush brush = new SolidBrush(clrs[i % clrs.Count]))
                {
                    grfx.FillPath(brush, path);
                }
                if (bBorders)
                {
                    grfx.DrawPath(Pens.DarkGray, path);
                }
            }
        }
    }

    internal string[] ToStrings()
    {
        List<string> strs = new List<string>();
        // The header has seven entries at indices 0–6: radii, start angle, three flags and the
        // sector count. After it come, for each sector, the value, the colour as ARGB, and the
        // comment's strings.
        strs.AddRange(new string[] { nInnerRadius.ToString(), nOuterRadius.ToString(), Auxi_Convert.DblToStr(fStartAngle),
                                     bClockwise.ToString(), bFixedAngles.ToString(), bEasyToRead.ToString(), fValues.Length.ToString() });
        for (int i = 0; i < fValues.Length; i++)
        {
            strs.Add(Auxi_Convert.DblToStr(fValues[i]));
            strs.Add(clrs[i % clrs.Count].ToArgb().ToString());
            strs.AddRange(cmnts[i].ToStrings());
        }
        return (strs.ToArray());
    }

    internal static RingArea FromStrings(Form form, Point center, string[] strs)
    {
        // Each sector block takes 11 entries: the value at 7 + 11i, the colour at 8 + 11i and the
        // comment from 9 + 11i. CommentToRingSector.ToStrings must therefore yield 9 entries for
        // the offsets to line up.
        int nSectors = Convert.ToInt32(strs[6]);
        int nStep = 11;
        double[] vals = new double[nSectors];
        for (int i = 0; i < nSectors; i++)
        {
            vals[i] = Auxi_Convert.StrToDbl(strs[7 + i * nStep]);
        }
        // The constructor first creates default colours and comments from the values; the saved
        // state then overwrites them.
        RingArea ring = new RingArea(form, center, Convert.ToInt32(strs[0]), Convert.ToInt32(strs[1]), vals);
        ring.fStartAngle = Auxi_Convert.StrToDbl(strs[2]);
        ring.bClockwise = Convert.ToBoolean(strs[3]);
        ring.bFixedAngles = Convert.ToBoolean(strs[4]);
        ring.bEasyToRead = Convert.ToBoolean(strs[5]);
        for (int i = 0; i < nSectors; i++)
        {
            ring.clrs[i] = Color.FromArgb(Convert.ToInt32(strs[8 + i * nStep]));
            ring.cmnts[i].FromStrings(strs, 9 + i * nStep);
        }
        return (ring);
    }
}
}
