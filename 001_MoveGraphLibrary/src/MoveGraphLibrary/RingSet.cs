/*
 * Holds concentric rings that share one centre, plus general comments placed relative to that
 * centre, and acts as one GraphicalObject for the mover. DefineContour gives each ring two apexes:
 * a thin band on its outer border and the ring's body. MoveContourPoint turns these into a resize
 * with the left button or a rotation with the right. Move shifts the centre and copies it into
 * every ring. Each change to the ring or comment lists calls RefreshParamsForm, so an open
 * parameters dialog shows the new state. IntoRegistry and FromRegistry save the set as one "_Set"
 * value followed by numbered ring and comment values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
// Concentric sectored rings around one centre, with general comments. The set is moved by any ring,
// a ring is resized by its outer border and rotated by the right button.
public class RingSet : GraphicalObject
{
    /// <summary>
    /// Right-button rotation is ignored while the mouse is closer than this to the centre, because
    /// there a small mouse move gives a large turn angle.
    /// </summary>
    private static int nMinInnerRadius = 10;
    /// <summary>
    /// The smallest outer-minus-inner width that a border drag may leave on a ring.
    /// </summary>
    private static int nMinWidth = 15;
    /// <summary>
    /// Half the width of the grab band on each outer border: with outer radius 100, the band runs
    /// from 97 to 103.
    /// </summary>
    private static int nBorderHalf = 3;
    /// <summary>
    /// Passed to every RingArea and CommentToRing that this set creates.
    /// </summary>
    private Form form;
    private Point ptCenter;
    /// <summary>
    /// AddRing keeps this list ordered by inner radius, and each index doubles as a ring's apex
    /// number in the contour.
    /// </summary>
    private List<RingArea> rings = new List<RingArea>();
    /// <summary>
    /// General comments only; comments bound to a sector live in each ring's own Comments list.
    /// </summary>
    private List<CommentToRing> cmnts = new List<CommentToRing>();
    private bool bShowBorders = true;
    /// <summary>
    /// Null means no title; only FromRegistry gives it a value here.
    /// </summary>
    private string strTitle = null;
    /// <summary>
    /// While non-null, ParametersDialog only activates this form and RefreshParamsForm updates it.
    /// </summary>
    private Form_RingSetParams formParams = null;

    /// <summary>
    /// The chained constructor runs first, so form and ptCenter are already set when the first ring
    /// is built.
    /// </summary>
    public RingSet(Form frm, Point center, int innerRadius, int outerRadius, double[] values)
        : this(frm, center)
    {
        AddRing(new RingArea(form, center, innerRadius, outerRadius, values));
    }
    /// <summary>
    /// Makes a set with no rings; FromRegistry adds them afterwards, since InnerMostRadius and
    /// OuterMostRadius throw on an empty list.
    /// </summary>
    private RingSet(Form frm, Point center)
    {
        form = frm;
        ptCenter = center;
    }

    public static int MinimumAllowedInnerRadius
    {
        get { return (nMinInnerRadius); }
    }
    public static int MinimumAllowedWidth
    {
        get { return (nMinWidth); }
    }
    public Point Center
    {
        get { return (ptCenter); }
    }
    public string Title
    {
        get { return (strTitle); }
    }
    public List<RingArea> Rings
    {
        get { return (rings); }
    }
    public List<CommentToRing> Comments
    {
        get { return (cmnts); }
    }
    public bool ShowBorders
    {
        get { return (bShowBorders); }
        set { bShowBorders = value; }
    }
    public Form_RingSetParams ParamsForm
    {
        get { return (formParams); }
        internal set { formParams = value; }
    }
    public bool ExistVisibleComments
    {
        get { return (cmnts.Exists(delegate (CommentToRing cmnt) { return (cmnt.Visible); })); }
    }
    public bool ExistHiddenComments
    {
        get { return (cmnts.Exists(delegate (CommentToRing cmnt) { return (!cmnt.Visible); })); }
    }
    /// <summary>
    /// Affects only the general comments, not the sector comments inside the rings.
    /// </summary>
    public bool CommentsVisibility
    {
        set
        {
            foreach (CommentToRing cmnt in cmnts)
            {
                cmnt.Visible = value;
            }
            RefreshParamsForm();
        }
    }
    /// <summary>
    /// Relies on AddRing's ordering, which puts the smallest inner radius at index 0.
    /// </summary>
    public int InnerMostRadius
    {
        get { return (rings[0].InnerRadius); }
    }
    /// <summary>
    /// Taken from the last ring in the list, the one with the largest inner radius.
    /// </summary>
    public int OuterMostRadius
    {
        get { return (rings[rings.Count - 1].OuterRadius); }
    }
    /// <summary>
    /// Scans every ring; with no rings it returns int.MaxValue.
    /// </summary>
    public int MinimumWidth
    {
        get
        {
            int w = int.MaxValue;
            foreach (RingArea ring in rings)
            {
                w = Math.Min(w, ring.OuterRadius - ring.InnerRadius);
            }
            return (w);
        }
    }

    public bool Inside(Point pt)
    {
        int iRing;
        return (Inside(pt, out iRing));
    }
    /// <summary>
    /// iRing is the index of the first ring that contains the point, or -1 when none does.
    /// </summary>
    public bool Inside(Point pt, out int iRing)
    {
        iRing = rings.FindIndex(delegate (RingArea ring) { return (ring.Inside(pt)); });
        return (iRing >= 0);
    }

    // the comment is placed at posCoef inner radii from the centre in the direction posAngleDeg (counterclockwise)
    public void AddComment(double posAngleDeg, double posCoef, string text, Font font, double textAngle, Color color)
    {
        double a = posAngleDeg * Math.PI / 180;
        // The distance scales with the innermost ring, so comments keep their relative place when
        // the rings are zoomed.
        double r = posCoef * InnerMostRadius;
        // Y is subtracted because screen Y grows downward, which makes positive angles
        // counterclockwise; with centre (200,200), an inner radius of 40, a coefficient of 0.5 and
        // 90 degrees, the point is (200,180).
        Point pt = new Point(ptCenter.X + Convert.ToInt32(r * Math.Cos(a)), ptCenter.Y - Convert.ToInt32(r * Math.Sin(a)));
        cmnts.Add(new CommentToRing(form, pt, text, font, textAngle, color));
        RefreshParamsForm();
    }

    public void RemoveComment(int i)
    {
        cmnts.RemoveAt(i);
        RefreshParamsForm();
    }

    // the ring is centred on the set and goes among the others by its inner radius
    public void AddRing(RingArea ring)
    {
        // The ring's own centre is replaced, so every ring always shares the set's centre.
        ring.Center = ptCenter;
        ring.ringset = this;
        // Inserts before the first ring with a larger inner radius, so equal radii go after the
        // existing ones; with inner radii 30, 60 and 90, a new ring of 60 gets k = 2.
        int k = rings.FindIndex(delegate (RingArea r) { return (r.InnerRadius > ring.InnerRadius); });
        if (k < 0)
        {
            rings.Add(ring);
        }
        else
        {
            rings.Insert(k, ring);
        }
        RefreshParamsForm();
    }
    /// <summary>
    /// startAngleRad is in radians and is applied before the ring is sorted in.
    /// </summary>
    public void AddRing(int innerR, int outerR, double startAngleRad, double[] values)
    {
        RingArea ring = new RingArea(form, ptCenter, innerR, outerR, values);
        ring.StartAngle = startAngleRad;
        AddRing(ring);
    }

    public void RemoveRing(int iRing)
    {
        // Nothing here stops the last ring from being removed.
        rings.RemoveAt(iRing);
        RefreshParamsForm();
    }

    /// <summary>
    /// Radii are scaled and rounded, and comments slide along their line from the fixed centre;
    /// with coef 1.5, a radius of 40 becomes 60 and a comment at offset (20,-10) moves to (30,-15).
    /// </summary>
    public void Zoom(double coef)
    {
        foreach (RingArea ring in rings)
        {
            ring.InnerRadius = Convert.ToInt32(ring.InnerRadius * coef);
            ring.OuterRadius = Convert.ToInt32(ring.OuterRadius * coef);
        }
        foreach (CommentToRing cmnt in cmnts)
        {
            cmnt.Center = new Point(ptCenter.X + Convert.ToInt32((cmnt.Center.X - ptCenter.X) * coef),
                                    ptCenter.Y + Convert.ToInt32((cmnt.Center.Y - ptCenter.Y) * coef));
        }
    }

    // visible general comments, visible sector comments, then the set itself
    public void IntoMover(Mover mover, int pos)
    {
        // Only visible comments are registered, and all of them at lower positions than the set
        // itself.
        foreach (CommentToRing cmnt in cmnts)
        {
            if (cmnt.Visible)
            {
                mover.Insert(pos++, cmnt);
            }
        }
        foreach (RingArea ring in rings)
        {
            foreach (CommentToRingSector cmnt in ring.Comments)
            {
                if (cmnt.Visible)
                {
                    mover.Insert(pos++, cmnt);
                }
            }
        }
        mover.Insert(pos, this);
    }

    // apexes 0..n-1: the outer borders of the rings; n..2n-1: the rings
    public override void DefineContour()
    {
        int n = rings.Count;
        // With two rings, apexes 0 and 1 are the border bands and apexes 2 and 3 are the ring
        // bodies.
        ContourApex[] apexes = new ContourApex[2 * n];
        for (int i = 0; i < n; i++)
        {
            apexes[i] = new ContourApex(i, ptCenter, rings[i].OuterRadius - nBorderHalf, rings[i].OuterRadius + nBorderHalf,
                                        MovementFreedom.Any, Cursors.Hand);
            // A body apex cannot reshape anything (MovementFreedom.None); grabbing it moves the
            // whole set.
            apexes[n + i] = new ContourApex(n + i, ptCenter, rings[i].InnerRadius, rings[i].OuterRadius, MovementFreedom.None, Cursors.SizeAll);
        }
        contour = new Contour(apexes, false);
    }

    public override void Move(int cx, int cy)
    {
        ptCenter.X += cx;
        ptCenter.Y += cy;
        foreach (RingArea ring in rings)
        {
            // The new centre is pushed into each ring, since each ring keeps its own Center.
            ring.Center = ptCenter;
        }
        foreach (CommentToRing cmnt in cmnts)
        {
            cmnt.Move(cx, cy);
        }
    }

    // left button on a border: the ring's outer radius follows the mouse between its inner radius
    // (plus the minimum width) and the next ring; right button: the ring turns with the mouse
    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        int n = rings.Count;
        // The right button rotates from either apex of a ring, because i % n maps both border i
        // and body n+i to ring i.
        if (mb == MouseButtons.Right)
        {
            if (Auxi_Geometry.Distance(ptCenter, ptM) < nMinInnerRadius)
            {
                return (false);
            }
            // TurnAngle's result is in degrees and is converted to radians for Rotate.
            rings[i % n].Rotate(Auxi_Geometry.TurnAngle(ptCenter, ptM, cx, cy) * Math.PI / 180);
            return (true);
        }
        // With the left button, a body apex does not reshape the ring.
        if (i >= n)
        {
            return (false);
        }
        RingArea ring = rings[i];
        // The new radius follows the mouse but stays at least the inner radius plus the minimum
        // width; with inner radius 40, a mouse 45 px from the centre gives 55.
        int r = Math.Max(Convert.ToInt32(Auxi_Geometry.Distance(ptCenter, ptM)), ring.InnerRadius + nMinWidth);
        if (i < n - 1)
        {
            // It is also capped at the next ring's inner radius; with that at 100, a mouse 130 px
            // away gives 100.
            r = Math.Min(r, rings[i + 1].InnerRadius);
        }
        ring.OuterRadius = r;
        return (true);
    }

    public void Draw(Graphics grfx)
    {
        // Rings are painted first so that both kinds of comment appear on top of them.
        DrawRings(grfx);
        foreach (RingArea ring in rings)
        {
            foreach (CommentToRingSector cmnt in ring.Comments)
            {
                cmnt.Draw(grfx);
            }
        }
        foreach (CommentToRing cmnt in cmnts)
        {
            cmnt.Draw(grfx);
        }
    }

    private void DrawRings(Graphics grfx)
    {
        foreach (RingArea ring in rings)
        {
            ring.Draw(grfx, bShowBorders);
        }
    }

    // cpRings: the rings only; cpRingSet: the rings with their visible comments
    public void IntoClipboard(CopyPart part, Color back)
    {
        using (Bitmap bmp = Picture(part, back))
        {
            // true asks that the data stay on the clipboard after the application exits.
            Clipboard.SetDataObject(bmp, true);
        }
    }

    private Bitmap Picture(CopyPart part, Color back)
    {
        // A square just enclosing the outermost ring; with outer radius 120 and centre (300,200),
        // r = 121 and the rectangle is (179, 79, 243, 243).
        int r = OuterMostRadius + 1;
        Rectangle rc = new Rectangle(ptCenter.X - r, ptCenter.Y - r, 2 * r + 1, 2 * r + 1);
        if (part == CopyPart.cpRingSet)
        {
            List<Point> pts = new List<Point>();
            foreach (RingArea ring in rings)
            {
                foreach (CommentToRingSector cmnt in ring.Comments)
                {
                    if (cmnt.Visible)
                    {
                        pts.AddRange(cmnt.Frame);
                    }
                }
            }
            foreach (CommentToRing cmnt in cmnts)
            {
                if (cmnt.Visible)
                {
                    pts.AddRange(cmnt.Frame);
                }
            }
            foreach (Point pt in pts)
            {
                // Each visible comment's frame corner is added as a 1x1 rectangle, so the picture
                // grows to include comments outside the rings.
                rc = Rectangle.Union(rc, new Rectangle(pt, new Size(1, 1)));
            }
        }
        Bitmap bmp = new Bitmap(rc.Width, rc.Height);
        using (Graphics grfx = Graphics.FromImage(bmp))
        {
            grfx.Clear(back);
            // Shifts drawing so the rectangle's top-left corner lands at the bitmap's origin.
            grfx.TranslateTransform(-rc.Left, -rc.Top);
            if (part == CopyPart.cpRings)
            {
                DrawRings(grfx);
            }
            else
            {
                Draw(grfx);
            }
        }
        return (bmp);
    }

    /// <summary>
    /// Opens a modeless parameters dialog; if one is already recorded in formParams, it is
    /// activated instead.
    /// </summary>
    public void ParametersDialog(Form owner, Delegate_NoParams renewMover, EventHandler onChanged,
                                 FormClosedEventHandler onClosed, string title, Point? location)
    {
        if (formParams != null)
        {
            formParams.Activate();
            return;
        }
        Form_RingSetParams dlg = new Form_RingSetParams();
        // The handlers are attached before InitParams, so the dialog has them from the moment it
        // is initialised.
        dlg.renewMover = renewMover;
        dlg.Changed += onChanged;
        dlg.FormClosed += onClosed;
        dlg.InitParams(this, title);
        // Without a location, the dialog keeps its default start position.
        if (location.HasValue)
        {
            dlg.StartPosition = FormStartPosition.Manual;
            dlg.Location = location.Value;
        }
        dlg.Show(owner);
    }

    public void CloseTuningForm()
    {
        if (formParams != null)
        {
            formParams.Close();
        }
    }

    /// <summary>
    /// Called after each change to the ring or comment lists so that an open dialog shows the
    /// change.
    /// </summary>
    internal void RefreshParamsForm()
    {
        if (formParams != null)
        {
            formParams.RefreshView();
        }
    }

    public void IntoRegistry(RegistryKey key, string strAdd)
    {
        // The title is stored with a leading apostrophe and a missing title as "-", so
        // FromRegistry can tell a title of "-" from no title; the two counts tell it how many
        // numbered values to read.
        key.SetValue(strAdd + "_Set", new string[] { ptCenter.X.ToString(), ptCenter.Y.ToString(), bShowBorders.ToString(),
                                                     strTitle == null ? "-" : "'" + strTitle,
                                                     rings.Count.ToString(), cmnts.Count.ToString() },
                     RegistryValueKind.MultiString);
        for (int i = 0; i < rings.Count; i++)
        {
            // With strAdd "RS", these are RS_Ring0, RS_Ring1 and so on, matching the names
            // FromRegistry reads.
            key.SetValue(strAdd + "_Ring" + i, rings[i].ToStrings(), RegistryValueKind.MultiString);
        }
        for (int i = 0; i < cmnts.Count; i++)
        {
            key.SetValue(strAdd + "_Comment" + i, cmnts[i].ToStrings(), RegistryValueKind.MultiString);
        }
    }

    // null if the set is not there or cannot be read
    public static RingSet FromRegistry(Form form, RegistryKey key, string strAdd)
    {
        try
        {
            // Any missing value, bad number or failed cast below throws and ends in the catch,
            // which returns null.
            string[] strs = (string[]) key.GetValue(strAdd + "_Set");
            if (strs == null || strs.Length < 6)
            {
                return (null);
            }
            RingSet rs = new RingSet(form, new Point(Convert.ToInt32(strs[0]), Convert.ToInt32(strs[1])));
            rs.bShowBorders = Convert.ToBoolean(strs[2]);
            rs.strTitle = strs[3].StartsWith("'") ? strs[3].Substring(1) : null;
            int nRings = Convert.ToInt32(strs[4]);
            int nCmnts = Convert.ToInt32(strs[5]);
            for (int i = 0; i < nRings; i++)
            {
                // AddRing sorts the loaded ring again by inner radius and resets its centre.
                rs.AddRing(RingArea.FromStrings(form, rs.ptCenter, (string[]) key.GetValue(strAdd + "_Ring" + i)));
            }
            for (int i = 0; i < nCmnts; i++)
            {
                // Comments go straight into the list; no dialog can be open for a set that is
                // still being built.
                rs.cmnts.Add(CommentToRing.FromStrings(form, (string[]) key.GetValue(strAdd + "_Comment" + i)));
            }
            // A set with no rings is rejected because its radius properties would throw.
            return (nRings > 0 ? rs : null);
        }
        catch
        {
            return (null);
        }
    }
}
}
