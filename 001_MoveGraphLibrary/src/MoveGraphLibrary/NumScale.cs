/*
 * Draws a numeric scale along a horizontal or vertical line and lets it be dragged as a whole. The
 * ends as set are kept apart from the shown ends. CheckGrid derives the shown ends and, for
 * ByMinLines, the grid step from the set ones, and the constructor and every value or grid setter
 * call it. Layout is the one routine that draws the line, ticks, numbers and label while
 * collecting their bounds. Frame runs Layout on a shared scratch graphics only to measure, and
 * DefineContour turns that frame into a non-resizable contour for the Mover. Immutable flags make
 * several setters ignore new values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// Numeric scale: a horizontal or vertical line from PointLT to PointRB with ticks on TicksSide,
// numbers from ValueLT to ValueRB at the grid lines, sub-ticks between them, and a label
public class NumScale : GraphicalObject
{
    /// <summary>
    /// One 1×1 bitmap graphics shared by all scales; Frame lays out on it only to get bounds.
    /// </summary>
    private static Graphics grfxScratch = Graphics.FromImage(new Bitmap(1, 1));
    /// <summary>
    /// Tolerance used in Floor and Ceiling so that a value lying on a grid line, give or take
    /// rounding, is not pushed a whole step away.
    /// </summary>
    private const double fEps = 1e-9;

    private Point ptLT, ptRB;
    private Side sideTicks;
    private double fSetLT, fSetRB;          // the ends as they were set; ValueLT and ValueRB are them adjusted
    private double fValueLT, fValueRB, fGridStep;
    private int nMinGridLines = 3;
    private GridOrigin gridOrigin = GridOrigin.ByStep;
    private bool bAdjustLT, bAdjustRB;

    private bool bShowLine = true, bShowInnerTicks = true, bShowEndTicks = true;
    private int nTicksLen = 6, nSubTicksLen = 3, nSubIntervals = 1;
    private Color clrLine = Color.Black;

    private bool bShowNumLT = true, bShowNumInner = true, bShowNumRB = true;
    private int nDecPlaces = 0;
    private string strFormat = null;
    private int nTextsAngle;
    private Font fontTexts = new Font("Microsoft Sans Serif", 9);
    private Color clrTexts = Color.Black;
    private TextBasicPoint rotCenter;
    private int nRotCenterXshift, nRotCenterYshift;

    private string strLabel = "";
    private int nLabelAngle;
    private Font fontLabel = new Font("Microsoft Sans Serif", 9);
    private Color clrLabel = Color.Black;
    private LabelPositioning labelPositioning = LabelPositioning.Floating;
    private double fLabelAlongCoef = 0.5;
    private int nLabelFixedShift, nLabelSideShift;

    private bool bVisible = true;
    private Immutable immutable = Immutable.None;
    private Form_NumHorScaleParams formHorParams;

    // cxShift, cyShift: from a tick's point to the numbers' rotation center; angle: the numbers' angle
    public NumScale(double fLT, double fRB, double fStep, bool adjustLT, bool adjustRB,
                    Point ptLTin, Point ptRBin, Side sideTicksIn, TextBasicPoint rotCenterIn,
                    int cxShift, int cyShift, int angle)
    {
        fSetLT = fLT;
        // Equal ends would give a zero span, so RB becomes LT + 1; for example 5 and 5 give 5..6.
        fSetRB = (fRB != fLT) ? fRB : fLT + 1;
        // A zero step means one interval over the whole span, so 0..10 with step 0 gets step 10; a
        // negative step is taken by its size.
        fGridStep = (fStep != 0) ? Math.Abs(fStep) : Math.Abs(fSetRB - fSetLT);
        bAdjustLT = adjustLT;
        bAdjustRB = adjustRB;
        SetLine(ptLTin, ptRBin, sideTicksIn);
        rotCenter = rotCenterIn;
        nRotCenterXshift = cxShift;
        nRotCenterYshift = cyShift;
        // Goes through the setter, so the angle passes through ChangeAngle like any later change.
        TextsAngle = angle;
        nLabelAngle = (LineDirection == LineDir.Hor) ? 0 : 90;
        // Runs last, once the ends, step and adjust flags are all in place.
        CheckGrid();
    }

    // the line is kept horizontal or vertical, its LT end on the left or on top, its ticks across it
    private void SetLine(Point pt0, Point pt1, Side side)
    {
        // The longer axis decides the direction, and the line is laid through pt0's row or column;
        // (10,50) and (100,60) give the horizontal line (10,50)-(100,50).
        if (Math.Abs(pt1.X - pt0.X) >= Math.Abs(pt1.Y - pt0.Y))
        {
            ptLT = new Point(Math.Min(pt0.X, pt1.X), pt0.Y);
            // At least one pixel long, so two equal points still give a horizontal line and
            // LineDirection stays well defined.
            ptRB = new Point(Math.Max(Math.Max(pt0.X, pt1.X), ptLT.X + 1), pt0.Y);
            // The ticks side must fit the direction: a horizontal line keeps N and otherwise takes
            // S; a vertical line keeps E and otherwise takes W.
            sideTicks = (side == Side.N) ? Side.N : Side.S;
        }
        else
        {
            ptLT = new Point(pt0.X, Math.Min(pt0.Y, pt1.Y));
            ptRB = new Point(pt0.X, Math.Max(pt0.Y, pt1.Y));
            sideTicks = (side == Side.E) ? Side.E : Side.W;
        }
    }

    public LineDir LineDirection
    {
        get { return ((ptLT.Y == ptRB.Y) ? LineDir.Hor : LineDir.Ver); }
    }
    public Point PointLT
    {
        get { return (ptLT); }
    }
    public Point PointRB
    {
        get { return (ptRB); }
        // Lays the line out again from the current LT end, so the direction may switch; a
        // horizontal scale with N ticks that turns vertical gets W ticks.
        set { SetLine(ptLT, value, sideTicks); }
    }
    public Side TicksSide
    {
        get { return (sideTicks); }
    }
    public void FlipTicks()
    {
        switch (sideTicks)
        {
            case Side.N: sideTicks = Side.S; break;
            case Side.S: sideTicks = Side.N; break;
            case Side.E: sideTicks = Side.W; break;
            default: sideTicks = Side.E; break;
        }
    }

    //------------------------------------------ values and grid
    public double ValueLT
    {
        get { return (fValueLT); }
        set
        {
            // A value equal to either the shown or the set RB is ignored, so the set ends never
            // coincide.
            if (value != fValueRB && value != fSetRB)
            {
                fSetLT = value;
                CheckGrid();
            }
        }
    }
    public double ValueRB
    {
        get { return (fValueRB); }
        set
        {
            if (value != fValueLT && value != fSetLT)
            {
                fSetRB = value;
                CheckGrid();
            }
        }
    }
    public bool SwapEndValues()
    {
        if (fValueLT == fValueRB)
        {
            return (false);
        }
        // Only the set ends are swapped; the shown ends come back from CheckGrid with the same
        // adjust rules.
        double f = fSetLT;
        fSetLT = fSetRB;
        fSetRB = f;
        CheckGrid();
        return (true);
    }
    public double GridStep
    {
        get { return (fGridStep); }
        set
        {
            // A zero or negative step is ignored. Under ByMinLines, CheckGrid replaces the step at
            // once with its own.
            if (value > 0)
            {
                fGridStep = value;
                CheckGrid();
            }
        }
    }
    public int MinGridLines
    {
        get { return (nMinGridLines); }
        set
        {
            // At least two lines, so the ByMinLines search always asks for a real interval.
            nMinGridLines = Math.Max(2, value);
            CheckGrid();
        }
    }
    public GridOrigin GridOrigin
    {
        get { return (gridOrigin); }
        set
        {
            gridOrigin = value;
            CheckGrid();
        }
    }
    public bool AdjustLT
    {
        get { return (bAdjustLT); }
        set
        {
            bAdjustLT = value;
            CheckGrid();
        }
    }
    public bool AdjustRB
    {
        get { return (bAdjustRB); }
        set
        {
            bAdjustRB = value;
            CheckGrid();
        }
    }

    // ByMinLines: the largest step of 1, 2 or 5 times a power of ten that gives MinGridLines lines;
    // then the ends that are to be adjusted go outwards to the nearest grid line
    private void CheckGrid()
    {
        // Starts from the set ends each time, so repeated calls never push the adjusted ends
        // further out.
        fValueLT = fSetLT;
        fValueRB = fSetRB;
        double fLo = Math.Min(fValueLT, fValueRB);
        double fHi = Math.Max(fValueLT, fValueRB);
        if (gridOrigin == GridOrigin.ByMinLines)
        {
            // The first step is the power of ten at or above the span: a span of 37 gives 100.
            double fStep = Math.Pow(10, Math.Ceiling(Math.Log10(fHi - fLo)));
            // Multiplying in turn by 0.5, 0.4 and 0.5 runs 100, 50, 20, 10, 5, 2, 1 and so on,
            // keeping the 1-2-5 pattern. With 0..37 and three lines: 100, 50 and 20 give 1, 1 and
            // 2 lines, and 10 gives 4, so the step is 10.
            double[] fCoefs = new double[] { 0.5, 0.4, 0.5 };
            for (int i = 0; i < 60 && CountLines(fLo, fHi, fStep) < nMinGridLines; i++)
            {
                fStep *= fCoefs[i % 3];
            }
            fGridStep = fStep;
        }
        // The values may fall from LT to RB; the sign keeps each adjustment pointing outwards.
        double fSign = (fValueRB > fValueLT) ? 1 : -1;
        if (gridOrigin == GridOrigin.Left)
        {
            if (bAdjustRB)
            {
                // The grid counts from LT, so only RB moves, to LT plus a whole number of steps:
                // LT 3, RB 40, step 10 give 3 + 10 × Ceiling(3.7) = 43. AdjustLT has no effect
                // here.
                fValueRB = fValueLT + fSign * fGridStep * Math.Ceiling((fHi - fLo) / fGridStep - fEps);
            }
            return;
        }
        if (bAdjustLT)
        {
            // Grid lines sit on multiples of the step counted from zero. An ascending LT goes down
            // and a descending one goes up: 3..37 with step 10 gives LT 0, and 37..3 gives LT 40.
            fValueLT = fGridStep * (fSign > 0 ? Math.Floor(fValueLT / fGridStep + fEps) : Math.Ceiling(fValueLT / fGridStep - fEps));
        }
        if (bAdjustRB)
        {
            // RB goes outwards the same way: 3..37 gives RB 40, and 37..3 gives RB 0.
            fValueRB = fGridStep * (fSign > 0 ? Math.Ceiling(fValueRB / fGridStep - fEps) : Math.Floor(fValueRB / fGridStep + fEps));
        }
    }
    private int CountLines(double fLo, double fHi, double fStep)
    {
        // Counts the multiples of fStep inside [fLo, fHi]; 0..37 with step 10 gives 3 − 0 + 1 = 4.
        return ((int)(Math.Floor(fHi / fStep + fEps) - Math.Ceiling(fLo / fStep - fEps)) + 1);
    }

    // values of the inner grid lines (bGrid) or of the sub-ticks (!bGrid), strictly between the ends
    private List<double> InnerValues(bool bGrid)
    {
        List<double> vals = new List<double>();
        int nSub = bGrid ? 1 : nSubIntervals;
        // Sub-ticks exist only when the grid step is split into two or more parts.
        if (!bGrid && nSub < 2)
        {
            return (vals);
        }
        double fSub = fGridStep / nSub;
        // Positions count from LT under GridOrigin.Left and from zero otherwise, matching
        // CheckGrid.
        double fOrigin = (gridOrigin == GridOrigin.Left) ? fValueLT : 0;
        double fLo = Math.Min(fValueLT, fValueRB) - fOrigin;
        double fHi = Math.Max(fValueLT, fValueRB) - fOrigin;
        double kMin = Math.Ceiling(fLo / fSub - fEps);
        double kMax = Math.Floor(fHi / fSub + fEps);
        // More than 2000 positions gives an empty list, so neither inner ticks nor inner numbers
        // are drawn.
        if (kMax - kMin > 2000)
        {
            return (vals);
        }
        for (long k = (long)kMin; k <= (long)kMax; k++)
        {
            double v = fOrigin + k * fSub;
            // Values at the ends are skipped because the ends are drawn on their own. For
            // sub-ticks, every nSub-th position falls on a grid line and is skipped too: step 10,
            // five parts and 0..40 leave 2, 4, 6, 8, 12 and so on.
            if (Math.Abs(v - fValueLT) > fSub * 1e-6 && Math.Abs(v - fValueRB) > fSub * 1e-6 && (bGrid || k % nSub != 0))
            {
                vals.Add(v);
            }
        }
        return (vals);
    }

    //------------------------------------------ line and ticks
    public bool ShowLine
    {
        get { return (bShowLine); }
        set { bShowLine = value; }
    }
    public bool ShowInnerTicks
    {
        get { return (bShowInnerTicks); }
        set { bShowInnerTicks = value; }
    }
    public bool ShowEndTicks
    {
        get { return (bShowEndTicks); }
        set { bShowEndTicks = value; }
    }
    public int TicksLen
    {
        get { return (nTicksLen); }
        set { nTicksLen = Math.Max(0, value); }
    }
    public int SubTicksLen
    {
        get { return (nSubTicksLen); }
        set { nSubTicksLen = Math.Max(0, value); }
    }
    public int SubIntervals
    {
        get { return (nSubIntervals); }
        // Held between 1 and 10.
        set { nSubIntervals = Math.Min(Math.Max(1, value), 10); }
    }
    public Color LineColor
    {
        get { return (clrLine); }
        set { if (!immutable.HasFlag(Immutable.Colours)) clrLine = value; }
    }

    //------------------------------------------ numbers
    public bool ShowNumLT
    {
        get { return (bShowNumLT); }
        set { bShowNumLT = value; }
    }
    public bool ShowNumInner
    {
        get { return (bShowNumInner); }
        set { bShowNumInner = value; }
    }
    public bool ShowNumRB
    {
        get { return (bShowNumRB); }
        set { bShowNumRB = value; }
    }
    // a new number of decimal places replaces ValuesFormat
    public int DecPlaces
    {
        get { return (nDecPlaces); }
        set
        {
            // Held between 0 and 20. Only a changed count drops ValuesFormat; setting the same
            // count keeps the format.
            int n = Math.Min(Math.Max(0, value), 20);
            if (n != nDecPlaces)
            {
                nDecPlaces = n;
                strFormat = null;
            }
        }
    }
    // numeric format string, used instead of DecPlaces while it is set;
    // the precision of a standard format ("F2") also goes to DecPlaces, which the dialog shows
    public string ValuesFormat
    {
        get { return (strFormat); }
        set
        {
            strFormat = value;
            int n;
            // Only a letter followed by up to two digits updates DecPlaces, so "N3" sets 3 and
            // "0.00" leaves it alone; the format string itself is stored in every case.
            if (!String.IsNullOrEmpty(value) && value.Length <= 3 && Char.IsLetter(value[0]) &&
                int.TryParse(value.Substring(1), out n) && n <= 20)
            {
                nDecPlaces = n;
            }
        }
    }
    public int TextsAngle
    {
        get { return (nTextsAngle); }
        set
        {
            // A refused angle still leaves the stored angle passed through ChangeAngle.
            if (!immutable.HasFlag(Immutable.NumbersPlacement)) nTextsAngle = value;
            Auxi_Common.ChangeAngle(ref nTextsAngle, 0);
        }
    }
    public Font TextsFont
    {
        get { return (fontTexts); }
        set { if (!immutable.HasFlag(Immutable.ValuesFont)) fontTexts = value; }
    }
    public Color TextsColor
    {
        get { return (clrTexts); }
        set { if (!immutable.HasFlag(Immutable.Colours)) clrTexts = value; }
    }
    public TextBasicPoint RotationCenter
    {
        get { return (rotCenter); }
    }
    public int RotCenterXshift
    {
        get { return (nRotCenterXshift); }
        set { if (!immutable.HasFlag(Immutable.NumbersPlacement)) nRotCenterXshift = value; }
    }
    public int RotCenterYshift
    {
        get { return (nRotCenterYshift); }
        set { if (!immutable.HasFlag(Immutable.NumbersPlacement)) nRotCenterYshift = value; }
    }
    public void SetRotationCenter(TextBasicPoint basic, int cx, int cy)
    {
        if (!immutable.HasFlag(Immutable.NumbersPlacement))
        {
            PlaceNumbers(basic, cx, cy);
        }
    }
    // the plot that turns the scale over keeps its numbers outside, whatever ImmutableParams says
    internal void PlaceNumbers(TextBasicPoint basic, int cx, int cy)
    {
        rotCenter = basic;
        nRotCenterXshift = cx;
        nRotCenterYshift = cy;
    }

    //------------------------------------------ label
    public string Label
    {
        get { return (strLabel); }
        // Null is stored as an empty string, which Layout treats as no label.
        set { strLabel = (value == null) ? "" : value; }
    }
    public int LabelAngle
    {
        get { return (nLabelAngle); }
        set
        {
            nLabelAngle = value;
            Auxi_Common.ChangeAngle(ref nLabelAngle, 0);
        }
    }
    public Font LabelFont
    {
        get { return (fontLabel); }
        set { fontLabel = value; }
    }
    public Color LabelColor
    {
        get { return (clrLabel); }
        set { if (!immutable.HasFlag(Immutable.Colours)) clrLabel = value; }
    }
    public LabelPositioning LabelPositioning
    {
        get { return (labelPositioning); }
        set { labelPositioning = value; }
    }
    public double LabelAlongCoef
    {
        get { return (fLabelAlongCoef); }
        set { fLabelAlongCoef = value; }
    }
    public int LabelFixedShift
    {
        get { return (nLabelFixedShift); }
        set { nLabelFixedShift = value; }
    }
    public int LabelSideShift
    {
        get { return (nLabelSideShift); }
        set { nLabelSideShift = value; }
    }

    //------------------------------------------
    public bool Visible
    {
        get { return (bVisible); }
        set { bVisible = value; }
    }
    public Immutable ImmutableParams
    {
        get { return (immutable); }
        set { immutable = value; }
    }
    public Form_NumHorScaleParams HorParamsForm
    {
        get { return (formHorParams); }
        set { formHorParams = value; }
    }

    // opens the tuning dialog, once; renewMover is called when it closes
    public void ParametersDialog(Form owner, Delegate_NoParams renewMover, EventHandler onChanged)
    {
        if (formHorParams != null)
        {
            return;
        }
        Form_NumHorScaleParams form = new Form_NumHorScaleParams();
        form.InitParams(this, (LineDirection == LineDir.Hor) ? "Horizontal scale parameters" : "Vertical scale parameters");
        form.Owner = owner;
        form.Changed += onChanged;
        if (renewMover != null)
        {
            form.FormClosed += delegate { renewMover(); };
        }
        form.Show();
    }

    //------------------------------------------ geometry and drawing
    // the point at the part coef of the line's length from its LT end
    private Point PointAlong(double coef)
    {
        // Convert.ToInt32 rounds to the nearest integer and sends halves to the even neighbour.
        return (new Point(ptLT.X + Convert.ToInt32(coef * (ptRB.X - ptLT.X)),
                          ptLT.Y + Convert.ToInt32(coef * (ptRB.Y - ptLT.Y))));
    }
    private Point PointOfValue(double v)
    {
        // Maps a value linearly onto the line, LT to 0 and RB to 1; this also holds for falling
        // values. With 0..40 on x 10..110, the value 10 lands at x 35.
        return (PointAlong((v - fValueLT) / (fValueRB - fValueLT)));
    }
    private Point TickEnd(Point pt, int nLen)
    {
        switch (sideTicks)
        {
            // N points up the screen, so its tick end has a smaller Y.
            case Side.N: return (new Point(pt.X, pt.Y - nLen));
            case Side.S: return (new Point(pt.X, pt.Y + nLen));
            case Side.E: return (new Point(pt.X + nLen, pt.Y));
            default: return (new Point(pt.X - nLen, pt.Y));
        }
    }
    private string NumberText(double v)
    {
        // A value within a billionth of the step of zero, such as 3e-16 left by arithmetic, is
        // printed as exactly zero.
        if (Math.Abs(v) < fGridStep * fEps)
        {
            v = 0;
        }
        return (String.IsNullOrEmpty(strFormat) ? v.ToString("F" + nDecPlaces) : v.ToString(strFormat));
    }
    private Point LabelPoint()
    {
        Point pt;
        if (labelPositioning == LabelPositioning.Floating)
        {
            pt = PointAlong(fLabelAlongCoef);
        }
        else
        {
            // A shift of zero or less counts from the LT end, a positive shift from the RB end,
            // along the line: with ends (10,50) and (110,50), a shift of 20 gives (130,50) and a
            // shift of -15 gives (-5,50).
            pt = (nLabelFixedShift <= 0) ? ptLT : ptRB;
            pt = (LineDirection == LineDir.Hor) ? new Point(pt.X + nLabelFixedShift, pt.Y)
                                                : new Point(pt.X, pt.Y + nLabelFixedShift);
        }
        // The side shift runs across the line: down for a horizontal scale, right for a vertical
        // one.
        return ((LineDirection == LineDir.Hor) ? new Point(pt.X, pt.Y + nLabelSideShift)
                                               : new Point(pt.X + nLabelSideShift, pt.Y));
    }
    // draws the scale and returns the bounds of all its visible parts
    private Rectangle Layout(Graphics grfx)
    {
        // The bounds start from the line itself, even when the line is hidden.
        Rectangle rc = Rectangle.FromLTRB(ptLT.X, ptLT.Y, ptRB.X, ptRB.Y);
        List<Point[]> lines = new List<Point[]>();
        if (bShowLine)
        {
            lines.Add(new Point[] { ptLT, ptRB });
        }
        // End ticks and grid ticks get the full length, and sub-ticks the shorter one.
        // ShowInnerTicks governs both grid ticks and sub-ticks.
        if (bShowEndTicks)
        {
            lines.Add(new Point[] { ptLT, TickEnd(ptLT, nTicksLen) });
            lines.Add(new Point[] { ptRB, TickEnd(ptRB, nTicksLen) });
        }
        List<double> valsGrid = InnerValues(true);
        if (bShowInnerTicks)
        {
            foreach (double v in valsGrid)
            {
                Point pt = PointOfValue(v);
                lines.Add(new Point[] { pt, TickEnd(pt, nTicksLen) });
            }
            foreach (double v in InnerValues(false))
            {
                Point pt = PointOfValue(v);
                lines.Add(new Point[] { pt, TickEnd(pt, nSubTicksLen) });
            }
        }
        using (Pen pen = new Pen(clrLine))
        {
            foreach (Point[] ln in lines)
            {
                grfx.DrawLine(pen, ln[0], ln[1]);
                rc = Rectangle.Union(rc, Rectangle.FromLTRB(Math.Min(ln[0].X, ln[1].X), Math.Min(ln[0].Y, ln[1].Y),
                                                            Math.Max(ln[0].X, ln[1].X), Math.Max(ln[0].Y, ln[1].Y)));
            }
        }
        List<double> valsNum = new List<double>();
        if (bShowNumLT)
        {
            valsNum.Add(fValueLT);
        }
        if (bShowNumInner)
        {
            valsNum.AddRange(valsGrid);
        }
        if (bShowNumRB)
        {
            valsNum.Add(fValueRB);
        }
        foreach (double v in valsNum)
        {
            // Each number is anchored at its value's point plus the shift and turned about
            // rotCenter; RotatedText returns the rectangle it covered.
            Point pt = PointOfValue(v) + new Size(nRotCenterXshift, nRotCenterYshift);
            rc = Rectangle.Union(rc, Auxi_Drawing.RotatedText(grfx, NumberText(v), fontTexts, nTextsAngle, clrTexts, pt, rotCenter));
        }
        if (!String.IsNullOrEmpty(strLabel))
        {
            // The label is centred on LabelPoint.
            rc = Rectangle.Union(rc, Auxi_Drawing.RotatedText(grfx, strLabel, fontLabel, nLabelAngle, clrLabel, LabelPoint(), TextBasicPoint.M));
        }
        return (rc);
    }

    // the bounds of the visible parts, found by drawing the scale on a scratch bitmap
    public Rectangle Frame
    {
        get { return (Layout(grfxScratch)); }
    }

    public void Draw(Graphics grfx)
    {
        if (bVisible)
        {
            Layout(grfx);
        }
    }

    // a hidden scale cannot be caught
    public override void DefineContour()
    {
        if (!bVisible)
        {
            // An empty contour gives ApexAt nothing to find.
            contour = new Contour(new ContourApex[0], false);
            return;
        }
        // The frame comes from a full layout on the scratch graphics, and every catch asks for the
        // cover again.
        Rectangle rc = Frame;
        rc.Inflate(2, 2);
        // A frame grown by 2 pixels on each side. With no resize the Mover drags the whole scale.
        contour = new Contour(rc, ContourResize.None, 0);
    }

    public override void Move(int cx, int cy)
    {
        // Both ends move, while values and grid stay the same.
        ptLT.Offset(cx, cy);
        ptRB.Offset(cx, cy);
    }

    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        // Every change of shape is refused, so a right-button drag has no effect on a scale.
        return (false);
    }
}
}
