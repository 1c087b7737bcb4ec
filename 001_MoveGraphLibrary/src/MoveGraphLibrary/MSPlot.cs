using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A plot: the main area, horizontal and vertical numeric scales beside it, and comments.
// The area is moved from inside and resized by its border; its scales and comments go with it.
public class MSPlot : GraphicalObject
{
    private static int nSpaceToScale = 16;
    private PureGrArea mainArea;
    private List<NumScale> scalesHor = new List<NumScale>();
    private List<NumScale> scalesVer = new List<NumScale>();
    private List<TextMR> comments = new List<TextMR>();
    private bool bShowTitle = true;
    private Form_MSPlotParams formParams = null;

    // A horizontal scale stands at the side sideHor if it is N, else at S; a vertical one
    // at sideVer if it is E, else at W. Values are given from left to right and from top to bottom.
    public MSPlot(Form form, Rectangle rc,
                  Side sideHor, double fLeft, double fRight, GridOrigin originHor, double fStepHor,
                  Side sideVer, double fTop, double fBottom, GridOrigin originVer, double fStepVer)
    {
        mainArea = new PureGrArea(rc);
        int y = (sideHor == Side.N) ? rc.Top - nSpaceToScale : rc.Bottom + nSpaceToScale;
        NumScale scale = new NumScale(fLeft, fRight, fStepHor, false, false, new Point(rc.Left, y), new Point(rc.Right, y),
                                      (sideHor == Side.N) ? Side.S : Side.N,
                                      (sideHor == Side.N) ? TextBasicPoint.S : TextBasicPoint.N, 0, 0, 0);
        scale.GridOrigin = originHor;
        scalesHor.Add(scale);
        int x = (sideVer == Side.E) ? rc.Right + nSpaceToScale : rc.Left - nSpaceToScale;
        scale = new NumScale(fTop, fBottom, fStepVer, false, false, new Point(x, rc.Top), new Point(x, rc.Bottom),
                             (sideVer == Side.E) ? Side.W : Side.E,
                             (sideVer == Side.E) ? TextBasicPoint.W : TextBasicPoint.E, 0, 0, 0);
        scale.GridOrigin = originVer;
        scalesVer.Add(scale);
    }
    public MSPlot(Rectangle rc, Side sideHor, double fLeft, double fRight, double fStepHor,
                  Side sideVer, double fTop, double fBottom, double fStepVer)
        : this(null, rc, sideHor, fLeft, fRight, GridOrigin.ByStep, fStepHor, sideVer, fTop, fBottom, GridOrigin.ByStep, fStepVer)
    {
    }

    public PureGrArea MainArea
    {
        get { return (mainArea); }
    }
    public List<NumScale> HorScales
    {
        get { return (scalesHor); }
    }
    public List<NumScale> VerScales
    {
        get { return (scalesVer); }
    }
    private IEnumerable<NumScale> Scales
    {
        get { return (scalesHor.Concat(scalesVer)); }
    }
    public Form_MSPlotParams ParamsForm
    {
        get { return (formParams); }
        set { formParams = value; }
    }
    public bool ShowHorScale
    {
        set
        {
            foreach (NumScale scale in scalesHor)
            {
                scale.Visible = value;
            }
        }
    }
    public bool ShowVerScale
    {
        set
        {
            foreach (NumScale scale in scalesVer)
            {
                scale.Visible = value;
            }
        }
    }
    // the comments are the plot's title
    public bool ShowTitle
    {
        get { return (bShowTitle); }
        set { bShowTitle = value; }
    }

    // the values at the area's borders, from the first horizontal and the first vertical scale
    public ValuesOnBorders ControllersValuesOnBorders
    {
        get { return (new ValuesOnBorders(scalesHor[0].ValueLT, scalesHor[0].ValueRB, scalesVer[0].ValueLT, scalesVer[0].ValueRB)); }
    }

    // the centre of the comment at (xCoef, yCoef) of the area's width and height from its left top corner
    public void AddComment(double xCoef, double yCoef, string text, Font font, double angle, Color color)
    {
        Rectangle rc = mainArea.Area;
        Point pt = new Point(rc.Left + Convert.ToInt32(rc.Width * xCoef), rc.Top + Convert.ToInt32(rc.Height * yCoef));
        comments.Add(new TextMR(pt, text, font, angle, color));
    }

    public bool InsideAnyVerScale(Point pt)
    {
        foreach (NumScale scale in scalesVer)
        {
            if (scale.Visible && scale.Frame.Contains(pt))
            {
                return (true);
            }
        }
        return (false);
    }

    // the visible comments and scales, then the plot itself
    public void IntoMover(Mover mover, int iPos)
    {
        if (bShowTitle)
        {
            foreach (TextMR cmnt in comments)
            {
                mover.Insert(iPos++, cmnt);
            }
        }
        foreach (NumScale scale in Scales)
        {
            if (scale.Visible) mover.Insert(iPos++, scale);
        }
        mover.Insert(iPos, this);
    }

    public override void DefineContour()
    {
        contour = new Contour(mainArea.Area, ContourResize.Any, 3);
    }

    public override void Move(int cx, int cy)
    {
        Rectangle rc = mainArea.Area;
        rc.Offset(cx, cy);
        mainArea.Area = rc;
        foreach (NumScale scale in Scales)
        {
            scale.Move(cx, cy);
        }
        foreach (TextMR cmnt in comments)
        {
            cmnt.Move(cx, cy);
        }
    }

    // apexes clockwise from the left top corner: 0 LT, 1 T, 2 RT, 3 R, 4 RB, 5 B, 6 LB, 7 L
    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        if (mb != MouseButtons.Left || i > 7)
        {
            return (false);
        }
        Rectangle rc = mainArea.Area;
        int l = rc.Left, t = rc.Top, r = rc.Right, b = rc.Bottom;
        if (i == 0 || i == 6 || i == 7) l += cx;
        if (i == 2 || i == 3 || i == 4) r += cx;
        if (i == 0 || i == 1 || i == 2) t += cy;
        if (i == 4 || i == 5 || i == 6) b += cy;
        if (r - l < PureGrArea.MinSize || b - t < PureGrArea.MinSize)
        {
            return (false);
        }
        SetArea(Rectangle.FromLTRB(l, t, r, b));
        return (true);
    }

    // The scales keep their distances to the ends and to the side of the area they stand at;
    // the comments keep their places relative to the area.
    private void SetArea(Rectangle rcNew)
    {
        Rectangle rc = mainArea.Area;
        foreach (NumScale scale in scalesHor)
        {
            int dy = (scale.PointLT.Y > (rc.Top + rc.Bottom) / 2) ? rcNew.Bottom - rc.Bottom : rcNew.Top - rc.Top;
            Point ptRB = scale.PointRB;
            scale.Move(rcNew.Left - rc.Left, dy);
            scale.PointRB = new Point(ptRB.X + rcNew.Right - rc.Right, ptRB.Y + dy);
        }
        foreach (NumScale scale in scalesVer)
        {
            int dx = (scale.PointLT.X > (rc.Left + rc.Right) / 2) ? rcNew.Right - rc.Right : rcNew.Left - rc.Left;
            Point ptRB = scale.PointRB;
            scale.Move(dx, rcNew.Top - rc.Top);
            scale.PointRB = new Point(ptRB.X + dx, ptRB.Y + rcNew.Bottom - rc.Bottom);
        }
        foreach (TextMR cmnt in comments)
        {
            Point pt = cmnt.Center;
            cmnt.Center = new Point(rcNew.Left + Convert.ToInt32((double) (pt.X - rc.Left) * rcNew.Width / rc.Width),
                                    rcNew.Top + Convert.ToInt32((double) (pt.Y - rc.Top) * rcNew.Height / rc.Height));
        }
        mainArea.Area = rcNew;
    }

    // the scale goes to the other side of the area at the same distance, its ticks, numbers and label turned over
    public void FlipHorScale(int iScale)
    {
        NumScale scale = scalesHor[iScale];
        Rectangle rc = mainArea.Area;
        scale.Move(0, rc.Top + rc.Bottom - 2 * scale.PointLT.Y);
        scale.FlipTicks();
        int ib = (int) scale.RotationCenter;
        scale.PlaceNumbers((TextBasicPoint) ((2 - ib / 3) * 3 + ib % 3), scale.RotCenterXshift, -scale.RotCenterYshift);
        scale.LabelSideShift = -scale.LabelSideShift;
    }
    public void FlipVerScale(int iScale)
    {
        NumScale scale = scalesVer[iScale];
        Rectangle rc = mainArea.Area;
        scale.Move(rc.Left + rc.Right - 2 * scale.PointLT.X, 0);
        scale.FlipTicks();
        int ib = (int) scale.RotationCenter;
        scale.PlaceNumbers((TextBasicPoint) (ib / 3 * 3 + 2 - ib % 3), -scale.RotCenterXshift, scale.RotCenterYshift);
        scale.LabelSideShift = -scale.LabelSideShift;
    }

    public void ParametersDialog(Form owner, Delegate_NoParams renewMover, EventHandler onChanged)
    {
        if (formParams == null)
        {
            Form_MSPlotParams form = new Form_MSPlotParams(renewMover);
            form.InitParams(this, "Plot");
            form.Owner = owner;
            form.Changed += onChanged;
            form.Show();
        }
    }

    public void Draw(Graphics grfx)
    {
        mainArea.Draw(grfx);
        foreach (NumScale scale in Scales)
        {
            scale.Draw(grfx);
        }
        if (bShowTitle)
        {
            foreach (TextMR cmnt in comments)
            {
                cmnt.Draw(grfx);
            }
        }
    }
}
}
