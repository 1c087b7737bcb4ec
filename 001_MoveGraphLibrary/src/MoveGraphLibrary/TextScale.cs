/*
 * Keeps and draws a straight horizontal or vertical scale line whose segments each carry one text,
 * and lets it be moved and resized with the mouse. The constructor normalizes the end points, and
 * the other setters keep the rules that the line is axis-aligned, at least nMinLineLen long, and
 * runs from pt_LT to pt_RB. Draw paints the line, ticks, rotated texts and label, and records
 * their union in rcFrame. Frame, Inside and DefineContour read rcFrame, so they reflect the last
 * Draw call. Move shifts that stored frame along with the line. IntoRegistry and FromRegistry save
 * and restore the parameters under names built from fixed prefixes plus a caller-supplied suffix.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;     // RegistryKey

namespace MoveGraphLibrary
{
    public class TextScale : GraphicalObject
    {
        /// <summary>
        /// Prefixes for the four registry values. The caller's suffix is appended so that several
        /// scales can share one key.
        /// </summary>
        private const string nameLineTxsc = "LineTxsc_";
        private const string nameTextParTxsc = "TxparTxsc_";
        private const string nameTextsTxsc = "TextsTxsc_";
        private const string nameLabelTxsc = "LabelTxsc_";

        /// <summary>
        /// Shortest allowed line in pixels. Every end-point setter and contour drag rejects
        /// anything shorter.
        /// </summary>
        private int nMinLineLen = 50;
        /// <summary>
        /// End points of the line. They always share X (vertical) or Y (horizontal), and pt_LT
        /// holds the smaller varying coordinate.
        /// </summary>
        private Point pt_LT;
        private Point pt_RB;
        /// <summary>
        /// Side of the line the ticks point to: N or S for a horizontal line, E or W for a vertical
        /// one.
        /// </summary>
        private Side sideTicks;
        private int nTicksLen;
        private bool bShowLine;
        private bool bShowTicks;
        private Color clrLine;

        private TextsDrawingDirection textsDrawDir;
        private bool bShowTexts;
        private TextBasicPoint rotCenter;
        /// <summary>
        /// Offset added to each segment's anchor point before the text is drawn around rotCenter.
        /// </summary>
        private int cxAnchorToRotCenter;
        private int cyAnchorToRotCenter;
        private int angleTexts;
        private Font fontTexts;
        private Color clrTexts;
        private String[] texts;
        private LinesLabel lnLabel;

        private Form_TextScaleParams formTextParams;

        /// <summary>
        /// Union of everything painted by the last Draw call. It is empty until Draw has run.
        /// </summary>
        private Rectangle rcFrame;

        public TextScale(String[] txts, Point pt0, Point pt1, Side sdticks,
                         TextBasicPoint rotcntr, int cxShift, int cyShift, int angle)
        {
            // Stores the caller's array itself, not a copy.
            texts = txts;

            // Points must be normalized first, because DefaultLabelParams reads LineDirection from
            // them.
            InitialCheck_Points(pt0, pt1, sdticks);
            rotCenter = rotcntr;
            cxAnchorToRotCenter = cxShift;
            cyAnchorToRotCenter = cyShift;
            angleTexts = angle;

            DefaultLineParams();
            DefaultTextParams();
            DefaultLabelParams();

            formTextParams = null;
        }

        public TextScale Clone
        {
            get
            {
                // The clone gets the same texts array and geometry through the constructor, then
                // copies the line, text and label settings.
                TextScale clone = new TextScale(texts, PointLT, PointRB, TicksSide,
                                      RotationCenter, RotCenterXshift, RotCenterYshift, TextsAngle);
                clone.CopyView(this);
                return (clone);
            }
        }

        /// <summary>
        /// Forces the points into a valid line. A short vertical line is stretched to 2 *
        /// nMinLineLen, for example (10,10)-(10,30) becomes (10,10)-(10,110), and N or S ticks
        /// become E. A short horizontal line is stretched the same way along X, and E or W ticks
        /// become N. A diagonal pair of any length is replaced by a horizontal 100-pixel line
        /// starting at pt0, with ticks N.
        /// </summary>
        private void InitialCheck_Points(Point pt0, Point pt1, Side sdticks)
        {
            int lineLength = Convert.ToInt32(Auxi_Geometry.Distance(pt0, pt1));
            if (lineLength < nMinLineLen)
            {
                if (pt0.X == pt1.X)
                {
                    pt1.Y = pt0.Y + 2 * nMinLineLen;
                    if (sdticks == Side.N || sdticks == Side.S)
                        sdticks = Side.E;
                }
                else if (pt0.Y == pt1.Y)
                {
                    pt1.X = pt0.X + 2 * nMinLineLen;
                    if (sdticks == Side.E || sdticks == Side.W)
                        sdticks = Side.N;
                }
                else
                {
                    pt1.X = pt0.X + 2 * nMinLineLen;
                    pt1.Y = pt0.Y;
                    sdticks = Side.N;
                }
            }
            else
            {
                // The line is long enough, so only the order of the points and the tick side are
                // corrected.
                if (pt0.X == pt1.X)
                {
                    if (pt0.Y > pt1.Y)
                        Auxi_Geometry.Swap(ref pt0, ref pt1);
                    if (sdticks == Side.N || sdticks == Side.S)
                        sdticks = Side.E;
                }
                else if (pt0.Y == pt1.Y)
                {
                    if (pt0.X > pt1.X)
                        Auxi_Geometry.Swap(ref pt0, ref pt1);
                    if (sdticks == Side.E || sdticks == Side.W)
                        sdticks = Side.N;
                }
                else
                {
                    pt1.X = pt0.X + 2 * nMinLineLen;
                    pt1.Y = pt0.Y;
                    sdticks = Side.N;
                }
            }
            pt_LT = pt0;
            pt_RB = pt1;
            sideTicks = sdticks;
        }

        private void DefaultLineParams()
        {
            nTicksLen = 6;
            bShowLine = true;
            bShowTicks = true;
            clrLine = Color.Black;
        }

        private void DefaultTextParams()
        {
            bShowTexts = true;
            textsDrawDir = TextsDrawingDirection.LTtoRB;
            fontTexts = new Font("Times New Roman", 9);
            clrTexts = Color.Black;
        }

        private void DefaultLabelParams()
        {
            // A horizontal line gets a label at 0 degrees and a vertical one at -90, so the label
            // runs along the line.
            if (LineDirection == LineDir.Hor)
                lnLabel = new LinesLabel(0);
            else
                lnLabel = new LinesLabel(-90);
        }

        /// <summary>
        /// Restores the rule that pt_LT holds the smaller coordinate. On an axis-aligned line only
        /// one of the two tests can be true.
        /// </summary>
        private void CheckEndPoints()
        {
            if (pt_LT.X > pt_RB.X)
                Auxi_Geometry.Swap(ref pt_LT, ref pt_RB);
            if (pt_LT.Y > pt_RB.Y)
                Auxi_Geometry.Swap(ref pt_LT, ref pt_RB);
        }

        public void CopyView(TextScale src)
        {
            CopyLineParams(src);
            CopyTextParams(src);
            CopyLabelParams(src);
        }

        public void CopyLineParams(TextScale src)
        {
            // Tick side is copied only when both lines have the same orientation. A vertical line
            // never takes N or S from a horizontal source.
            if (sideTicks == src.TicksSide ||
                sideTicks == Auxi_Common.OppositeSide(src.TicksSide))
                sideTicks = src.TicksSide;
            TicksLen = src.TicksLen;
            ShowLine = src.ShowLine;
            ShowTicks = src.ShowTicks;
            LineColor = src.LineColor;
        }

        public void CopyTextParams(TextScale src)
        {
            bShowTexts = src.ShowTexts;
            textsDrawDir = src.TextsDrawingDirection;
            rotCenter = src.RotationCenter;
            cxAnchorToRotCenter = src.RotCenterXshift;
            cyAnchorToRotCenter = src.RotCenterYshift;
            TextsFont = src.TextsFont;
            TextsColor = src.TextsColor;
            TextsAngle = src.TextsAngle;
        }

        public void CopyLabelParams(TextScale src)
        {
            lnLabel.Copy(src.LinesLabel);
        }

        // nondestructive  copying of view parameters with rotation 90 degrees
        public void CopyForRotation(TextScale src, Rotation rotation)
        {
            // line parameters:

            texts = src.Texts;

            sideTicks = Auxi_Common.Rotate(src.TicksSide, rotation);
            nTicksLen = src.TicksLen;
            bShowLine = src.ShowLine;
            bShowTicks = src.ShowTicks;
            clrLine = src.LineColor;

            // text parameters:

            angleTexts = src.TextsAngle;
            bShowTexts = src.ShowTexts;

            rotCenter = src.RotationCenter;
            switch (rotation)
            {
                case Rotation.Clockwise:
                    // Clockwise turns the offset (x, y) into (-y, x), so (10, 3) becomes (-3, 10).
                    // Counterclockwise gives (y, -x), which is (3, -10).
                    cxAnchorToRotCenter = -src.RotCenterYshift;
                    cyAnchorToRotCenter =  src.RotCenterXshift;
                    Auxi_Common.ChangeAngle(ref angleTexts, -90);
                    break;
                case Rotation.Counterclock:
                    cxAnchorToRotCenter =  src.RotCenterYshift;
                    cyAnchorToRotCenter = -src.RotCenterXshift;
                    Auxi_Common.ChangeAngle(ref angleTexts, +90);
                    break;
            }

            fontTexts = src.TextsFont;
            clrTexts = src.TextsColor;

            // label parameters:

            lnLabel.Copy(src.LinesLabel);
            // Uses the source's direction, because this scale's own direction is the already
            // rotated one.
            lnLabel.Rotate(rotation, src.LineDirection);
        }

        public LinesLabel LinesLabel
        {
            get { return (lnLabel); }
            set { lnLabel = value; }
        }

        public Form_TextScaleParams ParamsForm
        {
            get { return (this.formTextParams); }
            set { formTextParams = value; }
        }

        public String[] Texts
        {
            get { return (texts); }
            set { texts = value; }
        }

        /// <summary>
        /// One segment per text. Reading this while texts is null throws.
        /// </summary>
        public int Segments
        {
            get { return (texts.Length); }
        }

        public TextsDrawingDirection TextsDrawingDirection
        {
            get { return (this.textsDrawDir); }
            set { textsDrawDir = value; }
        }

        public void FlipTextsDrawingDirection()
        {
            textsDrawDir = Auxi_Common.OppositeDirection(textsDrawDir);
        }

        /// <summary>
        /// The setter accepts only a point on the same vertical or horizontal line that stays at
        /// least nMinLineLen from pt_RB. Anything else is ignored silently. If the new point passes
        /// pt_RB, CheckEndPoints swaps the two.
        /// </summary>
        public Point PointLT
        {
            get { return (pt_LT); }
            set
            {
                if (pt_LT.X == pt_RB.X)
                {
                    if (pt_LT.X == value.X && Auxi_Geometry.Distance(value, pt_RB) >= nMinLineLen)
                    {
                        pt_LT = value;
                        CheckEndPoints();
                    }
                }
                else if (pt_LT.Y == pt_RB.Y)
                {
                    if (pt_LT.Y == value.Y && Auxi_Geometry.Distance(value, pt_RB) >= nMinLineLen)
                    {
                        pt_LT = value;
                        CheckEndPoints();
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of PointLT: the new point must stay on the line's axis and keep the minimum
        /// distance from pt_LT.
        /// </summary>
        public Point PointRB
        {
            get { return (pt_RB); }
            set
            {
                if (pt_LT.X == pt_RB.X)
                {
                    if (pt_LT.X == value.X && Auxi_Geometry.Distance(value, pt_LT) >= nMinLineLen)
                    {
                        pt_RB = value;
                        CheckEndPoints();
                    }
                }
                else if (pt_LT.Y == pt_RB.Y)
                {
                    if (pt_LT.Y == value.Y && Auxi_Geometry.Distance(value, pt_LT) >= nMinLineLen)
                    {
                        pt_RB = value;
                        CheckEndPoints();
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns a new two-element array each time. The setter expects at least two
        /// points.
        /// </summary>
        public Point[] EndPoints
        {
            get
            {
                Point[] pts = new Point[2] { pt_LT, pt_RB };
                return (pts);
            }
            set
            {
                Point pt0 = value[0];
                Point pt1 = value[1];
                int dist = Convert.ToInt32(Auxi_Geometry.Distance(pt0, pt1));
                // The pair is applied only when it is at least nMinLineLen long and axis-aligned.
                // Other pairs are ignored.
                if (dist >= nMinLineLen)
                {
                    if (pt0.X == pt1.X || pt0.Y == pt1.Y)
                    {
                        Side sd;
                        if (pt0.X == pt1.X)
                        {
                            if (pt0.Y > pt1.Y)
                                Auxi_Geometry.Swap(ref pt0, ref pt1);
                            // The tick side is kept when the orientation does not change.
                            // Otherwise it becomes E for a new vertical line or S for a new
                            // horizontal one. For example, replacing a horizontal line with
                            // (5,80)-(5,10) stores (5,10)-(5,80) with ticks E.
                            sd = pt_LT.X == pt_RB.X ? sideTicks : Side.E;
                        }
                        else
                        {
                            if (pt0.X > pt1.X)
                                Auxi_Geometry.Swap(ref pt0, ref pt1);
                            sd = pt_LT.Y == pt_RB.Y ? sideTicks : Side.S;
                        }
                        pt_LT = pt0;
                        pt_RB = pt1;
                        sideTicks = sd;
                        CheckEndPoints();
                    }
                }
            }
        }

        /// <summary>
        /// Sets both points and the tick side, but only when they form a valid combination: a
        /// vertical line with W or E ticks, or a horizontal line with N or S ticks, at least
        /// nMinLineLen long. It returns false and leaves the object unchanged otherwise.
        /// </summary>
        public bool SetEndPoints(Point ptLT, Point ptRB, Side sdTicks)
        {
            bool bRes = false;
            if (ptLT.X == ptRB.X)
            {
                if ((sdTicks == Side.W || sdTicks == Side.E) &&
                    Auxi_Geometry.Distance(ptLT, ptRB) >= nMinLineLen)
                {
                    if (ptLT.Y > ptRB.Y)
                        Auxi_Geometry.Swap(ref ptLT, ref ptRB);
                    bRes = true;
                }
            }
            else if (ptLT.Y == ptRB.Y)
            {
                if (sdTicks == Side.N || sdTicks == Side.S)
                {
                    if (Auxi_Geometry.Distance(ptLT, ptRB) >= nMinLineLen)
                    {
                        if (ptLT.X > ptRB.X)
                            Auxi_Geometry.Swap(ref ptLT, ref ptRB);
                        bRes = true;
                    }
                }
            }
            if (bRes)
            {
                pt_LT = ptLT;
                pt_RB = ptRB;
                sideTicks = sdTicks;
                CheckEndPoints();
            }
            return (bRes);
        }

        /// <summary>
        /// Length along the line's axis. It is 0 if the points are not axis-aligned.
        /// </summary>
        public int LineLength
        {
            get
            {
                int ln = 0;
                if (pt_LT.X == pt_RB.X)
                {
                    ln = Math.Abs(PointLT.Y - PointRB.Y);
                }
                else if (pt_LT.Y == pt_RB.Y)
                {
                    ln = Math.Abs(PointLT.X - PointRB.X);
                }
                return (ln);
            }
        }

        public LineDir LineDirection
        {
            // Any line whose points differ in X counts as horizontal.
            get { return (pt_LT.X == pt_RB.X ? LineDir.Ver : LineDir.Hor); }
        }

        public Rectangle Frame
        {
            get { return (rcFrame); }
        }

        /// <summary>
        /// Hit test against the frame of the last drawing.
        /// </summary>
        public bool Inside(Point pt)
        {
            return (rcFrame.Contains(pt));
        }

        public Side TicksSide
        {
            get { return (this.sideTicks); }
        }

        public void FlipTicks()
        {
            Auxi_Common.Flip(ref sideTicks);
        }

        public int TicksLen
        {
            get { return (nTicksLen); }
            // Negative lengths are stored as positive, so -6 becomes 6.
            set { nTicksLen = Math.Abs(value); }
        }

        public bool ShowLine
        {
            get { return (bShowLine); }
            set { bShowLine = value; }
        }

        public bool ShowTicks
        {
            get { return (bShowTicks); }
            set { bShowTicks = value; }
        }

        public Color LineColor
        {
            get { return (clrLine); }
            set { clrLine = value; }
        }

        /// <summary>
        /// Mirrors the texts across the line: the angle is negated, and so is the offset component
        /// perpendicular to the line (Y for a horizontal line, X for a vertical one). The rotation
        /// center is mirrored for the line direction.
        /// </summary>
        public void FlipTexts()
        {
            angleTexts = -angleTexts;
            if (pt_LT.X == pt_RB.X)
                cxAnchorToRotCenter = -cxAnchorToRotCenter;
            else
                cyAnchorToRotCenter = -cyAnchorToRotCenter;
            rotCenter = Auxi_Common.MirrorBasicPoint(rotCenter, LineDirection);
        }

        public bool ShowTexts
        {
            get { return (bShowTexts); }
            set { bShowTexts = value; }
        }

        public TextBasicPoint RotationCenter
        {
            get { return (this.rotCenter); }
            private set { rotCenter = value; }
        }

        public void SetRotationCenter(TextBasicPoint cntr, int cxToCenter, int cyToCenter)
        {
            rotCenter = cntr;
            cxAnchorToRotCenter = cxToCenter;
            cyAnchorToRotCenter = cyToCenter;
        }

        public int RotCenterXshift
        {
            get { return (cxAnchorToRotCenter); }
            set { cxAnchorToRotCenter = value; }
        }

        public int RotCenterYshift
        {
            get { return (cyAnchorToRotCenter); }
            set { cyAnchorToRotCenter = value; }
        }

        public int TextsAngle
        {
            get { return (angleTexts); }
            set { angleTexts = value; }
        }

        public Font TextsFont
        {
            get { return (fontTexts); }
            set { fontTexts = value; }
        }

        public Color TextsColor
        {
            get { return (clrTexts); }
            set { clrTexts = value; }
        }

        /// <summary>
        /// Label settings are forwarded to the LinesLabel object. A non-empty Label makes Draw
        /// paint it.
        /// </summary>
        public String Label
        {
            get { return (lnLabel.Label); }
            set { lnLabel.Label = value; }
        }

        public double LabelAlongCoef
        {
            get { return (lnLabel.AlongCoef); }
            set { lnLabel.AlongCoef = value; }
        }

        public int LabelAngle
        {
            get { return (lnLabel.Angle); }
            set { lnLabel.Angle = value; }
        }

        public Color LabelColor
        {
            get { return (lnLabel.Color); }
            set { lnLabel.Color = value; }
        }

        public int LabelFixedShift
        {
            get { return (lnLabel.FixedShift); }
            set { lnLabel.FixedShift = value; }
        }

        public Font LabelFont
        {
            get { return (lnLabel.Font); }
            set { lnLabel.Font = value; }
        }

        public LabelPositioning LabelPositioning
        {
            get { return (lnLabel.Positioning); }
            set { lnLabel.Positioning = value; }
        }

        public int LabelSideShift
        {
            get { return (lnLabel.SideShift); }
            set { lnLabel.SideShift = value; }
        }

        public void MirrorLabel()
        {
            lnLabel.Mirror();
        }

        /// <summary>
        /// Builds six grab points offset by d = 4 pixels outside the last drawn frame. On a
        /// horizontal scale, the middle points of the right edge (2) and left edge (5) can move
        /// only west–east. On a vertical scale, the middle points of the top edge (1) and bottom
        /// edge (4) can move only north–south. The corner points have MovementFreedom.None.
        /// MoveContourPoint handles exactly these indices.
        /// </summary>
        public override void DefineContour()
        {
            Rectangle rc = Frame;
            int d = 4;
            int cx0 = rc.Left;
            int cx2 = rc.Right;
            int cx1 = (cx0 + cx2) / 2;
            int cy0 = rc.Top;
            int cy2 = rc.Bottom;
            int cy1 = (cy0 + cy2) / 2;
            ContourApex[] apexes;
            if (LineDirection == LineDir.Hor)
            {
                apexes = new ContourApex[6]
                {
                    new ContourApex(0, new Point(cx0, cy0), new Size(-d,  -d), MovementFreedom.None, Cursors.SizeAll),
                    new ContourApex(1, new Point(cx2, cy0), new Size( d,  -d), MovementFreedom.None, Cursors.SizeAll),
                    new ContourApex(2, new Point(cx2, cy1), new Size( d,   0), MovementFreedom.WE,   Cursors.SizeWE),
                    new ContourApex(3, new Point(cx2, cy2), new Size( d,   d), MovementFreedom.None, Cursors.SizeAll),
                    new ContourApex(4, new Point(cx0, cy2), new Size(-d,   d), MovementFreedom.None, Cursors.SizeAll),
                    new ContourApex(5, new Point(cx0, cy1), new Size(-d,   0), MovementFreedom.WE,   Cursors.SizeWE)
                };
            }
            else
            {
                apexes = new ContourApex[6]
                {
                    new ContourApex(0, new Point(cx0, cy0), new Size(-d,  -d), MovementFreedom.None, Cursors.SizeAll),
                    new ContourApex(1, new Point(cx1, cy0), new Size( 0,  -d), MovementFreedom.NS,   Cursors.SizeNS),
                    new ContourApex(2, new Point(cx2, cy0), new Size( d,  -d), MovementFreedom.None, Cursors.SizeAll),
                    new ContourApex(3, new Point(cx2, cy2), new Size( d,   d), MovementFreedom.None, Cursors.SizeAll),
                    new ContourApex(4, new Point(cx1, cy2), new Size( 0,   d), MovementFreedom.NS,   Cursors.SizeNS),
                    new ContourApex(5, new Point(cx0, cy2), new Size(-d,   d), MovementFreedom.None, Cursors.SizeAll)
                };
            }
            contour = new Contour(apexes);
        }

        /// <summary>
        /// Shifts both ends and the stored frame by the same amount, so hit tests stay right before
        /// the next Draw.
        /// </summary>
        public override void Move(int cx, int cy)
        {
            Size size = new Size(cx, cy);
            pt_LT += size;
            pt_RB += size;
            rcFrame.X += cx;
            rcFrame.Y += cy;
        }

        /// <summary>
        /// Drags one end of the line along its axis. Point 2 moves pt_RB and point 5 moves pt_LT on
        /// a horizontal scale, and points 1 and 4 do the same on a vertical one. The move is
        /// refused when the frame's width or height would fall below nMinLineLen. Other indices
        /// return false without any change.
        /// </summary>
        public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
        {
            bool bMoved = false;
            Rectangle rc = Frame;
            if (LineDirection == LineDir.Hor)
            {
                if (i == 2)
                {
                    if (rc.Width + cx >= nMinLineLen)
                    {
                        pt_RB.X += cx;
                        bMoved = true;
                    }
                }
                else if (i == 5)
                {
                    // Moving the left end right by cx shrinks the width, which is why cx is
                    // subtracted here.
                    if (rc.Width - cx >= nMinLineLen)
                    {
                        pt_LT.X += cx;
                        bMoved = true;
                    }
                }
            }
            else 
            {
                if (i == 1)
                {
                    if (rc.Height - cy >= nMinLineLen)
                    {
                        pt_LT.Y += cy;
                        bMoved = true;
                    }
                }
                else if (i == 4)
                {
                    if (rc.Height + cy >= nMinLineLen)
                    {
                        pt_RB.Y += cy;
                        bMoved = true;
                    }
                }
            }
            return (bMoved);
        }

        /// <summary>
        /// Paints the enabled parts and rebuilds rcFrame from their bounds. This is the only place
        /// the frame is computed.
        /// </summary>
        public void Draw(Graphics grfx)
        {
            Rectangle rc = Rectangle.Empty;

            Pen pen = new Pen(clrLine);
            if (bShowLine)
                grfx.DrawLine(pen, pt_LT, pt_RB);
            if (bShowTicks)
            {
                if (pt_LT.Y == pt_RB.Y)
                {
                    // Tick tips lie TicksLen away on the chosen side. Any side other than N puts
                    // them below the line.
                    int cy = sideTicks == Side.N ? pt_LT.Y - TicksLen : pt_LT.Y + TicksLen;

                    int cx = pt_LT.X;
                    grfx.DrawLine(pen, cx, cy, cx, pt_LT.Y);
                    cx = pt_RB.X;
                    grfx.DrawLine(pen, cx, cy, cx, pt_LT.Y);
                    int len = LineLength;
                    if (Segments > 1)
                    {
                        // Integer division. For a length of 100 with 3 texts, seglen is 33, inner
                        // ticks fall at 33 and 66, and the last segment absorbs the remainder.
                        int seglen = len / Segments;
                        for (int i = 1; i < Segments; i++)
                        {
                            cx = pt_LT.X + i * seglen;
                            grfx.DrawLine(pen, cx, cy, cx, pt_LT.Y);
                        }
                    }
                    // Tick area of the frame. The height is at least 1 so the rectangle is not
                    // empty when TicksLen is 0.
                    rc = new Rectangle(pt_LT.X, Math.Min(cy, pt_LT.Y), len, Math.Max(1, TicksLen));
                }
                else if (pt_LT.X == pt_RB.X)
                {
                    int cx = sideTicks == Side.W ? pt_LT.X - TicksLen : pt_LT.X + TicksLen;

                    int cy = pt_LT.Y;
                    grfx.DrawLine(pen, cx, cy, pt_LT.X, cy);
                    cy = pt_RB.Y;
                    grfx.DrawLine(pen, cx, cy, pt_LT.X, cy);
                    int len = LineLength;
                    if (Segments > 1)
                    {
                        int seglen = len / Segments;
                        for (int i = 1; i < Segments; i++)
                        {
                            cy = pt_LT.Y + i * seglen;
                            grfx.DrawLine(pen, cx, cy, pt_LT.X, cy);
                        }
                    }
                    rc = new Rectangle(Math.Min(cx, pt_LT.X), pt_LT.Y, Math.Max(1, TicksLen), len);
                }
            }
            if (bShowTexts && Segments >= 1)
            {
                // first define the anchor points for texts:
                int len = LineLength;
                // Anchors sit at the middle of each segment. For a length of 100 with 3 texts, inc
                // is 33 and half is 16, giving offsets of 16, 49 and 82 from the start end.
                int inc = len / Segments;
                int half = inc / 2;
                Point[] pts = new Point[Segments];
                if (pt_LT.Y == pt_RB.Y)
                {
                    for (int i = 0; i < Segments; i++)
                        if (textsDrawDir == TextsDrawingDirection.LTtoRB)
                            pts[i] = new Point(pt_LT.X + (half + i * inc), pt_LT.Y);
                        else
                            pts[i] = new Point(pt_RB.X - (half + i * inc), pt_LT.Y);
                }
                else if (pt_LT.X == pt_RB.X)
                {
                    for (int i = 0; i < Segments; i++)
                        if (textsDrawDir == TextsDrawingDirection.LTtoRB)
                            pts[i] = new Point(pt_LT.X, pt_LT.Y + (half + i * inc));
                        else
                            pts[i] = new Point(pt_LT.X, pt_RB.Y - (half + i * inc));
                }
                // now draw texts themselves:
                int count = Math.Min(texts.Length, Segments);  // just in case
                Point ptAnchor;
                Rectangle rcAdd;
                for (int i = 0; i < count; i++)
                {
                    // The anchor is shifted by the stored offset, and the text is drawn rotated
                    // about rotCenter. The rectangle it occupies is merged into the frame.
                    ptAnchor = pts[i] + new Size(cxAnchorToRotCenter, cyAnchorToRotCenter);
                    rcAdd = Auxi_Drawing.RotatedText(grfx, texts[i], fontTexts, angleTexts, clrTexts,
                                                     ptAnchor, rotCenter);
                    rc = rc.IsEmpty ? rcAdd : Rectangle.Union(rc, rcAdd);
                }
            }
            // The label is drawn between the two end points, and its bounds are added to the
            // frame.
            if (!String.IsNullOrEmpty(Label))
            {
                Rectangle rcLabel;
                lnLabel.Draw(grfx, pt_LT, pt_RB, out rcLabel);
                rc = rc.IsEmpty ? rcLabel : Rectangle.Union(rc, rcLabel);
            }
            // Replaces the previous frame, even when nothing was drawn. In that case the frame
            // becomes empty.
            rcFrame = rc;
            pen.Dispose();
        }

        /// <summary>
        /// Opens a modeless parameter window owned by formOwner, but only when ParamsForm is null.
        /// The optional callbacks are attached to the window's Changed and Closed events. An empty
        /// title falls back to "TextScale".
        /// </summary>
        public void ParametersDialog(Form formOwner, OnParamForm onChanged, OnParamForm onClosed, String strTitle)
        {
            if (ParamsForm == null)
            {
                Form_TextScaleParams TextScale_form = new Form_TextScaleParams();
                if (String.IsNullOrEmpty(strTitle))
                    strTitle = "TextScale";
                TextScale_form.InitParams(this, strTitle);
                TextScale_form.Owner = formOwner;
                if (onChanged != null)
                    TextScale_form.Changed += new EventHandler(onChanged);

                if (onClosed != null)
                    TextScale_form.Closed += new EventHandler(onClosed);
                TextScale_form.Show();
            }
        }

        /// <summary>
        /// Writes four values. The line part holds 11 strings: end point coordinates, tick side as
        /// int, tick length, show flags and RGB. The text parameters hold 13 strings: direction,
        /// show flag, rotation center, offsets, angle, font name, Size, SizeInPoints, style and
        /// RGB. Next come the texts themselves, then the label's own values.
        /// </summary>
        public void IntoRegistry(RegistryKey regkey, String strAdd)
        {
            // line part:
            regkey.SetValue(nameLineTxsc + strAdd,
                            new string[11] {
                                PointLT.X.ToString(), PointLT.Y.ToString(),
                                PointRB.X.ToString(), PointRB.Y.ToString(),
                                ((int)TicksSide).ToString(), TicksLen.ToString(),
                                ShowLine.ToString(), ShowTicks.ToString(),
                                LineColor.R.ToString(), LineColor.G.ToString(), LineColor.B.ToString()
                            }, RegistryValueKind.MultiString);

            // texts part:
            regkey.SetValue(nameTextParTxsc + strAdd,
                            new string[13] {
                                ((int)TextsDrawingDirection).ToString(),
                                ShowTexts.ToString(),  ((int)RotationCenter).ToString(),
                                RotCenterXshift.ToString(), RotCenterYshift.ToString(),
                                TextsAngle.ToString(), TextsFont.Name,
                                TextsFont.Size.ToString(), TextsFont.SizeInPoints.ToString(),
                                ((int)TextsFont.Style).ToString(),
                                TextsColor.R.ToString(), TextsColor.G.ToString(), TextsColor.B.ToString()
                            },
                            RegistryValueKind.MultiString);

            // texts itself:
            if (Segments > 0)
                regkey.SetValue(nameTextsTxsc + strAdd,
                                texts, RegistryValueKind.MultiString);
            else
                regkey.SetValue(nameTextsTxsc + strAdd,
                                new string[0], RegistryValueKind.MultiString);

            // label part:
            lnLabel.IntoRegistry(regkey, nameLabelTxsc + strAdd);
        }

        /// <summary>
        /// Reads back the layout written by IntoRegistry. Each part is applied only when its value
        /// exists and has enough entries, so a missing part leaves the current settings in place.
        /// Malformed numbers make the Convert calls throw.
        /// </summary>
        public void FromRegistry(RegistryKey regkey, String strAdd)
        {
            // line part:
            String[] vsLine = (String[])regkey.GetValue(nameLineTxsc + strAdd);
            if (vsLine != null && vsLine.Length >= 11)
            {
                Point ptLT = new Point(Convert.ToInt32(vsLine[0]), Convert.ToInt32(vsLine[1]));
                Point ptRB = new Point(Convert.ToInt32(vsLine[2]), Convert.ToInt32(vsLine[3]));
                Side sd = (Side)Convert.ToInt32(vsLine[4]);
                // The saved points pass through SetEndPoints. An invalid combination is rejected
                // there, but the remaining line settings below are still applied.
                SetEndPoints(ptLT, ptRB, sd);
                this.TicksLen = Convert.ToInt32(vsLine[5]);
                this.ShowLine = Convert.ToBoolean(vsLine[6]);
                this.ShowTicks = Convert.ToBoolean(vsLine[7]);
                // Color is rebuilt from three bytes, so alpha is always opaque.
                this.LineColor = Color.FromArgb(Convert.ToByte(vsLine[8]),
                                                Convert.ToByte(vsLine[9]), Convert.ToByte(vsLine[10]));
            }

            // 2) texts part:
            String[] vsTexts = (String[])regkey.GetValue(nameTextParTxsc + strAdd);
            if (vsTexts != null && vsTexts.Length >= 13)
            {
                TextsDrawingDirection dd = (TextsDrawingDirection)Convert.ToInt32(vsTexts[0]);
                this.TextsDrawingDirection = dd;
                this.ShowTexts = Convert.ToBoolean(vsTexts[1]);
                this.RotationCenter = (TextBasicPoint)(Convert.ToInt32(vsTexts[2]));
                this.RotCenterXshift = Convert.ToInt32(vsTexts[3]);
                this.RotCenterYshift = Convert.ToInt32(vsTexts[4]);
                this.TextsAngle = Convert.ToInt32(vsTexts[5]);
                FontStyle fs = (FontStyle)Convert.ToInt32(vsTexts[9]);
                // The font uses the name, the SizeInPoints entry (index 8) and the style. The Size
                // entry at index 7 is not read.
                this.TextsFont = new Font(vsTexts[6], (float)Convert.ToDouble(vsTexts[8]), fs);
                this.TextsColor = Color.FromArgb(Convert.ToByte(vsTexts[10]), Convert.ToByte(vsTexts[11]),
                                                 Convert.ToByte(vsTexts[12]));
            }

            // 3) texts itself:
            String[] vsTextsItself = (String[])regkey.GetValue(nameTextsTxsc + strAdd);
            // An empty saved text array leaves the current texts unchanged.
            if (vsTextsItself != null && vsTextsItself.Length >= 1)
                Texts = vsTextsItself;

            // 4) label part:
            lnLabel.FromRegistry(regkey, nameLabelTxsc + strAdd);
        }
    }
}
