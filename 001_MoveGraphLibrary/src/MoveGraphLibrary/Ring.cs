/*
 * Draws a ring chart in which each value gets a sector whose sweep is its share of the sum of all
 * values, laid out from fStartAngle in one direction. Per-sector arrays hold colour, label and
 * text placement, and are kept in step by index; ValuesInOrder permutes all of them together.
 * TextsPositions gives each text's polar angle, and every operation that moves sectors first
 * records these positions and then passes them to TurnTexts, so texts that are not fixed turn by
 * the amount they moved. Draw paints the sectors, borders, texts and title in that order, then
 * asks an attached parameters form to refresh.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace MoveGraphLibrary
{
// A ring chart: a ring divided into sectors by the values, with a text for each sector and a title.
// Angles are in degrees, counterclockwise from 3 o'clock.
public class Ring
{
    /// <summary>
    /// Starting value for both the minimum inner radius and the minimum width, in pixels.
    /// </summary>
    private static int nMinAllowed = 10;
    /// <summary>
    /// Sector colours are taken by index modulo 10, so an eleventh sector is red again.
    /// </summary>
    private static Color[] clrDefault = new Color[] { Color.Red, Color.Gold, Color.LimeGreen, Color.DodgerBlue, Color.Orange,
                                                      Color.MediumOrchid, Color.Cyan, Color.Brown, Color.Pink, Color.Olive };
    private Point ptCenter;
    private int nInner, nOuter;
    private int nMinInside, nMinWidth;
    private double[] fVals;
    private Color[] clrSectors;
    /// <summary>
    /// Degrees: 90 is 12 o'clock. Because bClockwise starts true, the sweeps are negative by
    /// default.
    /// </summary>
    private double fStartAngle = 90;
    private bool bClockwise = true;
    private bool bShowBorders = true;
    private Color clrBorder = Color.DarkGray;

    private string[] strTexts;
    private bool bShowTexts = true;
    private RoundPlotTextView textsView = RoundPlotTextView.tvText;
    private Font fontTexts = new Font("Microsoft Sans Serif", 9);
    private bool bFixedAngleTexts = true;
    private Color[] clrTexts;
    private int[] nTextAngle;
    private double[] fPosFromMiddle;    // polar angle of a text from the middle of its sector
    private PosToRing[] posTexts;
    private double[] fInnerCoef, fInRingCoef;
    private int[] nOutsideShift;

    private Title title = new Title();
    private bool bShowTitle = false;
    private int nTitleAngle = 90;
    private PosToRing posTitle = PosToRing.Outside;
    private double fTitleInnerCoef = 0, fTitleInRingCoef = 0.5;
    private int nTitleShift = 20;

    private Form_RingParams formParams;

    /// <summary>
    /// Radii are clamped at construction. For example, rInner 5 and rOuter 12 give nInner = max(5,
    /// 10) = 10 and nOuter = max(12, 10 + 10) = 20.
    /// </summary>
    public Ring(Point center, int rInner, int rOuter, double[] values)
    {
        if (values == null || values.Length == 0)
        {
            throw new ArgumentException("A ring needs at least one value");
        }
        ptCenter = center;
        nMinInside = nMinAllowed;
        nMinWidth = nMinAllowed;
        nInner = Math.Max(rInner, nMinInside);
        nOuter = Math.Max(rOuter, nInner + nMinWidth);
        int nSectors = values.Length;
        // A copy, so later changes to the caller's array do not alter the ring. Every per-sector
        // array below is sized from this length.
        fVals = (double[]) values.Clone();
        clrSectors = new Color[nSectors];
        strTexts = new string[nSectors];
        clrTexts = new Color[nSectors];
        nTextAngle = new int[nSectors];
        fPosFromMiddle = new double[nSectors];
        posTexts = new PosToRing[nSectors];
        fInnerCoef = new double[nSectors];
        fInRingCoef = new double[nSectors];
        nOutsideShift = new int[nSectors];
        for (int i = 0; i < nSectors; i++)
        {
            clrSectors[i] = clrDefault[i % clrDefault.Length];
            strTexts[i] = "Sector " + (i + 1);
            clrTexts[i] = Color.Black;
            posTexts[i] = PosToRing.InRing;
            fInnerCoef[i] = 0.5;
            fInRingCoef[i] = 0.5;
            nOutsideShift[i] = 20;
        }
    }

    public Form_RingParams ParamsForm
    {
        get { return (formParams); }
        set { formParams = value; }
    }

    public int InnerRadius
    {
        get { return (nInner); }
        set
        {
            // The width is read before nInner changes, so the ring keeps its width. With inner 30,
            // outer 50 and a request of 5 (minimum 10), the result is inner 10 and outer 30.
            int nWidth = Width;
            nInner = Math.Max(value, nMinInside);
            nOuter = nInner + nWidth;
        }
    }
    public int OuterRadius
    {
        get { return (nOuter); }
    }
    public int Width
    {
        get { return (nOuter - nInner); }
        // Only the outer radius moves; the width never goes below nMinWidth.
        set { nOuter = nInner + Math.Max(value, nMinWidth); }
    }
    // both radii change by delta, the width stays
    public void Inflate(int delta)
    {
        // Clamps delta so that the inner radius stays at or above nMinInside. With inner 15,
        // minimum 10 and delta -8, delta becomes -5 and the inner radius becomes 10.
        delta = Math.Max(delta, nMinInside - nInner);
        nInner += delta;
        nOuter += delta;
    }
    public int MinimumInsideRadius
    {
        get { return (nMinInside); }
        // A new minimum leaves the current radii as they are; it applies from the next radius
        // change.
        set { nMinInside = value; }
    }
    public int MinimumWidth
    {
        get { return (nMinWidth); }
        set { nMinWidth = value; }
    }
    public int MinimumAllowedInside
    {
        // Both this and MinimumAllowedWidth return the same static value.
        get { return (nMinAllowed); }
    }
    public int MinimumAllowedWidth
    {
        get { return (nMinAllowed); }
    }

    public int Sectors
    {
        get { return (fVals.Length); }
    }
    public double[] Values
    {
        // Returns the ring's own array rather than a copy, so writes to its elements change the
        // sectors on the next draw.
        get { return (fVals); }
    }
    public Color[] Colors
    {
        get { return (clrSectors); }
    }
    public bool ShowBorders
    {
        get { return (bShowBorders); }
        set { bShowBorders = value; }
    }
    public Color BorderColor
    {
        get { return (clrBorder); }
        set { clrBorder = value; }
    }
    public double[] StartingAngles
    {
        get
        {
            // Start angles accumulate from fStartAngle. Values {1, 1, 2} drawn clockwise from 90
            // have sweeps -90, -90 and -180, which give starts 90, 0 and -90.
            double[] fSweeps = SweepingAngles;
            double[] fStarts = new double[fVals.Length];
            double fAngle = fStartAngle;
            for (int i = 0; i < fVals.Length; i++)
            {
                fStarts[i] = fAngle;
                fAngle += fSweeps[i];
            }
            return (fStarts);
        }
    }
    public double[] SweepingAngles
    {
        get
        {
            double fSum = fVals.Sum();
            double[] fSweeps = new double[fVals.Length];
            for (int i = 0; i < fVals.Length; i++)
            {
                // The sign follows the direction, and the magnitudes always add up to 360. A zero
                // sum of values gives no meaningful sweeps.
                fSweeps[i] = (bClockwise ? -360 : 360) * fVals[i] / fSum;
            }
            return (fSweeps);
        }
    }

    // sectors are sorted by value, descending; each keeps its colour and text
    public void ValuesInOrder()
    {
        // order[i] is the old index of the sector that lands at position i. OrderByDescending is a
        // stable sort, so equal values keep their relative order.
        int[] order = Enumerable.Range(0, fVals.Length).OrderByDescending(i => fVals[i]).ToArray();
        // Positions are taken before the reorder and are permuted the same way, so fPosWas[i] is
        // the old position of the sector now at i. TurnTexts then compares each entry with that
        // sector's new position.
        double[] fPosWas = TextsPositions();
        Reorder(fPosWas, order);
        Reorder(fVals, order);
        Reorder(clrSectors, order);
        Reorder(strTexts, order);
        Reorder(clrTexts, order);
        Reorder(nTextAngle, order);
        Reorder(fPosFromMiddle, order);
        Reorder(posTexts, order);
        Reorder(fInnerCoef, order);
        Reorder(fInRingCoef, order);
        Reorder(nOutsideShift, order);
        TurnTexts(fPosWas);
    }
    private static void Reorder<T>(T[] arr, int[] order)
    {
        // The copy is needed because writing into arr in place would read entries that have
        // already been overwritten.
        T[] copy = (T[]) arr.Clone();
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = copy[order[i]];
        }
    }
    // the colour of sector iFrom goes to iTo, the colours between them shift by one
    public void ColorMove(int iFrom, int iTo)
    {
        // Example: colours A B C D with iFrom 1 and iTo 3 give A C D B. When iFrom equals iTo,
        // nothing changes.
        Color clr = clrSectors[iFrom];
        int nStep = (iTo > iFrom) ? 1 : -1;
        for (int i = iFrom; i != iTo; i += nStep)
        {
            clrSectors[i] = clrSectors[i + nStep];
        }
        clrSectors[iTo] = clr;
    }
    public void ColorChange(int iSector, Color clr)
    {
        clrSectors[iSector] = clr;
    }
    public void ChangeRotation()
    {
        // Only the direction flips; fStartAngle stays, so the sectors mirror around it. The old
        // text positions are captured first so that unfixed texts turn with their sectors.
        double[] fPosWas = TextsPositions();
        bClockwise = !bClockwise;
        TurnTexts(fPosWas);
    }

    public string[] Texts
    {
        get { return (strTexts); }
    }
    public bool ShowTexts
    {
        get { return (bShowTexts); }
        set { bShowTexts = value; }
    }
    public RoundPlotTextView TextsView
    {
        get { return (textsView); }
        set { textsView = value; }
    }
    public Font TextsFont
    {
        get { return (fontTexts); }
        set { fontTexts = value; }
    }
    // when false, a text turns together with its position around the centre
    public bool FixedAngleTexts
    {
        get { return (bFixedAngleTexts); }
        set { bFixedAngleTexts = value; }
    }
    public Color GetTextColor(int iSector)
    {
        return (clrTexts[iSector]);
    }
    public void SetTextColor(int iSector, Color clr)
    {
        clrTexts[iSector] = clr;
    }
    public int TextAngle(int iSector)
    {
        return (nTextAngle[iSector]);
    }
    public void SetTextAngle(int iSector, int nAngle)
    {
        Auxi_Common.ChangeAngle(ref nAngle, 0);
        nTextAngle[iSector] = nAngle;
    }
    public void TextParams(int iSector, out int nPosAngle, out PosToRing pos, out double fInside, out double fInRing, out int nShift, out int nAngle)
    {
        // The position is rounded by Convert.ToInt32, which sends exact halves to the even
        // integer.
        nPosAngle = Convert.ToInt32(TextsPositions()[iSector]);
        pos = posTexts[iSector];
        fInside = fInnerCoef[iSector];
        fInRing = fInRingCoef[iSector];
        nShift = nOutsideShift[iSector];
        nAngle = nTextAngle[iSector];
    }
    public PosToRing GetTextPositioning(int iSector)
    {
        return (posTexts[iSector]);
    }
    public double TextInnerCoef(int iSector)
    {
        return (fInnerCoef[iSector]);
    }
    public double TextInRingCoef(int iSector)
    {
        return (fInRingCoef[iSector]);
    }
    public int TextOutsideShift(int iSector)
    {
        return (nOutsideShift[iSector]);
    }
    // coefOrShift: part of the inner radius (Inside), part of the width (InRing) or pixels beyond the ring (Outside)
    public void IdenticalTextsPositions(PosToRing pos, double coefOrShift)
    {
        // Every sector gets the same radial mode and value. Only the field for that mode is
        // overwritten; the polar offsets and the other two fields keep their values.
        for (int i = 0; i < fVals.Length; i++)
        {
            SetTextRadial(i, pos, coefOrShift);
        }
    }
    public void SetTextPosition(int iSector, int nPosAngle, PosToRing pos, double coefOrShift)
    {
        double[] fPosWas = TextsPositions();
        // The offset is the requested angle minus the sector's middle (old position minus old
        // offset). A middle at 45 and a request of 60 give an offset of 15. Other sectors do not
        // move, so TurnTexts turns only this text.
        fPosFromMiddle[iSector] = Auxi_Common.NormalizedAngle(nPosAngle - (fPosWas[iSector] - fPosFromMiddle[iSector]));
        SetTextRadial(iSector, pos, coefOrShift);
        TurnTexts(fPosWas);
    }
    private void SetTextRadial(int iSector, PosToRing pos, double coefOrShift)
    {
        posTexts[iSector] = pos;
        SetRadial(pos, coefOrShift, ref fInnerCoef[iSector], ref fInRingCoef[iSector], ref nOutsideShift[iSector]);
    }
    /// <summary>
    /// Only the field that belongs to pos changes. For Outside (the default branch), the value is
    /// rounded to whole pixels.
    /// </summary>
    private static void SetRadial(PosToRing pos, double coefOrShift, ref double fInside, ref double fInRing, ref int nShift)
    {
        switch (pos)
        {
            case PosToRing.Inside:
                fInside = coefOrShift;
                break;
            case PosToRing.InRing:
                fInRing = coefOrShift;
                break;
            default:
                nShift = Convert.ToInt32(coefOrShift);
                break;
        }
    }
    // polar angles of the texts' centres
    private double[] TextsPositions()
    {
        double[] fStarts = StartingAngles;
        double[] fSweeps = SweepingAngles;
        double[] fPos = new double[fVals.Length];
        for (int i = 0; i < fVals.Length; i++)
        {
            // Position is the sector start, plus half its sweep, plus the text's own offset. A
            // start of 90 and a sweep of -90 put a zero-offset text at 45.
            fPos[i] = fStarts[i] + fSweeps[i] / 2 + fPosFromMiddle[i];
        }
        return (fPos);
    }
    private void TurnTexts(double[] fPosWas)
    {
        // The text angle is changed only for texts that are not fixed. Each text's angle grows by
        // the rounded difference between its new and old polar position, so fPosWas must be
        // computed before the change.
        if (!bFixedAngleTexts)
        {
            double[] fPos = TextsPositions();
            for (int i = 0; i < fPos.Length; i++)
            {
                SetTextAngle(i, nTextAngle[i] + Convert.ToInt32(fPos[i] - fPosWas[i]));
            }
        }
    }
    // the centre of a text at the polar angle fAngle
    private Point TextCenter(double fAngle, PosToRing pos, double fInside, double fInRing, int nShift)
    {
        // Radius by mode, with nInner 40 and nOuter 60: Inside with 0.5 gives 20; InRing with 0.5
        // gives 40 + 20 × 0.5 = 50; Outside with 20 gives 80. Equal radii make the point lie on a
        // circle.
        int nRadius = (pos == PosToRing.Inside) ? Convert.ToInt32(nInner * fInside) :
                      (pos == PosToRing.InRing) ? Convert.ToInt32(nInner + Width * fInRing) : nOuter + nShift;
        return (Auxi_Geometry.EllipseBorder(ptCenter, nRadius, nRadius, fAngle, 1));
    }
    private string SectorText(int i)
    {
        string strValue = fVals[i].ToString();
        // The percentage is formatted with "0.#". For values {1, 2}, sector 0 shows 33.3%.
        string strPercent = (100 * fVals[i] / fVals.Sum()).ToString("0.#") + "%";
        switch (textsView)
        {
            case RoundPlotTextView.tvValue:
                return (strValue);
            case RoundPlotTextView.tvPercent:
                return (strPercent);
            case RoundPlotTextView.tvTextValue:
                return (strTexts[i] + " (" + strValue + ")");
            case RoundPlotTextView.tvTextPercent:
                return (strTexts[i] + " (" + strPercent + ")");
            case RoundPlotTextView.tvValuePercent:
                return (strValue + " (" + strPercent + ")");
            case RoundPlotTextView.tvTextValuePercent:
                return (strTexts[i] + "-" + strValue + " (" + strPercent + ")");
            default:
                return (strTexts[i]);
        }
    }

    public bool ShowTitle
    {
        get { return (bShowTitle); }
        set { bShowTitle = value; }
    }
    public Title Title
    {
        get { return (title); }
    }
    public PosToRing TitlePositionType
    {
        get { return (posTitle); }
    }
    public double TitleInnerCoef
    {
        get { return (fTitleInnerCoef); }
    }
    public double TitleInRingCoef
    {
        get { return (fTitleInRingCoef); }
    }
    public int TitleOutsideShift
    {
        get { return (nTitleShift); }
    }
    public int TitleMarkAngle
    {
        get { return (nTitleAngle); }
    }
    public void SetTitlePosition(int nAngle, PosToRing pos, double coefOrShift)
    {
        // The title angle is stored as given and is not passed through ChangeAngle as text angles
        // are.
        nTitleAngle = nAngle;
        posTitle = pos;
        SetRadial(pos, coefOrShift, ref fTitleInnerCoef, ref fTitleInRingCoef, ref nTitleShift);
    }

    public void Draw(Graphics grfx)
    {
        double[] fStarts = StartingAngles;
        double[] fSweeps = SweepingAngles;
        // These are the bounding squares of the inner and outer circles, which GDI+ arcs and
        // ellipses need.
        Rectangle rcIn = new Rectangle(ptCenter.X - nInner, ptCenter.Y - nInner, 2 * nInner, 2 * nInner);
        Rectangle rcOut = new Rectangle(ptCenter.X - nOuter, ptCenter.Y - nOuter, 2 * nOuter, 2 * nOuter);
        for (int i = 0; i < fVals.Length; i++)
        {
            using (GraphicsPath gpath = new GraphicsPath())
            using (SolidBrush brush = new SolidBrush(clrSectors[i]))
            {
                // GDI+ counts angles clockwise, so the signs are negated. The outer arc runs from
                // the start through the sweep, and the inner arc returns from the end to the
                // start. Start 90 with sweep -90 becomes an outer arc from -90 sweeping 90, which
                // runs from the top to 3 o'clock on screen.
                gpath.AddArc(rcOut, -(float) fStarts[i], -(float) fSweeps[i]);
                gpath.AddArc(rcIn, -(float) (fStarts[i] + fSweeps[i]), (float) fSweeps[i]);
                gpath.CloseFigure();
                grfx.FillPath(brush, gpath);
            }
        }
        if (bShowBorders)
        {
            using (Pen pen = new Pen(clrBorder))
            {
                grfx.DrawEllipse(pen, rcIn);
                grfx.DrawEllipse(pen, rcOut);
                for (int i = 0; i < fVals.Length; i++)
                {
                    // A divider is drawn at each sector's start. Because the sweeps total 360, the
                    // end of the last sector coincides with the first start.
                    grfx.DrawLine(pen, Auxi_Geometry.EllipseBorder(rcIn, fStarts[i], 1), Auxi_Geometry.EllipseBorder(rcOut, fStarts[i], 1));
                }
            }
        }
        if (bShowTexts)
        {
            double[] fPos = TextsPositions();
            for (int i = 0; i < fVals.Length; i++)
            {
                Point pt = TextCenter(fPos[i], posTexts[i], fInnerCoef[i], fInRingCoef[i], nOutsideShift[i]);
                Auxi_Drawing.RotatedText(grfx, SectorText(i), fontTexts, nTextAngle[i], clrTexts[i], pt, TextBasicPoint.M);
            }
        }
        // The title is drawn only when it is switched on and its text is not empty.
        if (bShowTitle && !string.IsNullOrEmpty(title.Text))
        {
            Point pt = TextCenter(nTitleAngle, posTitle, fTitleInnerCoef, fTitleInRingCoef, nTitleShift);
            Auxi_Drawing.RotatedText(grfx, title.Text, title.Font, title.Angle, title.Color, pt, TextBasicPoint.M);
        }
        // An attached form refreshes its sketch after every draw, and its text angle only while
        // texts are shown.
        if (formParams != null)
        {
            formParams.RedrawSketch();
            if (bShowTexts)
            {
                formParams.ShowTextAngle();
            }
        }
    }
}
}
