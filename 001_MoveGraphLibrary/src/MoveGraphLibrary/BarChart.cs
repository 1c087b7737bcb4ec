/*
 * Builds a movable, resizable bar chart from a plotting area, a scale of text labels along one
 * side of it, a numeric scale along a perpendicular side and a title, and keeps their positions in
 * step as the chart is moved, resized, flipped or copied. Each scale runs parallel to one side of
 * the area at a stored pixel gap, and the two side fields record which sides are in use. Values
 * live in one flat array that Draw hands to the area only when it holds at least sets × segments
 * numbers, the segment count following the number of texts. The chart can be written to the
 * registry and rebuilt from it: geometry is restored first, then each part loads its own view
 * data, then the gaps are measured again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Composite graphical object: the area, two scales and the title are separate objects, and
    /// every geometric change here must move or stretch them together so the scales stay attached
    /// to their sides of the area.
    /// </summary>
    public class BarChart : GraphicalObject
    {

        /// <summary>
        /// Registry value name prefixes; the caller's strAdd suffix is appended to each, so several
        /// charts can be stored under one key without clashing.
        /// </summary>
        private const string nameFullBarChart = "FullBarChart_";
        private const string nameBarChartValues = "BarChartValues_";

        /// <summary>
        /// Every scale position, the title anchor and the contour are computed from this object's
        /// Area rectangle.
        /// </summary>
        private BarChartArea pureArea;
        private TextScale scaleText;
        private NumScale scaleNum;
        private Title title;

        /// <summary>
        /// Side of the area that holds the text scale; the constructor and ResetScales keep it
        /// orthogonal to sideNumScale, and MoveContourPoint depends on that (when one scale is
        /// horizontal the other is vertical).
        /// </summary>
        private Side sideTextScale;
        private Side sideNumScale;

        /// <summary>
        /// Pixel gaps between the area edge and each scale line. They are still 0 while the first
        /// constructor places the scales, so new scales start exactly on the area edges; the
        /// setters keep them non-negative.
        /// </summary>
        private int nSpaceToTextScale, nSpaceToNumScale;
        private bool bShowTextScale = true, bShowNumScale = true, bShowTitle = true;


        /// <summary>
        /// Title anchor as fractions of the area's width and height, measured from its left-top
        /// corner. Example: width 300 and height 200 give Left + 150 and Top + (int)(-6), so the
        /// anchor sits 6 pixels above the top edge.
        /// </summary>
        private double fAnchorTitleXcoef = .5, fAnchorTitleYcoef = -.03; // center horisontal by default

        /// <summary>
        /// Fractions passed to DrawBarChart; FillCoefficients only accepts a pair with fStartSpace
        /// &gt;= 0, fColoredPart &gt; 0 and a sum of at most 1.
        /// </summary>
        private double fStartSpace = 0;
        private double fColoredPart = .7;

        /// <summary>
        /// Passed unchanged to DrawBarChart with every draw.
        /// </summary>
        private double fBaseLevel = 0;
        
        private int nSets = 0; // = number of columns in the plot
        private int nSegments = 0; // = number of entries in FillArray array columns
        /// <summary>
        /// Flat value array; Draw uses it only when nSets &gt;= 1 and its length is at least nSets
        /// * nSegments, for example at least 6 values for 2 sets and 3 texts.
        /// </summary>
        private double[] fVal;

        /// <summary>
        /// When set, every Draw ends by asking this form to redraw its sketch.
        /// </summary>
        private Form_BarChartParams formGeneralParams = null;


        /// <summary>
        /// Creates the area from rc, then places the text scale along sideTexts and the numeric
        /// scale along a side orthogonal to it, each on a line parallel to its side; the chart
        /// starts with no values.
        /// </summary>
        public BarChart(Rectangle rc, // main rectangle
            Side sideTexts, string[] txts, TextsDrawingDirection drawDir,
            Side sideNums, double fLT, double fRB, double fStep)
        {

		    pureArea = new BarChartArea(rc);
		    Rectangle rcArea = pureArea.Area;

		    // 1. set up text scale
		    Point pL1, pL2;
		    int nSPL;
		    TextBasicPoint tbp;

		    // Each case lays the scale line along one full side of the area at the current gap (0
		    // here) and picks the text basic point on the side opposite sideTexts. For RBtoLT the
		    // two end points go through Auxi_Geometry.Swap before the scale is built.
		    switch (sideTexts) { // positions of text scale
			    case Side.S:
				    nSPL = rcArea.Bottom + nSpaceToTextScale;
				    pL1 = new Point(rcArea.Left, nSPL);
				    pL2 = new Point(rcArea.Right, nSPL);
				    if (drawDir == TextsDrawingDirection.RBtoLT)
					    Auxi_Geometry.Swap(ref pL1, ref pL2);
				    tbp = TextBasicPoint.N;
				    break;
			    case Side.N:
				    nSPL = rcArea.Top - nSpaceToTextScale;
				    pL1 = new Point(rcArea.Left, nSPL);
				    pL2 = new Point(rcArea.Right, nSPL);
				    if (drawDir == TextsDrawingDirection.RBtoLT)
					    Auxi_Geometry.Swap(ref pL1, ref pL2);
				    tbp = TextBasicPoint.S;
				    break;
			    case Side.W:
				    nSPL = rcArea.Left - nSpaceToTextScale;
				    pL1 = new Point(nSPL, rcArea.Top);
				    pL2 = new Point(nSPL, rcArea.Bottom);
				    if (drawDir == TextsDrawingDirection.RBtoLT)
					    Auxi_Geometry.Swap(ref pL1, ref pL2);
				    tbp = TextBasicPoint.E;
				    break;
			    default: // East
				    nSPL = rcArea.Right + nSpaceToTextScale;
				    pL1 = new Point(nSPL, rcArea.Top);
				    pL2 = new Point(nSPL, rcArea.Bottom);
				    if (drawDir == TextsDrawingDirection.RBtoLT)
					    Auxi_Geometry.Swap(ref pL1, ref pL2);
				    tbp = TextBasicPoint.W;
				    break;
		    }
            int nTKL=0, nTKR=0, nLGND=0; // have no matter
		    sideTextScale = sideTexts;
		    // The ticks side given to the scale is the side opposite sideTexts; for example texts
		    // on S get N.
		    scaleText = new TextScale(txts, pL1, pL2, 
			    Auxi_Common.OppositeSide(sideTexts), tbp,
			    nTKL, nTKR, nLGND);

		    // 2. set up value scale
		    if (! Auxi_Common.OrtogonalSides(sideTexts, sideNums))
			    sideNums = Auxi_Common.Rotate(sideTexts, Rotation.Clockwise);
		    // sideNums has just been forced orthogonal to sideTexts: if the two were equal or
		    // opposite, it is replaced by sideTexts rotated clockwise. Unlike the text scale, no
		    // drawing-direction swap is applied to these end points.
		    switch (sideNums) { // positions of value scale depends on reference side
			    case Side.N:
				    nSPL = rcArea.Top - nSpaceToNumScale;
				    pL1 = new Point(rcArea.Left, nSPL);
				    pL2 = new Point(rcArea.Right, nSPL);
				    tbp = TextBasicPoint.S;
				    break;
			    case Side.W:
				    nSPL = rcArea.Left - nSpaceToNumScale;
				    pL1 = new Point(nSPL, rcArea.Top);
				    pL2 = new Point(nSPL, rcArea.Bottom);
				    tbp = TextBasicPoint.E;
				    break;
			    case Side.E:
				    nSPL = rcArea.Right + nSpaceToNumScale;
				    pL1 = new Point(nSPL, rcArea.Top);
				    pL2 = new Point(nSPL, rcArea.Bottom);
				    tbp = TextBasicPoint.W;
				    break;
			    default: // by default the south side is defined
				    nSPL = rcArea.Bottom + nSpaceToNumScale;
				    pL1 = new Point(rcArea.Left, nSPL);
				    pL2 = new Point(rcArea.Right, nSPL);
				    tbp = TextBasicPoint.N;
				    break;
		    }

		    // The same zero tick and legend offsets are reused for the numeric scale, with both
		    // grid flags off.
		    nTKL=0; nTKR=0; nLGND=0; // TicksLeft, TicksRight, LegendShift
            bool bShowGL = false, bShowGR = false;
            sideNumScale = sideNums;
            scaleNum = new NumScale(fLT, fRB, fStep, bShowGL, bShowGR,
                pL1, pL2, Auxi_Common.OppositeSide(sideNums), tbp,
                nTKL, nTKR, nLGND);


		    // title parameters
            title = new Title(new Point(rcArea.Left + (int)(rcArea.Width * fAnchorTitleXcoef),
			    rc.Top + (int)(rcArea.Height * fAnchorTitleYcoef)), 0);

            // Fill coefficients start at 0 and .7, a pair that also passes FillCoefficients'
            // checks.
            fStartSpace = 0;
            fColoredPart = .7;

            fBaseLevel = 0;

            // With no values the bar-drawing step in Draw is skipped until SetValues or a
            // value-taking Draw overload succeeds.
            fVal = null;
            nSets = 0;

            // A null text array gives zero segments, which also makes Draw skip the bars.
            if (txts == null)
                nSegments = 0;
            else
                nSegments = txts.Length;

            formGeneralParams = null;
        }

        public BarChartArea MainArea
        {
            get
            {
                return pureArea;
            }
        }

        public TextScale TextScale
        {
            get
            {
                return scaleText;
            }
        }

        public NumScale NumScale
        {
            get
            {
                return scaleNum;
            }
        }

        public Title Title
        {
            get
            {
                return title;
            }
        }

        /// <summary>
        /// Swaps in both scales only when the two sides are orthogonal; otherwise nothing changes
        /// and false is returned. The scales are taken exactly as given: they are not repositioned,
        /// and the stored gaps are not updated to match them.
        /// </summary>
        public bool ResetScales(
            Side sideTexts, TextScale textScale_new,
            Side sideNums, NumScale numScale_new)
        {
            if (Auxi_Common.OrtogonalSides(sideTexts, sideNums))
            {
                scaleText = textScale_new;
                scaleNum = numScale_new;

                sideTextScale = sideTexts;
                sideNumScale = sideNums;
                return true;
            }
            return false;
        }

        public Form_BarChartParams GeneralParamsForm
        {
            get
            {
                return formGeneralParams;
            }
            set
            {
                formGeneralParams = value;
            }
        }

        /// <summary>
        /// Stored on the current text scale, so replacing scaleText (ResetScales, CopyView) also
        /// replaces what this property returns.
        /// </summary>
        public Form_TextScaleParams TextParamsForm
        {
            get
            {
                return scaleText.ParamsForm;
            }
            set
            {
                scaleText.ParamsForm = value;
            }
        }

        public bool InsideMainArea(Point pt)
        {
        	return pureArea.Area.Contains(pt);
        }

        public bool InsideTextScale(Point pt)
        {
        	return scaleText.Frame.Contains(pt);
        }

        public bool InsideNumScale(Point pt)
        {
        	return scaleNum.Frame.Contains(pt);
        }

        public bool InsideTitle(Point pt)
        {
        	return title.Frame.Contains(pt);
        }

        /// <summary>
        /// The main area always counts; a scale or the title counts only while it is shown, so
        /// hidden parts cannot be hit.
        /// </summary>
        public bool InsideSensitive(Point pt)
        {
            if (InsideMainArea(pt))
                return true;
            else if (bShowTextScale && InsideTextScale(pt))
                return true;
            else if (bShowNumScale && InsideNumScale(pt))
                return true;
            else if (bShowTitle && InsideTitle(pt))
                return true;
            else
                return false;
            
        }

        public bool ShowTextScale
        {
			get {
				return bShowTextScale;
			}
			set {
				bShowTextScale = value;
			}
        }

        public bool ShowNumScale
        {
			get {
				return bShowNumScale;
			}
			set {
				bShowNumScale = value;
			}
        }

        public bool ShowTitle
        {
			get {
				return bShowTitle;
			}
			set {
				bShowTitle = value;
			}
        }

        public Side TextScaleSide
        {
            get
            {
                return sideTextScale;
            }
        }

        /// <summary>
        /// Moves the text scale to the opposite side of the area while keeping its gap. Example: on
        /// S with area Top 100, Bottom 300 and the scale at Y 310, iLen is 10 and the scale moves
        /// to Y 90. Both end points are edited in the array read from EndPoints and passed back
        /// with the opposite ticks side; then the texts are flipped, the label is mirrored, and the
        /// side field is updated last, because the switch needs the old side.
        /// </summary>
        public void FlipTextScale()
        {

            int iLen;

            Rectangle rcArea = pureArea.Area;
            Point[] pE = scaleText.EndPoints;
            switch (sideTextScale)
            {
                case Side.S:
                    iLen = pE[0].Y - rcArea.Bottom;
    				pE[0].Y = pE[1].Y = rcArea.Top - iLen;
                    break;
                case Side.N:
                    iLen = rcArea.Top - pE[0].Y;
    				pE[0].Y = pE[1].Y = rcArea.Bottom + iLen;
                    break;
                case Side.E:
                    iLen = pE[0].X - rcArea.Right;
    				pE[0].X = pE[1].X = rcArea.Left - iLen;
                    break;
                default: // West
    				iLen = rcArea.Left - pE[0].X;
    				pE[0].X = pE[1].X = rcArea.Right + iLen;
                    break;
            }

            scaleText.SetEndPoints(pE[0], pE[1], 
                Auxi_Common.OppositeSide(scaleText.TicksSide));

		    scaleText.FlipTexts();
            scaleText.MirrorLabel();
            sideTextScale = Auxi_Common.OppositeSide(sideTextScale);

        }


        public Side NumScaleSide
        {
			get {
				return sideNumScale;
			}
        }

        /// <summary>
        /// Same mirroring as FlipTextScale, applied to the numeric scale: same gap on the opposite
        /// side, reversed ticks side, flipped numbers, mirrored label, then the side field updated.
        /// </summary>
        public void FlipNumScale()
        {
            int iLen;

            Rectangle rcArea = pureArea.Area;
            Point[] pE = scaleNum.EndPoints;
            switch (sideNumScale)
            {
                case Side.S:
                    iLen = pE[0].Y - rcArea.Bottom;
    				pE[0].Y = pE[1].Y = rcArea.Top - iLen;
                    break;
                case Side.N:
                    iLen = rcArea.Top - pE[0].Y;
    				pE[0].Y = pE[1].Y = rcArea.Bottom + iLen;
                    break;
                case Side.E:
                    iLen = pE[0].X - rcArea.Right;
    				pE[0].X = pE[1].X = rcArea.Left - iLen;
                    break;
                default: // West
					iLen = rcArea.Left - pE[0].X;
					pE[0].X = pE[1].X = rcArea.Right + iLen;
                    break;
            }

            scaleNum.SetEndPoints(pE[0], pE[1],
                Auxi_Common.OppositeSide(scaleNum.TicksSide));

			scaleNum.FlipNumbers();
            scaleNum.MirrorLabel();
            sideNumScale = Auxi_Common.OppositeSide(sideNumScale);

        }

        public int SpaceToTextScale
        {
            get
            {
                return nSpaceToTextScale;
            }
            set
            {
                // The setter moves the scale by the difference between the new and old gaps,
                // outward from the area. Example: old gap 5 and value -12 give deltaVal 12, so a
                // scale on N moves by (0, -7). Negative input is taken by its magnitude.
                int nSPR = SpaceToTextScale;
                int deltaVal = Math.Abs(value);
                switch (sideTextScale)
                {
                    case Side.N: scaleText.Move(0, -(deltaVal - nSPR)); break;
                    case Side.S: scaleText.Move(0, deltaVal - nSPR); break;
                    case Side.W: scaleText.Move(-(deltaVal - nSPR), 0); break;
                    case Side.E: scaleText.Move(deltaVal - nSPR, 0); break;
                }
                nSpaceToTextScale = deltaVal;
            }
        }

        public int SpaceToNumScale
        {
            get
            {
                return nSpaceToNumScale;
            }
            set
            {
                // Same rule for the numeric scale: it moves away from the area by the change in
                // gap, and the stored gap becomes the absolute value.
                int nSPR = SpaceToNumScale;
                int deltaVal = Math.Abs(value);
                switch (sideNumScale)
                {
                    case Side.N: scaleNum.Move(0, -(deltaVal - nSPR)); break;
                    case Side.S: scaleNum.Move(0, deltaVal - nSPR); break;
                    case Side.W: scaleNum.Move(-(deltaVal - nSPR), 0); break;
                    case Side.E: scaleNum.Move(deltaVal - nSPR, 0); break;
                }
                nSpaceToNumScale = deltaVal;
            }
        }


        
        public double AnchorTitleXcoef
        {
            get
            {
                return fAnchorTitleXcoef;
            }
            set
            {
                // Each coefficient setter moves the title at once by recomputing the anchor from
                // both coefficients and the current area.
                fAnchorTitleXcoef = value;
                title.Anchor = this.TitleAnchorPoint;
            }
        }

        public double AnchorTitleYcoef
        {
            get
            {
                return fAnchorTitleYcoef;
            }
            set
            {
                fAnchorTitleYcoef = value;
                title.Anchor = this.TitleAnchorPoint;
            }
        }

        public double StartSpace
        {
            get
            {
                return fStartSpace;
            }
        }

        public double ColoredPart
        {
            get
            {
                return fColoredPart;
            }
        }

        /// <summary>
        /// Sets both fill fractions together or neither. Example: (0.1, 0.7) is stored, sum 0.8;
        /// (0.4, 0.7) is rejected because the sum 1.1 exceeds 1; (0, 0) is rejected because the
        /// colored part must be positive.
        /// </summary>
        public bool FillCoefficients(double fSpace, double fClrs)
        {
            if (fSpace >= 0 && fClrs > 0 && fSpace + fClrs <= 1)
            {
                this.fStartSpace = fSpace;
                this.fColoredPart = fClrs;
                return true;
            }
            else
            {
                return false;
            }
        }


        public double BaseLevel
        {
            get
            {
                return fBaseLevel;
            }
            set
            {
                this.fBaseLevel = value;
            }
        }

        /// <summary>
        /// Bounding rectangle of the area plus whichever scales and title are shown; IntoClipboard
        /// sizes its bitmaps from it.
        /// </summary>
        public Rectangle Frame
        {
            get
            {
                Rectangle rcMain = pureArea.Area;
                if (bShowTextScale)
                    rcMain = Rectangle.Union(rcMain, scaleText.Frame);

                if (bShowNumScale)
                    rcMain = Rectangle.Union(rcMain, scaleNum.Frame);

                if (bShowTitle)
                    rcMain = Rectangle.Union(rcMain, title.Frame);

                return rcMain;
            }
        }

        public int Sets
        {
            get
            {
                return this.nSets;
            }
        }

        public int Segments
        {
            get
            {
                // nSegments is refreshed from the current texts on every read, so it follows texts
                // replaced on the scale; no texts gives 0.
                if (this.TextScale != null && this.TextScale.Texts != null)
                    this.nSegments = this.TextScale.Texts.Length;
                else
                    this.nSegments = 0;

                return this.nSegments;
            }
        }


        public double[] Values
        {
            get
            {
                return this.fVal;
            }
        }
        public bool SetValue(int i, double val)
        {
            // Writes one element in place; returns false for a negative index, an index past the
            // end, or when no array is stored yet.
            if (0 <= i && this.fVal != null && i < this.fVal.Length)
            {
                this.fVal[i] = val;
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool SetValues(int sets, double[] vals)
        {
            // Requires at least one set and at least sets entries; the stricter sets * segments
            // length check is left to Draw. The array reference itself is stored, so later changes
            // by the caller show up in the chart.
            if (0 < sets && vals != null && sets <= vals.Length)
            {
                this.nSets = sets;
                this.fVal = vals;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Forwards the index and color to the area unchanged.
        /// </summary>
        public void SetColor(int i, Color clr)
        {
            pureArea.ColorChange(i, clr);
        }

        /// <summary>
        /// Placement of title
        /// </summary>
        public Point TitleAnchorPoint
        {
            get
            {
                // Applies the coefficients to the current area, truncating each offset to whole
                // pixels.
                Rectangle rcArea = pureArea.Area;
                return new Point(rcArea.Left + (int)(pureArea.Area.Width * fAnchorTitleXcoef),
				        pureArea.Area.Top + (int)(pureArea.Area.Height * fAnchorTitleYcoef));
            }
            set
            {
                // Inverse of the getter: converts a point into fractions of the area's size.
                // Example: area Left 50, width 300 and X 200 give (200 - 50) / 300 = 0.5. The
                // title itself is not moved here.
                fAnchorTitleXcoef = (double)(value.X - pureArea.Area.Left) / pureArea.Area.Width;
                fAnchorTitleYcoef = (double)(value.Y - pureArea.Area.Top) / pureArea.Area.Height;
            }
        }

        public TextsDrawingDirection TextsDrawingDirection
        {
            get
            {
                return scaleText.TextsDrawingDirection;
            }
            set
            {
                scaleText.TextsDrawingDirection = value;
            }
        }

        /// <summary>
        /// Creates a placeholder chart on the source's area rectangle with three blank texts and
        /// default sides and scale values, then overwrites its view with CopyView. SetValues then
        /// shares the source's value array; if the source has no values or zero sets, that call
        /// fails and the copy has none.
        /// </summary>
        public static BarChart Copy(BarChart src)
        {
            Rectangle rcMain = src.MainArea.Area;
            string[] txts = new string[] { " ", " ", " " };

            BarChart newObj = new BarChart(rcMain, Side.S, txts,
                TextsDrawingDirection.LTtoRB, Side.W, 10, 0, 5);

            newObj.CopyView(src);
            newObj.SetValues(src.Sets, src.Values);

            return newObj;
        }


        public void CopyView(BarChart src)
        {

            // The area view is copied first because the scale positions below are computed from
            // this chart's area after the copy.
            pureArea.CopyView(src.MainArea);
            Rectangle rcArea = MainArea.Area;

            // text scale
            TextScale gsTXT_src = src.TextScale;
            // The source text scale is cloned and then re-placed along the same side, at the
            // source's gap, relative to this chart's area, keeping the source's ticks side.
            TextScale tsTXT_new = gsTXT_src.Clone;

            int nSPR = src.SpaceToTextScale;
            Side sdTCKS = gsTXT_src.TicksSide;
            Side sdTXTS = src.TextScaleSide;
            switch (sdTXTS)
            {
                case Side.N:
                    nSPR = rcArea.Top - nSPR;
                    tsTXT_new.SetEndPoints(new Point(rcArea.Left, nSPR),
                        new Point(rcArea.Right, nSPR), sdTCKS);
                    break;
                case Side.S:
                    nSPR = rcArea.Bottom + nSPR;
                    tsTXT_new.SetEndPoints(new Point(rcArea.Left, nSPR),
                        new Point(rcArea.Right, nSPR), sdTCKS);
                    break;
                case Side.W:
                    nSPR = rcArea.Left - nSPR;
                    tsTXT_new.SetEndPoints(new Point(nSPR, rcArea.Top),
                        new Point(nSPR, rcArea.Bottom), sdTCKS);
                    break;
                case Side.E:
                    nSPR = rcArea.Right + nSPR;
                    tsTXT_new.SetEndPoints(new Point(nSPR, rcArea.Top),
                        new Point(nSPR, rcArea.Bottom), sdTCKS);
                    break;
            }
            this.scaleText = tsTXT_new;
            sideTextScale = sdTXTS;


            // value scale
            NumScale gsVRS_src = src.NumScale;
            // Same re-placement for a clone of the source's numeric scale.
            NumScale tsVRS_new = gsVRS_src.Clone;

            nSPR = src.SpaceToNumScale;
            sdTCKS = gsVRS_src.TicksSide;
            sdTXTS = src.NumScaleSide;
            switch (sdTXTS)
            {
                case Side.N:
                    nSPR = rcArea.Top - nSPR;
                    tsVRS_new.SetEndPoints(new Point(rcArea.Left, nSPR), new Point(
                        rcArea.Right, nSPR), sdTCKS);
                    break;
                case Side.S:
                    nSPR = rcArea.Bottom + nSPR;
                    tsVRS_new.SetEndPoints(new Point(rcArea.Left, nSPR),
                        new Point(rcArea.Right, nSPR), sdTCKS);
                    break;
                case Side.W:
                    nSPR = rcArea.Left - nSPR;
                    tsVRS_new.SetEndPoints(new Point(nSPR, rcArea.Top),
                        new Point(nSPR, rcArea.Bottom), sdTCKS);
                    break;
                case Side.E:
                    nSPR = rcArea.Right + nSPR;
                    tsVRS_new.SetEndPoints(new Point(nSPR, rcArea.Top), 
                        new Point(nSPR, rcArea.Bottom), sdTCKS);
                    break;
            }
            this.scaleNum = tsVRS_new;
            sideNumScale = sdTXTS;


            title.Copy(src.Title);
            bShowTextScale = src.ShowTextScale;
            bShowNumScale = src.ShowNumScale;
            bShowTitle = src.ShowTitle;

            this.nSpaceToTextScale = src.SpaceToTextScale;
            this.nSpaceToNumScale = src.SpaceToNumScale;

            // The coefficients are written straight into the fields, so the setters' title
            // repositioning does not run; the title keeps the placement copied from the source.
            this.fAnchorTitleXcoef = src.AnchorTitleXcoef;
            this.fAnchorTitleYcoef = src.AnchorTitleYcoef;

            // If the source's pair fails the checks, the placeholder's current fractions stay.
            this.FillCoefficients(src.StartSpace, src.ColoredPart);
            this.fBaseLevel = src.BaseLevel;

        }

        /// <summary>
        /// Only the main area rectangle takes part in the contour, so resizing by its points
        /// changes the area, and MoveContourPoint then drags the scales along.
        /// </summary>
        public override void DefineContour()
        {
            this.contour = new Contour(MainArea.Area, ContourResize.Any, 4);
        }
        
        /// <summary>
        /// Every part moves by the same offset, so the gaps and relative layout stay unchanged.
        /// </summary>
        public override void Move(int cx, int cy)
        {
            pureArea.Move(cx, cy);
            scaleText.Move(cx, cy);
            scaleNum.Move(cx, cy);
            title.Move(cx, cy);
        }

        /// <summary>
        /// Resizes the area from contour point i and returns true if any edge moved. Each edge
        /// change is applied only if the new width or height stays at least PureGrArea.MinSize. A
        /// moving edge carries along the scale on that side (the text scale is tested first), and
        /// whichever scale runs along that edge has its matching end point moved by the same
        /// amount. Example: i == 0 with cy = 10 on a 200-pixel-high area gives height 190 and a top
        /// edge 10 lower; a text scale on N moves down 10, otherwise the vertical scale's PointLT.Y
        /// increases by 10.
        /// </summary>
        public override bool MoveContourPoint(int i, int cx, int cy, Point ptM,
            MouseButtons mb)
        {

            bool b = false;

            Rectangle rcArea = pureArea.Area;
            // Point 0 moves the top edge and then the left edge; the second check uses the
            // rectangle already updated by the first.
            if (i == 0) { // LT
				if (rcArea.Height - cy >= PureGrArea.MinSize) {
					rcArea.Y += cy; rcArea.Height -= cy; pureArea.Area = rcArea;
					if (sideTextScale == Side.N)
						scaleText.Move(0, cy);
					else if (sideNumScale == Side.N)
						scaleNum.Move(0, cy);
					if (sideTextScale == Side.W || sideTextScale == Side.E)
						scaleText.PointLT = new Point(scaleText.PointLT.X, scaleText.PointLT.Y + cy);
					else
						scaleNum.PointLT = new Point(scaleNum.PointLT.X, scaleNum.PointLT.Y + cy);
                    b = true;
				}
				if (rcArea.Width - cx >= PureGrArea.MinSize) {
					rcArea.X += cx; rcArea.Width -= cx; pureArea.Area = rcArea;
					if (sideTextScale == Side.W)
						scaleText.Move(cx, 0);
					else if (sideNumScale == Side.W)
						scaleNum.Move(cx, 0);
					if (sideTextScale == Side.N || sideTextScale == Side.S)
						scaleText.PointLT = new Point(scaleText.PointLT.X + cx, scaleText.PointLT.Y);
					else
						scaleNum.PointLT = new Point(scaleNum.PointLT.X + cx, scaleNum.PointLT.Y);
                    b = true;
				}
			}
			else if (i == 1) { // LC
				// Point 1 moves only the top edge.
				if (rcArea.Height - cy >= PureGrArea.MinSize) {
					rcArea.Y += cy; rcArea.Height -= cy; pureArea.Area = rcArea;
					if (sideTextScale == Side.N)
						scaleText.Move(0, cy);
					else if (sideNumScale == Side.N)
						scaleNum.Move(0, cy);
					if (sideTextScale == Side.W || sideTextScale == Side.E)
						scaleText.PointLT = new Point(scaleText.PointLT.X, scaleText.PointLT.Y + cy);
					else
						scaleNum.PointLT = new Point(scaleNum.PointLT.X, scaleNum.PointLT.Y + cy);
                    b = true;
				}
			}
			else if (i == 2) { // LB
				// Point 2 moves the top edge and the right edge; a right-edge change moves a scale
				// on E and stretches the horizontal scale's PointRB.
				if (rcArea.Height - cy >= PureGrArea.MinSize) {
					rcArea.Y += cy; rcArea.Height -= cy; pureArea.Area = rcArea;
					if (sideTextScale == Side.N)
						scaleText.Move(0, cy);
					else if (sideNumScale == Side.N)
						scaleNum.Move(0, cy);
					if (sideTextScale == Side.W || sideTextScale == Side.E)
						scaleText.PointLT = new Point(scaleText.PointLT.X, scaleText.PointLT.Y + cy);
					else
						scaleNum.PointLT = new Point(scaleNum.PointLT.X, scaleNum.PointLT.Y + cy);
                    b = true;
				}
				if (rcArea.Width + cx >= PureGrArea.MinSize) {
					rcArea.Width += cx; pureArea.Area = rcArea;
					if (sideTextScale == Side.E)
						scaleText.Move(cx, 0);
					else if (sideNumScale == Side.E)
						scaleNum.Move(cx, 0);
					if (sideTextScale == Side.N || sideTextScale == Side.S)
						scaleText.PointRB = new Point(scaleText.PointRB.X + cx, scaleText.PointRB.Y);
					else
						scaleNum.PointRB = new Point(scaleNum.PointRB.X + cx, scaleNum.PointRB.Y);
                    b = true;
				}
			}
			else if (i == 3) { // RT
				// Point 3 moves only the right edge.
				if (rcArea.Width + cx >= PureGrArea.MinSize) {
					rcArea.Width += cx; pureArea.Area = rcArea;
					if (sideTextScale == Side.E)
						scaleText.Move(cx, 0);
					else if (sideNumScale == Side.E)
						scaleNum.Move(cx, 0);
					if (sideTextScale == Side.N || sideTextScale == Side.S)
						scaleText.PointRB = new Point(scaleText.PointRB.X + cx, scaleText.PointRB.Y);
					else
						scaleNum.PointRB = new Point(scaleNum.PointRB.X + cx, scaleNum.PointRB.Y);
                    b = true;
				}
			}
			else if (i == 4) { // RC
				// Point 4 moves the right edge and the bottom edge.
				if (rcArea.Width + cx >= PureGrArea.MinSize) {
					rcArea.Width += cx; pureArea.Area = rcArea;
					if (sideTextScale == Side.E)
						scaleText.Move(cx, 0);
					else if (sideNumScale == Side.E)
						scaleNum.Move(cx, 0);
					if (sideTextScale == Side.N || sideTextScale == Side.S)
						scaleText.PointRB = new Point(scaleText.PointRB.X + cx, scaleText.PointRB.Y);
					else
						scaleNum.PointRB = new Point(scaleNum.PointRB.X + cx, scaleNum.PointRB.Y);
                    b = true;
				}
				if (rcArea.Height + cy >= PureGrArea.MinSize) {
					rcArea.Height += cy; pureArea.Area = rcArea;
					if (sideTextScale == Side.S)
						scaleText.Move(0, cy);
					else if (sideNumScale == Side.S)
						scaleNum.Move(0, cy);
					if (sideTextScale == Side.W || sideTextScale == Side.E)
						scaleText.PointRB = new Point(scaleText.PointRB.X, scaleText.PointRB.Y + cy);
					else
						scaleNum.PointRB = new Point(scaleNum.PointRB.X, scaleNum.PointRB.Y + cy);
                    b = true;
				}
			}
			else if (i == 5) { // RB
				// Point 5 moves only the bottom edge.
				if (rcArea.Height + cy >= PureGrArea.MinSize) {
					rcArea.Height += cy; pureArea.Area = rcArea;
					if (sideTextScale == Side.S)
						scaleText.Move(0, cy);
					else if (sideNumScale == Side.S)
						scaleNum.Move(0, cy);
					if (sideTextScale == Side.W || sideTextScale == Side.E)
						scaleText.PointRB = new Point(scaleText.PointRB.X, scaleText.PointRB.Y + cy);
					else
						scaleNum.PointRB = new Point(scaleNum.PointRB.X, scaleNum.PointRB.Y + cy);
                    b = true;
				}
			}
			else if (i == 6) { // CB
				// Point 6 moves the bottom edge and the left edge.
				if (rcArea.Height + cy >= PureGrArea.MinSize) {
					rcArea.Height += cy; pureArea.Area = rcArea;
					if (sideTextScale == Side.S)
						scaleText.Move(0, cy);
					else if (sideNumScale == Side.S)
						scaleNum.Move(0, cy);
					if (sideTextScale == Side.W || sideTextScale == Side.E)
						scaleText.PointRB = new Point(scaleText.PointRB.X, scaleText.PointRB.Y + cy);
					else
						scaleNum.PointRB = new Point(scaleNum.PointRB.X, scaleNum.PointRB.Y + cy);
                    b = true;
				}
				if (rcArea.Width - cx >= PureGrArea.MinSize) {
					rcArea.X += cx; rcArea.Width -= cx; pureArea.Area = rcArea;
					if (sideTextScale == Side.W)
						scaleText.Move(cx, 0);
					else if (sideNumScale == Side.W)
						scaleNum.Move(cx, 0);
					if (sideTextScale == Side.N || sideTextScale == Side.S)
						scaleText.PointLT = new Point(scaleText.PointLT.X + cx, scaleText.PointLT.Y);
					else
						scaleNum.PointLT = new Point(scaleNum.PointLT.X + cx, scaleNum.PointLT.Y);
                    b = true;
				}
			}
			else if (i == 7) { // CT
				// Point 7 moves only the left edge.
				if (rcArea.Width - cx >= PureGrArea.MinSize) {
					rcArea.X += cx; rcArea.Width -= cx; pureArea.Area = rcArea;
					if (sideTextScale == Side.W)
						scaleText.Move(cx, 0);
					else if (sideNumScale == Side.W)
						scaleNum.Move(cx, 0);
					if (sideTextScale == Side.N || sideTextScale == Side.S)
						scaleText.PointLT = new Point(scaleText.PointLT.X + cx, scaleText.PointLT.Y);
					else
						scaleNum.PointLT = new Point(scaleNum.PointLT.X + cx, scaleNum.PointLT.Y);
                    b = true;
				}
			}

			// The title anchor is recomputed even when no edge moved, so it always follows the
			// stored coefficients.
			title.Anchor = TitleAnchorPoint;
            return b;
		}

        /// <summary>
        /// Draws back to front: the area with grid lines at the numeric scale's tick coordinates,
        /// then the bars, then the shown scales and the title on top. Bars are skipped, but
        /// everything else is still drawn, when the value array is missing or shorter than sets ×
        /// segments; for example 2 sets with 3 texts and only 5 values draws no bars.
        /// </summary>
        public void Draw(Graphics grfx)
        {

            int[] iaNL = scaleNum.GetTickCoordinates();

            pureArea.Draw(grfx,
                sideTextScale, scaleText.Segments, scaleText.TextsDrawingDirection,
                sideNumScale, iaNL);

            if (this.TextScale != null && this.TextScale.Texts != null)
                nSegments = this.TextScale.Texts.Length;

            if (nSets >= 1 && nSegments >= 1 && fVal != null && 
                fVal.Length >= nSets * nSegments)
            {
                Side sideFilling;
                ValuesOnBorders fLims;
                // The fill side follows the drawing direction of the texts. For a vertical text
                // line the numeric limits go into the last two ValuesOnBorders arguments, and for
                // a horizontal one into the first two, so the values run along the axis
                // perpendicular to the texts.
                if (this.TextScale.LineDirection == Side.W) // Texts are in a vertical line
                {
                    if (this.TextScale.TextsDrawingDirection == TextsDrawingDirection.LTtoRB)
                        sideFilling = Side.W;
                    else // RBtoLT
                        sideFilling = Side.E;
                    fLims = new ValuesOnBorders(0, 0, this.NumScale.ValueLT, this.NumScale.ValueRB);
                }
                else // Texts are in a horizontal line
                {
                    if (this.TextScale.TextsDrawingDirection == TextsDrawingDirection.LTtoRB)
                        sideFilling = Side.N;
                    else // RBtoLT
                        sideFilling = Side.S;
                    fLims = new ValuesOnBorders(this.NumScale.ValueLT, this.NumScale.ValueRB, 0, 0);
                }
                pureArea.DrawBarChart(grfx,
                    this.fVal, nSets, nSegments, this.fBaseLevel,
                    sideFilling, fLims,
                    this.fStartSpace, this.fColoredPart);
            }

            if (bShowTextScale)
                scaleText.Draw(grfx);

            if (bShowNumScale)
                scaleNum.Draw(grfx);

            if (bShowTitle)
                title.Draw(grfx);

            // Keeps an open parameters form's preview in step with each redraw.
            if (formGeneralParams != null)
                formGeneralParams.RedrawSketch();
        }

        /// <summary>
        /// Stores and draws new values only when texts exist and the array holds at least sets ×
        /// texts numbers (for example at least 8 for 2 sets and 4 texts); otherwise it returns
        /// without drawing anything.
        /// </summary>
        public void Draw(Graphics grfx, int sets, double[] values)
        {
            if (this.TextScale != null && this.TextScale.Texts != null)
            {
                nSegments = this.TextScale.Texts.Length;
        
                if (sets >= 1 && nSegments >= 1 && values != null && 
                    values.Length >= sets * nSegments)
                {
                    this.SetValues(sets, values);
                    this.Draw(grfx);
                }
            }
        }

        /// <summary>
        /// Replaces the scale's texts first, so the segment count and the length check below use
        /// the new labels; a null or empty text array draws nothing.
        /// </summary>
        public void Draw(Graphics grfx, string[] txts, int sets, double[] values)
        {
            if (this.TextScale != null && txts != null && txts.Length >= 1)
            {
                this.TextScale.Texts = txts;
                this.nSegments = this.TextScale.Texts.Length;
                this.Draw(grfx, sets, values);
            }
        }

        /// <summary>
        /// Does something only for MainArea and FullPlotArea. The chart is rendered into a bitmap
        /// as large as Frame's right and bottom edges, so that drawing at its own coordinates lands
        /// in place, and then the wanted rectangle is cut out into a second bitmap that goes to the
        /// clipboard.
        /// </summary>
        public void IntoClipboard(CopyPart copypart, CopyBackType backtype)
        {
            if (copypart == CopyPart.MainArea || copypart == CopyPart.FullPlotArea)
            {
                // image into the clipboard
                Rectangle rcFull = this.Frame;
                // prepare big workspace
                Bitmap bmFull = new Bitmap(rcFull.Right, rcFull.Bottom);
                Graphics grfxFull = Graphics.FromImage(bmFull);
                grfxFull.Clear(Color.White);
                Rectangle rcRdct = Rectangle.Empty;
                // For the main area a copy is drawn with the scales, title, both grids and all
                // four borders hidden, so only the background and the bars remain; the white-paper
                // option repaints only the copy's background.
                if (copypart == CopyPart.MainArea)
                {
                    rcRdct = MainArea.Area;
                    BarChart onlyMain = Copy(this);
                    switch (backtype)
                    {
                        case CopyBackType.WhitePaper:
                            onlyMain.MainArea.BackColor = Color.White;
                            break;
                        case CopyBackType.Original:
                            break;
                    }
                    
                    onlyMain.ShowNumScale = false;
                    onlyMain.ShowTextScale = false;
                    onlyMain.ShowTitle = false;
                    onlyMain.MainArea.ShowArgGrid = false;
                    onlyMain.MainArea.ShowValGrid = false;

                    onlyMain.MainArea.ShowBorders =
                        new bool[] { false, false, false, false }; // NWSE 
                    onlyMain.Draw(grfxFull);
                }
                else // CopyPart.FullPlotArea
                {
                    rcRdct = this.Frame;
                    // Drawing through a copy for the white-paper case leaves this chart's own
                    // background color untouched.
                    switch (backtype)
                    {
                        case CopyBackType.Original:
                            Draw(grfxFull);
                            break;
                        case CopyBackType.WhitePaper:
                            BarChart temp = BarChart.Copy(this);
                            temp.MainArea.BackColor = Color.White;
                            temp.Draw(grfxFull);
                            break;
                    }
                }
                Bitmap bm = new Bitmap(rcRdct.Width, rcRdct.Height);
                Graphics grfx = Graphics.FromImage(bm);
                grfx.Clear(Color.White);
                // Copies the rcRdct region of the full bitmap to the origin of the smaller one,
                // trimming everything outside that rectangle.
                grfx.DrawImage(bmFull, 0, 0, rcRdct, GraphicsUnit.Pixel);
                grfx.Dispose();
                grfxFull.Dispose();
                bmFull.Dispose();
                Clipboard.Clear();
                // With copy set to true, the data stays on the clipboard after the application
                // exits, so the local bitmap can be disposed right after.
                Clipboard.SetDataObject(bm, copy: true);
                bm.Dispose();
            }
        }

        /// <summary>
        /// Opens a new modeless parameters form only when GeneralParamsForm is null; an empty title
        /// becomes "BarChart", and the optional handlers are attached to the form's Changed and
        /// Closed events before it is shown.
        /// </summary>
        public void ParametersDialog(Form formOwner,
            OnParamForm onChanged, OnParamForm onClosed, string strTitle)
        {

            if (this.GeneralParamsForm == null)
            {
                Form_BarChartParams paramForm = new Form_BarChartParams();
                if (String.IsNullOrEmpty(strTitle))
                    strTitle = "BarChart";
                paramForm.InitParams(this, strTitle);
                paramForm.Owner = formOwner;
                if (onChanged != null)
                    paramForm.Changed += new EventHandler(onChanged);
                if (onClosed != null)
                    paramForm.Closed += new EventHandler(onClosed);
                paramForm.Show();
            }
        }

        /// <summary>
        /// Closes the text-scale form and both numeric-scale forms if they are open;
        /// GeneralParamsForm is not touched here.
        /// </summary>
        public void CloseTuningForms()
        {

            if (this.TextScale.ParamsForm != null)
                this.TextScale.ParamsForm.Close();

            if (this.NumScale.HorParamsForm != null)
                this.NumScale.HorParamsForm.Close();

            if (this.NumScale.VerParamsForm != null)
                this.NumScale.VerParamsForm.Close();

        }

        public void IntoRegistry(RegistryKey regkey, string strAdd)
        {
            // The order of these 22 strings is the format that the registry constructor reads back
            // by index: 0 to 3 area, 4 and 5 sides, 6 text count, 7 to 9 numeric scale values and
            // step, 10 to 12 show flags, 13 and 14 gaps, 15 and 16 title coefficients, 17 to 19
            // fill and base level, 20 and 21 sets and segments.
            string[] sz = new string[] {
                pureArea.Area.X.ToString(),
                pureArea.Area.Y.ToString(),
                pureArea.Area.Width.ToString(),
                pureArea.Area.Height.ToString(),
                ((int)sideTextScale).ToString(), 
                ((int)sideNumScale).ToString(),
                TextScale.Segments.ToString(),
                NumScale.ValueLT.ToString(),
                NumScale.ValueRB.ToString(),
                NumScale.GridStep.ToString(),
                bShowTextScale.ToString(),
                bShowNumScale.ToString(),
                bShowTitle.ToString(),
                nSpaceToTextScale.ToString(),
                nSpaceToNumScale.ToString(),
                fAnchorTitleXcoef.ToString(),
                fAnchorTitleYcoef.ToString(),
                fStartSpace.ToString(),
                fColoredPart.ToString(),
                fBaseLevel.ToString(),
                nSets.ToString(),
                nSegments.ToString()
            };

            regkey.SetValue(nameFullBarChart + strAdd, sz, RegistryValueKind.MultiString);
            string[] vals;
            if (fVal != null)
            {
                // Values are stored as a count followed by each value: six values give seven
                // strings starting with "6", and no array gives just "0".
                vals = new string[fVal.Length + 1];
                vals[0] = fVal.Length.ToString();
                for (int iV = 0; iV < fVal.Length; iV++)
                    vals[iV + 1] = fVal[iV].ToString();
            }
            else
                vals = new string[] { "0" };
            
            regkey.SetValue(nameBarChartValues + strAdd, vals, RegistryValueKind.MultiString);

            // Each part then stores its own view data under the same suffix, which the registry
            // constructor loads back through FromRegistry.
            this.MainArea.IntoRegistry(regkey, strAdd);
            this.TextScale.IntoRegistry(regkey, strAdd);
            this.NumScale.IntoRegistry(regkey, strAdd);
            this.Title.IntoRegistry(regkey, strAdd);

        }

        /// <summary>
        /// Rebuilds a chart from values written by IntoRegistry: the saved numbers give the
        /// geometry, placeholder texts and scale settings, then each part's FromRegistry restores
        /// its view, and finally the gaps are measured again from the loaded positions.
        /// </summary>
        public BarChart(RegistryKey regkey, string strAdd)
        {

            ///////////////////////////////////////////////////////////////////////////////
            // PLOT PARAMETERS
            ///////////////////////////////////////////////////////////////////////////////
			Rectangle rcMain; int nIND; // auxiliary variables

            Point pL1, pL2;

            string[] sz1 = (string[]) regkey.GetValue(nameFullBarChart + strAdd);
            if (sz1 == null || sz1.Length < 22)     // nothing saved: a chart with the sides, texts and values that Copy starts from
                sz1 = new string[] { "0", "0", "300", "200", ((int)Side.S).ToString(), ((int)Side.W).ToString(), "3",
                                     "10", "0", "5", "True", "True", "True", "0", "0", fAnchorTitleXcoef.ToString(),
                                     fAnchorTitleYcoef.ToString(), "0", fColoredPart.ToString(), "0", "0", "3" };
            if (sz1 != null && sz1.Length >= 22)
            {
                rcMain = new Rectangle(Convert.ToInt32(sz1[0]), Convert.ToInt32(sz1[1]),
                                       Convert.ToInt32(sz1[2]), Convert.ToInt32(sz1[3])); // pureArea.Area.X, etc.
                pureArea = new BarChartArea(rcMain);
                nSpaceToTextScale = Convert.ToInt32(sz1[13]);

                sideTextScale = (Side)Convert.ToInt32(sz1[4]);

                // Same placement of the text scale as in the first constructor, but with no
                // drawing-direction swap and with TextBasicPoint.M; the ticks side is the side
                // opposite the saved one.
                switch (sideTextScale)
                {
                    case Side.S:
                        nIND = rcMain.Bottom + nSpaceToTextScale;
                        pL1 = new Point(rcMain.Left, nIND);
                        pL2 = new Point(rcMain.Right, nIND);
    					break;
    				case Side.N:
                        nIND = rcMain.Top - nSpaceToTextScale;
                        pL1 = new Point(rcMain.Left, nIND);
                        pL2 = new Point(rcMain.Right, nIND);
                        break;
                    case Side.W:
                        nIND = rcMain.Left - nSpaceToTextScale;
                        pL1 = new Point(nIND, rcMain.Top);
                        pL2 = new Point(nIND, rcMain.Bottom);
                        break;
                    default: // East
                        nIND = rcMain.Right + nSpaceToTextScale;
                        pL1 = new Point(nIND, rcMain.Top);
                        pL2 = new Point(nIND, rcMain.Bottom);
                        break;
                }

                // The saved text count only sizes the scale here, with blank strings in every
                // slot.
                int nV = Convert.ToInt32(sz1[6]);
                string[] strasFL = new string[nV];
                for (int i = 0; i < nV; i++)
                    strasFL[i] = " ";

                int nLW = 0;
                int nTK = 0;
                int nTXT = 0;
                scaleText = new TextScale(strasFL, pL1, pL2,
					Auxi_Common.OppositeSide(sideTextScale), TextBasicPoint.M,
        			nLW, nTK, nTXT);

                nSpaceToNumScale = Convert.ToInt32(sz1[14]);

                sideNumScale = (Side)Convert.ToInt32(sz1[5]);

                switch (sideNumScale)
                {
                    case Side.S:
                        nIND = rcMain.Bottom + nSpaceToNumScale;
                        pL1 = new Point(rcMain.Left, nIND);
                        pL2 = new Point(rcMain.Right, nIND);
                        break;
                    case Side.N:
                        nIND = rcMain.Top - nSpaceToNumScale;
                        pL1 = new Point(rcMain.Left, nIND);
                        pL2 = new Point(rcMain.Right, nIND);
                        break;
                    case Side.W:
                        nIND = rcMain.Left - nSpaceToNumScale;
                        pL1 = new Point(nIND, rcMain.Top);
                        pL2 = new Point(nIND, rcMain.Bottom);
                        break;
                    default: // East
                        nIND = rcMain.Right + nSpaceToNumScale;
                        pL1 = new Point(nIND, rcMain.Top);
                        pL2 = new Point(nIND, rcMain.Bottom);
                        break;
                }

                nLW = 0;
                nTK = 0;
                nTXT = 0;
                // Numeric scale limits and step come from entries 7 to 9; the ticks side N and
                // basic point M are fixed values passed at this stage.
                scaleNum = new NumScale(Convert.ToDouble(sz1[7]), Convert.ToDouble(sz1[8]), 
                    Convert.ToDouble(sz1[9]), //GridStep
                    false, false,
                    pL1, pL2, Side.N, TextBasicPoint.M,
                    nLW, nTK, nTXT);

                // The show flags go through the properties, whose setters only store the value.
                ShowTextScale = Convert.ToBoolean(sz1[10]);
                ShowNumScale = Convert.ToBoolean(sz1[11]);
                ShowTitle = Convert.ToBoolean(sz1[12]);
                fAnchorTitleXcoef = Convert.ToDouble(sz1[15]);
                fAnchorTitleYcoef = Convert.ToDouble(sz1[16]);
                // Title anchor computed from the saved coefficients against the rebuilt area,
                // truncated to whole pixels.
                title = new Title(new Point(rcMain.Left + (int)(rcMain.Width * fAnchorTitleXcoef),
					rcMain.Top + (int)(rcMain.Height * fAnchorTitleYcoef)), 0);

                this.fStartSpace = Convert.ToDouble(sz1[17]);
                this.fColoredPart = Convert.ToDouble(sz1[18]);
                this.fBaseLevel = Convert.ToDouble(sz1[19]);
                this.nSets = Convert.ToInt32(sz1[20]);
                this.nSegments = Convert.ToInt32(sz1[21]);

            }

            string[] sz2 = (string[])regkey.GetValue(nameBarChartValues + strAdd);
            // The array is accepted only when its leading count matches the number of entries that
            // follow. Example: "6" plus six numbers gives six values; "6" plus five gives null;
            // the single "0" saved for a missing array also gives null.
            if (sz2 != null && sz2.Length > 1)
            {
                int nLen = Convert.ToInt32(sz2[0]);
                if (nLen == sz2.Length - 1)
                {
                    fVal = new double[nLen];
                    for (int iV = 0; iV < nLen; iV++)
                        fVal[iV] = Convert.ToDouble(sz2[iV+1]);
                }
                else
                    fVal = null;
            }
            else
                fVal = null;


            // View data from the Registry
            MainArea.FromRegistry(regkey, strAdd);

            // The parts load their view data after they are all constructed; the gap measurement
            // below depends on the positions these loads leave.
            TextScale.FromRegistry(regkey, strAdd);

            NumScale.FromRegistry(regkey, strAdd);

            Title.FromRegistry(regkey, strAdd);

            // fine-tune auxiliary
            rcMain = MainArea.Area;
            // The gaps are measured again from the loaded text scale start point and area,
            // replacing entries 13 and 14. Example: on S with area Bottom 250 and PointLT.Y 262,
            // the gap becomes 12.
            Point pES = TextScale.PointLT;
            switch (sideTextScale)
            {
                case Side.S:
                    nSpaceToTextScale = pES.Y - rcMain.Bottom;
					break;
				case Side.N:
                    nSpaceToTextScale = rcMain.Top - pES.Y;
					break;
                case Side.W:
                    nSpaceToTextScale = rcMain.Left - pES.X;
					break;
                case Side.E:
                    nSpaceToTextScale = pES.X - rcMain.Right;
					break;
            }

            // Same re-measurement for the numeric scale, using its loaded PointLT against the
            // loaded area.
            pES = NumScale.PointLT;
            switch (sideNumScale)
            {
                case Side.S:
                    nSpaceToNumScale = pES.Y - rcMain.Bottom;
					break;
				case Side.N:
                    nSpaceToNumScale = rcMain.Top - pES.Y;
					break;
                case Side.W:
                    nSpaceToNumScale = rcMain.Left - pES.X;
					break;
                case Side.E:
                    nSpaceToNumScale = pES.X - rcMain.Right;
					break;
            }
        }
    }
}
