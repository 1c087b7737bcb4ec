using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
	/// <summary>
	/// Editing form for one Ring. Every edit goes straight to the ring, then Changed is raised so
	/// the owner can redraw. The form registers itself in ring.ParamsForm and clears it on closing.
	/// </summary>
	public class Form_RingParams : Form
	{
		List<ColorRect> crSample = new List<ColorRect>();
		Mover Movers = new Mover();

		// Ring, ring`s form identifiers:
		Ring ring;
		/// <summary>
		/// Raised after each change to the ring. The code checks it for null because it may have no
		/// subscribers.
		/// </summary>
		public event EventHandler Changed;

		// drawing parameters:
		Point ptCenter_Sketch;
		int nInRadius_Sketch;
		int nOutRadius_Sketch;
		Point ptLT_clrsample;
		int nW_clrsample, nH_clrsample, space_clrsample;
		Size  sizeMouseToPoint;

		string        strSample   = "Sample";
		Font          fontSample  = new Font("Courier", 12);
		SizeF         sizefSample;
		/// <summary>
		/// Nine points from TextGeometry. Index 4 is the center, and 0, 2, 8 and 6 are the corners.
		/// </summary>
		Point[] ptSample = new Point[9];

		Point[] ptSampleFrame = new Point[4];  // text rectangle vertices
		Color clrAuxi = Color.Blue;
		MovingText movingtext;

		Point ptTitleMark;       // title's locator
		bool  bCaughtTitle;      // title's locator was selected
		int   nMinToRotCenter = 4;  // minimum of pixels between locator and center ring to make rotating radii
		int   nClrMarkRadius  = 4; // title's locator radius
		int   nDblClrInnerRad,   // radius of double-colored circle - text locator radii
			  nDblClrOuterRad;   // inner and outer included
		Color clrInner,          // double-colored circle - text locator colors
			  clrOuter;
		/// <summary>
		/// Set on right-press and subtracted on every move, so rotation is relative to where the
		/// press started, not absolute.
		/// </summary>
		double fAngleCompensation; // first text-angle reading - used in mouse-move only
		// needed only for texts` rotation, to save
		// center rotation direction parallel to 
		// ptCenter - ptTitleMark

		FrameFromControl frameTextsView,
						 frameTitle;
		/// <summary>
		/// ClientSizeChanged can fire during InitializeComponent, before the frames exist.
		/// </summary>
		bool bFramesDefined;
		/// <summary>
		/// Filling the minimum text boxes in InitParams raises TextChanged. Those handlers do
		/// nothing until this flag is set, so loading the form never resizes the ring.
		/// </summary>
		bool bInitialControlsSet;

		// 
		// texts-font frames stuff:
		///////////////////////
		public Form_RingParams()
		{
			InitializeComponent();

			bCaughtTitle = false;
			nDblClrInnerRad = 3;
			nDblClrOuterRad = 6;
			clrInner = Color.White;
			clrOuter = Color.Blue;

			checkTitle.ForeColor = SystemColors.Highlight;
		
			// TEXTS GROUP's frame
			frameTextsView = new FrameFromControl(checkTextsView, listTexts.Right + 10, panelColors.Right, checkFixedTextsAngles.Bottom + 8);

			// TITLE's frame 
			frameTitle = new FrameFromControl(checkTitle, panelSketch.Left, frameTextsView.Right, textTitle.Bottom + 10);

			bFramesDefined = true;
		}
		//
		private void OnFormClosing(Object sender, FormClosingEventArgs e)
		{
			ring.ParamsForm = null;  // ring shouldn`t know about this closed form
		}

		private void OnClientSizeChanged(object sender, EventArgs e)
		{
			if (bFramesDefined)
			{
				// The frame's top runs through the vertical middle of the title check box.
				frameTitle.Top = (checkTitle.Top + checkTitle.Bottom) / 2;
				frameTitle.Bottom = textTitle.Bottom + 10;
				this.Invalidate();
			}
		}
		private void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			// frames:
			frameTextsView.Draw(g);
			frameTitle.Draw(g);
		}
		//
		public void InitParams(Ring ringSrc, string strTitle)
		{
			ring = ringSrc;

			// set title:
			if (!string.IsNullOrEmpty(strTitle))
				this.Text = strTitle;

			// "Sample" string size:
			Auxi_Drawing.MeasureString(this, strSample, fontSample, out sizefSample);

			// minimum radius and width:
			positiveMinInRadius.Text = ring.MinimumInsideRadius.ToString();
			positiveMinRingWidth.Text = ring.MinimumWidth.ToString();
			
			// texsts:
			FillListTexts();

			// setting all controls for current Ring
			checkTextsView.Checked = ring.ShowTexts;
			// This cast relies on the combo items being listed in the same order as the
			// RoundPlotTextView values. The handler for this combo casts back the same way.
			comboTextsView.SelectedIndex = (int)ring.TextsView;  // couldn`t know if modified
			checkFixedTextsAngles.Checked = ring.FixedAngleTexts;
			EnableTextsGroup();

			checkBorders.Checked = ring.ShowBorders;
			EnableBorderGroup();

			// title page
			checkTitle.Checked = ring.ShowTitle;
			textTitle.Text = ring.Title.Text;
			// This throws if the title angle is outside the designer range of -180 to 180.
			numericTitleAngle.Value = (decimal)ring.Title.Angle;
			EnableTitleGroup(); 

			// sets combo-box "descending values or not":
			checkValuesInOrder.Checked = Auxi_Common.DescendValues(ring.Values);

			// sketch parameters:
			SketchParameters();

			// tooltips:
			toolTip1.SetToolTip(buttonFlow, "Flip drawing direction");
			toolTip1.SetToolTip(btnUseAsDefault, "Use positioning as default");
			toolTip1.SetToolTip(btnAllTextsClr, "All texts color");
			toolTip1.SetToolTip(labelTextAngle, "Shown text's angle");

			toolTip1.SetToolTip(buttonLogo, Auxi_Common.LogoText);
			//
			toolTip1.SetToolTip(btnBorderClr, Auxi_Convert.ClrToStr(ring.BorderColor, ColorStr.IN_ROWS));
			toolTip1.SetToolTip(btnTextsFont, Auxi_Convert.FontInDetails(ring.TextsFont));

			toolTip1.SetToolTip(btnTitleClr,  Auxi_Convert.ClrToStr(ring.Title.Color, ColorStr.IN_ROWS));
			toolTip1.SetToolTip(btnTitleFont, Auxi_Convert.FontInDetails(ring.Title.Font));

			// form:
			ring.ParamsForm = this;  // ring knows about the form now

			// colors
			listTexts.Items[0].Selected = true;
			RenewColorSamples();

			// flag done:
			bInitialControlsSet = true;
		}
		// check syncronizing for ring values and color and for panel  
		// Colors samples:
		//////////////////
		//
		private void RenewColorSamples()
		{
			// Movers refers to the old samples, so both lists are cleared together and rebuilt
			// from the ring.
			Movers.Clear();
			crSample.Clear();

			CreateColorSamples();
		}
		private void CreateColorSamples()
		{
			// Samples are 20 pixels high with 10-pixel gaps, starting at y=20. Sample i starts at
			// 20 + 30*i, so sample 2 is at y=80.
			nH_clrsample = 20;
			space_clrsample = nH_clrsample / 2;
			nW_clrsample = panelColors.Width;
			ptLT_clrsample = new Point(0, space_clrsample * 2);

			int i;
			// Colors and Values must hold at least Sectors entries.
			for (i = 0; i < ring.Sectors; i++)
				crSample.Add(new ColorRect(new Point(ptLT_clrsample.X,
													 ptLT_clrsample.Y + i * (nH_clrsample + space_clrsample)),
													 nW_clrsample, nH_clrsample, ring.Colors[i], ring.GetTextColor(i), Color.LightGray, true));

			// font same as form`s:
			for (i = 0; i < crSample.Count; i++)
			{
				crSample[i].Font = this.Font;
				// The value is rounded for display: 2.5 shows as 2, 3.5 shows as 4.
				crSample[i].Text = Convert.ToInt32(ring.Values[i]).ToString();
			}

			// Movers must get the samples in the same order as crSample, because
			// MouseUp_panelColors uses Movers.CaughtObject as an index into crSample and into the
			// ring's sectors.
			for (i = 0; i < crSample.Count; i++)
				Movers.Add(crSample[i]);  // graphical object
		}
		//
		// Sketch`s points for sample texts:
		////////////////////////////////////
		// list item selected changed, text changed, value chnaged,
		// text or comboBox changed
		private void SampleTextPoints(int iSector)
		{
			// iSector - index of text to show
			// 
			// calc position+angle:
			int nAngle, nShift, nTextAngle;
			double fPorportion, fFactor;
			PosToRing enPosition;
			//

			ring.TextParams(iSector, out nAngle, out enPosition, out fPorportion, out fFactor, out nShift, out nTextAngle);

			// center for sampling:
			Point ptCenter;
			int nRad;
			// Same radius scheme as in mouse-move. Inside is a fraction of the inner radius,
			// InRing is a fraction of the ring width, and Outside is pixels beyond the outer
			// radius. With inner 40, outer 100 and fFactor 0.5, the radius is 70.
			switch (enPosition)
			{
				case PosToRing.Inside:
					nRad = Convert.ToInt32(nInRadius_Sketch * fPorportion);
					break;
				case PosToRing.InRing:
					nRad = Convert.ToInt32(nInRadius_Sketch + (nOutRadius_Sketch - nInRadius_Sketch) * fFactor);
					break;
				case PosToRing.Outside:
				default:
					nRad = nOutRadius_Sketch + nShift;
					break;
			}
			ptCenter = Auxi_Geometry.EllipseBorder(ptCenter_Sketch, nRad, nRad, nAngle, 1); // on right

			// typed sample`s points:
			ptSample = Auxi_Drawing.TextGeometry(sizefSample, nTextAngle, ptCenter, TextBasicPoint.M);
			// Corners 0, 2, 8 and 6 are taken in order around the text, so InsideConvexPolygon
			// gets the vertices in sequence. Index 4 is the text center used for dragging and
			// rotation.
			ptSampleFrame[0] = ptSample[0];  // TL
			ptSampleFrame[1] = ptSample[2];  // TR
			ptSampleFrame[2] = ptSample[8];  // BR
			ptSampleFrame[3] = ptSample[6];  // BL
		}

		// list of texts:
		public void FillListTexts()
		{
			listTexts.Items.Clear();
			foreach (string strtext in ring.Texts)
				listTexts.Items.Add(strtext);
		}

		// set controls enabled sepending different check boxes
		// call from form-load & state-called functions:
		private void EnableBorderGroup()
		{
			btnBorderClr.Enabled   = ring.ShowBorders;
		}
		private void EnableTextsGroup()
		{
			comboTextsView.Enabled   = ring.ShowTexts;
			btnTextsFont.Enabled     = ring.ShowTexts;
			checkFixedTextsAngles.Enabled = ring.ShowTexts;

			if (!ring.ShowTexts)
				labelTextAngle.Text = "";
			labelTextAngle.Enabled = ring.ShowTexts;

		}
		private void EnableTitleGroup()
		{
			textTitle.Enabled    = ring.ShowTitle;
			btnTitleClr.Enabled  = ring.ShowTitle;
			btnTitleFont.Enabled = ring.ShowTitle;
			numericTitleAngle.Enabled = ring.ShowTitle;
		}
		//
		// look - feel group:
		/////////
		// button flow:
		private void Click_buttonFlow(object sender, EventArgs e)
		{
			ring.ChangeRotation();
			if (Changed != null)
				Changed(this, new EventArgs());
		}

		// button make current position as default:
		// button use as deafult:
		private void Click_btnUseAsDefault(object sender, EventArgs e)
		{
			// Only the selected text's placement and angle are copied to every sector. With no
			// selection nothing changes.
			if (listTexts.SelectedIndices.Count > 0)
			{
				int iSel = listTexts.SelectedIndices[0];
				switch (ring.GetTextPositioning(iSel))
				{
					case PosToRing.Inside:
						ring.IdenticalTextsPositions(PosToRing.Inside, ring.TextInnerCoef(iSel));
						break;
					case PosToRing.InRing:
						ring.IdenticalTextsPositions(PosToRing.InRing, ring.TextInRingCoef(iSel));
						break;
					case PosToRing.Outside:
						ring.IdenticalTextsPositions(PosToRing.Outside, ring.TextOutsideShift(iSel));
						break;
				}

				// angle:
				int nAngle = ring.TextAngle(iSel);
				for (int iSector = 0; iSector < ring.Sectors; iSector++)
					ring.SetTextAngle(iSector, nAngle);

				// refresh:
				if (Changed != null)
					Changed(this, new EventArgs());
			}
		}

		// Borders and texts group:
		private void CheckedChanged_checkBorders(object sender, EventArgs e)
		{
			ring.ShowBorders = ((CheckBox)sender).Checked;
			EnableBorderGroup();
			if (Changed != null)
				Changed(this, new EventArgs());
		}
		private void CheckedChanged_checkTexts(object sender, EventArgs e)  // comboBox option also
		{
			// ring:
			ring.ShowTexts = ((CheckBox)sender).Checked;
			ShowTextAngle();  // may be changed

			// refresh the form and parent-form
			EnableTextsGroup();
			if (Changed != null)
				Changed(this, new EventArgs());
		}
		private void SelectedIndexChanged_comboTextsView(object sender, EventArgs e)
		{
			// ring:
			ring.TextsView = (RoundPlotTextView)((ComboBox)sender).SelectedIndex;
			
			// refresh the form and parent-form
			if (Changed != null)
				Changed(this, new EventArgs());
		}
		// texts group: angle mode:
		private void CheckedChanged_checkFixedAngle(object sender, EventArgs e)
		{
			// ring:
			ring.FixedAngleTexts = ((CheckBox)sender).Checked;  // ring angle type: fixed or variable

			// refresh the form and parent-form
			if (Changed != null)
				Changed(this, new EventArgs());
		}
		// check syncronizing for ring values and color and for panel  
		// Colors samples:
		////////////////////
		// check box changed:
		private void CheckedChanged_valuesInOrder(object sender, EventArgs e)
		{
			// disable checking so no more unchecarachteric sorting possibilities
			ring.ValuesInOrder();
			((CheckBox)sender).Enabled = false;

			// refresh the form and parent-form
			if (Changed != null)
				Changed(this, new EventArgs());

			// Sorting reorders the texts, so the list is rebuilt and the selection is reset to the
			// first text.
			FillListTexts();
			listTexts.Items[0].Selected = true;
			listTexts.EnsureVisible(0);  // first place
			RenewColorSamples();
			panelColors.Invalidate();
		}

		// button border color:
		private void Click_btnBorderClr(object sender, EventArgs ea)
		{
			ColorDialog cd = new ColorDialog();
			cd.Color = ring.BorderColor;
			if (cd.ShowDialog() == DialogResult.OK)
			{
				ring.BorderColor = cd.Color;
				toolTip1.SetToolTip(btnBorderClr, Auxi_Convert.ClrToStr(ring.BorderColor, ColorStr.IN_ROWS));

				// refresh the form and parent-form
				if (Changed != null)
					Changed(this, new EventArgs());
			}
		}
		
		// texts group font and color:
		// button here in the form will change all sectors texts color: (also panel reflecting)
		private void Click_btnAllTextsClr(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			// This index only sets the dialog's starting color. All sectors receive the chosen
			// color.
			int iSel = 0;  // first sector in case no selection
			if (listTexts.SelectedIndices.Count > 0)
				iSel = listTexts.SelectedIndices[0];
			cd.Color = ring.GetTextColor(iSel);
			if (cd.ShowDialog() == DialogResult.OK)
			{
				for (iSel = 0; iSel < ring.Sectors; iSel++)
					ring.SetTextColor(iSel, cd.Color);

				// refresh the form and parent-form
				if (Changed != null)
					Changed(this, new EventArgs());

				// color panel:
				RenewColorSamples();
				panelColors.Invalidate();
			}
		}
		// buton texts group:
		private void Click_btnTextFont(object sender, EventArgs e)
		{
			FontDialog fd = new FontDialog();
			fd.Font = ring.TextsFont;  // show chosen font
			if (fd.ShowDialog() == DialogResult.OK)
			{
				ring.TextsFont = fd.Font;
				toolTip1.SetToolTip(btnTextsFont, Auxi_Convert.FontInDetails(ring.TextsFont));

				// refresh the form and parent-form
				if (Changed != null)
					Changed(this, new EventArgs());
			}
		}

		// show different text and its defined angle
		private void SelectedIndexChanged_listTexts(object sender, EventArgs e)
		{
			ListView lv = (ListView)sender;
			if (lv.SelectedIndices.Count > 0)
			{
				int iSel = lv.SelectedIndices[0];
				textNewText.Text = ring.Texts[iSel];
				
				// sketch sample:
				SampleTextPoints(iSel);
				labelTextAngle.Text = ring.TextAngle(iSel).ToString();
			}
			else
			{
				textNewText.Text = "";
				labelTextAngle.Text = "";
			}
			// The panel is repainted even with no selection, so the old sample frame is removed.
			panelSketch.Invalidate();
		}
		// text was changing:
		private void KeyPress_textNewText(object sender, KeyPressEventArgs e)
		{
			if (listTexts.SelectedIndices.Count > 0)
			{
				int iSel = listTexts.SelectedIndices[0];

				TextBox txtbox = (TextBox)sender;

				// to ring
				if (e.KeyChar == '\r') // [enter] was pressed:
				{
					string strNewtext = txtbox.Text.Trim();
					// Text that is empty after trimming is ignored, and the ring's text stays
					// unchanged.
					if (!string.IsNullOrEmpty(strNewtext))
					{
						ring.Texts[iSel] = strNewtext;
		
						// refresh the form and parent-form
						if (Changed != null)
							Changed(this, new EventArgs());

						// refresh own texts
						FillListTexts();
						// FillListTexts clears the selection, so the same index is selected again.
						listTexts.Items[iSel].Selected = true;
						listTexts.EnsureVisible(iSel);
					}
				}
			}
		}
		
		// Sketch panel:
		////////////
		// panelSketch, moving locators on it:
		/////////////////////////////////
		//
		// need render sketch figure
		private void ClientSizeChanged_panelSketch(object sender, EventArgs e)
		{
			if (ring == null)  // autoscaling in InitializeComponent comes before InitParams
				return;
			SketchParameters();
			panelSketch.Invalidate();
		}

		// sketch all ring:
		private void Paint_panelSketch(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			// get sktech params
			// sectors texts placement:
			int iSel = -1;
			double[] dStartings = ring.StartingAngles,
					 dSweeps    = ring.SweepingAngles;
			float fStart, fSweep;
			Point p1, p2;

			// sektch arc sectors:
			Color[] arrclr = ring.Colors;

			Rectangle rectIn = new Rectangle(new Point(ptCenter_Sketch.X - nInRadius_Sketch, ptCenter_Sketch.Y - nInRadius_Sketch), new Size(2 * nInRadius_Sketch, 2 * nInRadius_Sketch)),
					  rectOut = new Rectangle(new Point(ptCenter_Sketch.X - nOutRadius_Sketch, ptCenter_Sketch.Y - nOutRadius_Sketch), new Size(2 * nOutRadius_Sketch, 2 * nOutRadius_Sketch));

			GraphicsPath gpath;
			SolidBrush brush;
			if (listTexts.SelectedIndices.Count > 0)
			{
				iSel = listTexts.SelectedIndices[0];
				gpath = new GraphicsPath();
				brush = new SolidBrush(arrclr[iSel]);
				// Ring angles are negated for GDI+, whose arc angles run clockwise on a Y-down
				// screen.
				fStart = -(float)dStartings[iSel];
				fSweep = -(float)dSweeps[iSel];
				gpath.AddArc(rectIn, fStart, fSweep);
				// The outer arc is drawn back in reverse so the path closes as one annular sector.
				gpath.AddArc(rectOut, fStart + fSweep, -fSweep);
				g.FillPath(brush, gpath);
				gpath.Reset();
				gpath.Dispose();
				brush.Dispose();
			}

			// sketch borders:
			Pen pen = new Pen(Color.Black);
			// The sector count comes from Colors. StartingAngles and SweepingAngles must be at
			// least as long.
			for (int iSector = 0; iSector < arrclr.Length; iSector++)
			{
				fStart = -(float)dStartings[iSector];
				fSweep = -(float)dSweeps[iSector];
				g.DrawArc(pen, rectIn, fStart, fSweep);  
				g.DrawArc(pen, rectOut, fStart, fSweep);
				// EllipseBorder is given the ring's angle, so the sign is flipped back here.
				p1 = Auxi_Geometry.EllipseBorder(rectIn, -fStart, 1);
				p2 = Auxi_Geometry.EllipseBorder(rectOut, -fStart, 1);
				g.DrawLine(pen, p1, p2);
			}
			pen.Dispose();

			// selected text sketching position:
			// guiding text:
			if (ring.ShowTexts && iSel >= 0)
			{
				SampleTextPoints(iSel);
				Auxi_Drawing.TransformedText(g, strSample, ptSample[0], fontSample, ring.TextAngle(iSel), Color.Black);

				// clear points and draw rectangle
				ptSampleFrame[0] = ptSample[0];  // TL
				ptSampleFrame[1] = ptSample[2];  // TR
				ptSampleFrame[2] = ptSample[8];  // BR
				ptSampleFrame[3] = ptSample[6];  // BL
				Pen pn = new Pen(clrAuxi);
				pn.DashStyle = DashStyle.Dash;
				g.DrawPolygon(pn, ptSampleFrame);
				pn.Dispose();
			}

			// title`s locator:
			// double circle: sketching selected title`s sector
			if (ring.ShowTitle)
			{
				int nRad;
				switch (ring.TitlePositionType)
				{
					case PosToRing.Inside:
						nRad = Convert.ToInt32(nInRadius_Sketch * ring.TitleInnerCoef);
						break;
					case PosToRing.InRing:
						nRad = Convert.ToInt32(nInRadius_Sketch + (nOutRadius_Sketch - nInRadius_Sketch) * ring.TitleInRingCoef);
						break;
					case PosToRing.Outside:
					default:
						nRad = nOutRadius_Sketch + ring.TitleOutsideShift;
						break;
				}
				// Same radius scheme as for texts, applied to the title's stored coefficients.
				ptTitleMark = Auxi_Geometry.EllipseBorder(ptCenter_Sketch, nRad, nRad, ring.TitleMarkAngle, 1); // on right

				Auxi_Drawing.FillEllipse(g, clrOuter, ptTitleMark, nDblClrOuterRad);
				Auxi_Drawing.FillEllipse(g, clrInner, ptTitleMark, nDblClrInnerRad);
			}
		}

		// 
		private void MouseDown_panelSketch(object sender, MouseEventArgs mea)
		{

			if (mea.Button == MouseButtons.Left)
			{
				// The title locator is tested before the text sample, so it wins where they
				// overlap. ptTitleMark holds the position from the last paint with the title
				// shown.
				if (Auxi_Geometry.Distance(ptTitleMark, mea.Location) <= nClrMarkRadius)
				{
					if (ring.ShowTitle)
					{
						// A title with empty text cannot be dragged.
						if (!string.IsNullOrEmpty(ring.Title.Text))
						{
							bCaughtTitle = true;
							ptTitleMark = mea.Location;

							// refresh the form and parent-form
							if (Changed != null)
								Changed(this, new EventArgs());

							// with slow redrawing cursor can detach view from caught point:
							// this allows never detache - jsut return to see your locator
							Rectangle rect = (sender as Panel).ClientRectangle;
							// The cursor is kept 10 pixels inside the panel while dragging, so the
							// caught point stays visible.
							rect.Inflate(-10, -10);
							System.Windows.Forms.Cursor.Clip = (sender as Panel).RectangleToScreen(rect);
							return;
						}
					}
				}

				// inside ring: sample text catched:
				if (ring.ShowTexts && listTexts.SelectedIndices.Count > 0 && Auxi_Geometry.InsideConvexPolygon(mea.Location, ptSampleFrame))
				{
					// remember mouse position offset from text center:
					this.sizeMouseToPoint = new Size(ptSample[4].X - mea.X,
													 ptSample[4].Y - mea.Y);

					movingtext = MovingText.Linear;

					// with slow redrawing cursor can detach view from caught point:
					// this allows never detache - jsut return to see your locator
					Rectangle rect = (sender as Panel).ClientRectangle;
					rect.Inflate(-10, -10);
					System.Windows.Forms.Cursor.Clip = (sender as Panel).RectangleToScreen(rect);
					return;
				}
			}
			
			// assign text angle - rotating radial from center:
			else if (mea.Button == MouseButtons.Right)
			{
				if (ring.ShowTexts && listTexts.SelectedIndices.Count > 0)
				{
					int iSel = listTexts.SelectedIndices[0];

					// text center:
					Point ptCenter = ptSample[4];

					// lock catching if too close mouse came to center:
					if (Auxi_Geometry.Distance(ptCenter, mea.Location) > nMinToRotCenter)
					{
						movingtext = MovingText.Circular;

						// trigonometry conversions:
						double fInitial = (ring.TextAngle(iSel) * Math.PI) / 180,
							   fCurrent = -Math.Atan2((double)(mea.Y - ptCenter.Y), (double)(mea.X - ptCenter.X));
						fAngleCompensation = fCurrent - fInitial;

						// refresh the form and parent-form
						if (Changed != null)
							Changed(this, new EventArgs());

						// refresh own sketch - path of text also
						panelSketch.Invalidate();

						// cursor and point:
						System.Windows.Forms.Cursor.Current = Cursors.Cross;

						// with slow redrawing cursor can detach view from caught point:
						// this allows never detache - jsut return to see your locator
						Rectangle rect = (sender as Panel).ClientRectangle;
						rect.Inflate(-10, -10);
						System.Windows.Forms.Cursor.Clip = (sender as Panel).RectangleToScreen(rect);
					}
				}
			}
		}
		//
		private void MouseUp_panelSketch(object sender, MouseEventArgs e)
		{
			// Any button's release ends every drag kind and frees the cursor.
			bCaughtTitle = false;

			// no catches on any text, cursor resets & clipping off
			System.Windows.Forms.Cursor.Current = Cursors.Default;
			System.Windows.Forms.Cursor.Clip = Rectangle.Empty;

			movingtext = MovingText.None;
		}
		private void MouseMove_panelSketch(object sender, MouseEventArgs mea)
		{
			switch (movingtext)
			{
				// they are here for knowing whether we are caught a marker now:
				// no movings are coming:
				case MovingText.None:
					// when a mark is under cursor we change cursor shape:
					if (!string.IsNullOrEmpty(ring.Title.Text) &&
						Auxi_Geometry.Distance(ptTitleMark, mea.Location) <= nClrMarkRadius)
					{
						System.Windows.Forms.Cursor.Current = Cursors.Hand;
					}
					else if (Auxi_Geometry.InsideConvexPolygon(mea.Location, ptSampleFrame))
					{
						System.Windows.Forms.Cursor.Current = Cursors.Cross;
					}
					break;

				// catched the text at first return (angle)  
				// or pressed right button to move it EXACTLY TO RADIAL ONLY
				case MovingText.Linear:
					// radial of text is moving: angle only is changed
					// angle:
					int iSel = listTexts.SelectedIndices[0];   // iSel can not be changed in this branch
					Point pt = new Point(mea.X + sizeMouseToPoint.Width, mea.Y + sizeMouseToPoint.Height);
					double fAng = -Math.Atan2((double)(pt.Y - ptCenter_Sketch.Y), (double)(pt.X - ptCenter_Sketch.X));
					// Atan2 gives -180..180 degrees. Convert.ToInt32 rounds to the nearest
					// integer, with halves going to even.
					int nAng = Convert.ToInt32((fAng / Math.PI) * 180);

					// type of text moving:
					int nDistance = Convert.ToInt32(Auxi_Geometry.Distance(pt, ptCenter_Sketch));

					// type of position used by ring: specific or general:
					if (nDistance <= nInRadius_Sketch)
					{
						double fProp = (double)nDistance / (double)nInRadius_Sketch;
						ring.SetTextPosition(iSel, nAng, PosToRing.Inside, fProp);
					}
					else if (nDistance <= nOutRadius_Sketch)
					{
						double fFactor = ((double)(nDistance - nInRadius_Sketch) / (double)(nOutRadius_Sketch - nInRadius_Sketch));
						ring.SetTextPosition(iSel, nAng, PosToRing.InRing, fFactor);
					}
					else
					{
						ring.SetTextPosition(iSel, nAng, PosToRing.Outside, nDistance - nOutRadius_Sketch);
					}

					// refresh the form and parent-form
					if (Changed != null)
						Changed(this, new EventArgs());

					break;
				
				// right-catched only
				case MovingText.Circular:
					// text center:
					iSel = listTexts.SelectedIndices[0];   // iSel can not be changed in this branch
					Point ptCenter = ptSample[4];

					// angle:
					double fCurrent = -Math.Atan2((double)(mea.Y - ptCenter.Y), (double)(mea.X - ptCenter.X)),
						   fRelativ = fCurrent - fAngleCompensation;
					int nRelativ = Convert.ToInt32((180 * fRelativ) / Math.PI);
					Auxi_Common.ChangeAngle(ref nRelativ, 0);

					ring.SetTextAngle(iSel, nRelativ); // inside ring also

					// refresh the form and parent-form
					if (Changed != null)
						Changed(this, new EventArgs());

					labelTextAngle.Text = ring.TextAngle(iSel).ToString();

					break;
			}

			// just moving locator - title` s locator:
			if (bCaughtTitle)
			{
				ptTitleMark = mea.Location;

				// angle in ring:
				double dAng = -Math.Atan2((double)(ptTitleMark.Y - ptCenter_Sketch.Y), (double)(ptTitleMark.X - ptCenter_Sketch.X));
				int nAng = Convert.ToInt32((dAng / Math.PI) * 180);

				// title`s position type:
				int nDistance = Convert.ToInt32(Auxi_Geometry.Distance(ptTitleMark, ptCenter_Sketch));
				if (nDistance <= nInRadius_Sketch)
				{
					double fProp = (double)nDistance / (double)nInRadius_Sketch;
					ring.SetTitlePosition(nAng, PosToRing.Inside, fProp);
				}
				else if (nDistance <= nOutRadius_Sketch)
				{
					double fFactor = ((double)(nDistance - nInRadius_Sketch) / (double)(nOutRadius_Sketch - nInRadius_Sketch));
					ring.SetTitlePosition(nAng, PosToRing.InRing, fFactor);
				}
				else
				{
					ring.SetTitlePosition(nAng, PosToRing.Outside, nDistance - nOutRadius_Sketch);
				}

				// refresh the form and parent-form
				if (Changed != null)
					Changed(this, new EventArgs());
			}
		}
		public void RedrawSketch()
		{
			SketchParameters();
			panelSketch.Invalidate();
		}
		// parameters for sketching:
		/////////////////////
		// must have them always prepared for sketch and hit test
		// is called from clientdizechnaged, form loaded, when ring is resized:
		private void SketchParameters()
		{
			// geometry conversions: from p. panel to ring:
			Rectangle rect = panelSketch.ClientRectangle;

			// size of sketch:
			ptCenter_Sketch = Auxi_Geometry.Middle(rect);
			// The outer radius is a third of the smaller panel side, which leaves room for texts
			// placed outside. A 384x316 panel gives 105. The inner radius keeps the ring's real
			// ratio: inner 50 and outer 150 give 35.
			nOutRadius_Sketch = Math.Min(rect.Width, rect.Height) / 3;  // one-third
			nInRadius_Sketch = Convert.ToInt32(nOutRadius_Sketch * ((double)ring.InnerRadius / (double)ring.OuterRadius));
		}

		// sketch panel label: text`s angle:
		public void ShowTextAngle()
		{
			if (listTexts.SelectedIndices.Count > 0)
			{
				int iSel = listTexts.SelectedIndices[0];
				labelTextAngle.Text = ring.TextAngle(iSel).ToString();
			}
			else
				labelTextAngle.Text = "";
		}
		//
		// panelColors:
		///////////////
		private void Paint_panelColors(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			for (int i = 0; i < crSample.Count; i++)
				crSample[i].Draw(g);
		}

		// move colors, click at color sample and choose new one:
		private void MouseMove_panelColors(object sender, MouseEventArgs mea)
		{
			Movers.MovingMover(mea.Location);
			if (Movers.MoverCaught)
				panelColors.Invalidate();
		}

		// mouse down - try to catch current mover:
		private void MouseDown_panelColors(object sender, MouseEventArgs mea)
		{
			Panel pnl = (Panel)sender;

			if (mea.Button == MouseButtons.Left)
			{
				Movers.CatchMover(mea.Location);

				// with slow redrawing cursor can detach view from caught point:
				// this allows never detache - jsut return to see your locator
				if (Movers.MoverCaught)
				{
					Rectangle rect = pnl.ClientRectangle;
					// Here the cursor is clipped to the whole panel, without the 10-pixel inset
					// used on the sketch.
					System.Windows.Forms.Cursor.Clip = pnl.RectangleToScreen(rect);
				}
			}
		}
		
		// left button: move colors:
		private void MouseUp_panelColors(object sender, MouseEventArgs e)
		{
			// no catches on any color, click cursor releasing
			System.Windows.Forms.Cursor.Clip = Rectangle.Empty;

			// there is a mover catched?
			if (Movers.MoverCaught)
			{
				// left button 
				// release mover: leave the color!
				Movers.ReleaseMover();

				// some color has moved:
				int iStart = Movers.CaughtObject;

				// move objects here in the form and ring
				// index Ceptured below should move:
				int iEnd = 0; // as start
				// must move: crSample[iStart]:
				// find place to put:
				for (iEnd = 0; iEnd < iStart; iEnd++)
				{
					// Dragged sample's new slot when moving up: the first sample whose top is at
					// or below the dragged top. With tops 20, 50, 80, 110, dragging sample 3 to
					// y=45 stops at iEnd=1, because 45 <= 50.
					if (crSample[iStart].Y <= crSample[iEnd].Y)
						break;
				}

				// moving up have not happened
				if (iEnd == iStart)
				{
					// now moving down:
					for (iEnd = crSample.Count - 1; iEnd > iStart; iEnd--)
					{
						// Only tried when no upward slot was found: scanning from the end, take
						// the last sample the dragged one now lies below. Dragging sample 0 to
						// y=95 gives iEnd=2, because 95 > 80.
						if (crSample[iStart].Y > crSample[iEnd].Y)
							break;
					}
				}

				// Samples are rebuilt even with no move, so the dragged rectangle snaps back into
				// its slot.
				if (iStart != iEnd)
				{
					// render the sample:
					ring.ColorMove(iStart, iEnd);  // move 2 index entries

					// refresh the form and parent-form
					if (Changed != null)
						Changed(this, new EventArgs());
				}

				RenewColorSamples();
				panelColors.Invalidate();
			}
		}
		
		// mouse double click - color changes:
		// double click on right button: for text color change: changes of colors list:
		private void MouseDoubleClick_panelCollors(object sender, MouseEventArgs e)
		{
			// no catches on any color, clicking cursor releasing
			System.Windows.Forms.Cursor.Clip = Rectangle.Empty;

			// A left double-click edits the sector color, and a right double-click edits that
			// sector's text color.
			if (e.Button == MouseButtons.Left)
			{
				// sample to catch:
				for (int i = 0; i < crSample.Count; i++)
				{
					if (crSample[i].Inside(e.Location))
					{
						// color caught show color dialog to change it:
						ColorDialog cd = new ColorDialog();
						cd.Color = ring.Colors[i];
						if (cd.ShowDialog() == DialogResult.OK)
						{
							// this is changing...
							ring.ColorChange(i, cd.Color);

							// refresh the form and parent-form
							if (Changed != null)
								Changed(this, new EventArgs());

							// refresh own panel
							RenewColorSamples();
							panelColors.Invalidate();
						}

						break;  // out of caught sample
					}
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// sample to catch texts` color:
				for (int i = 0; i < crSample.Count; i++)
				{
					if (crSample[i].Inside(e.Location))
					{
						// text color caught: show color dialog to change it:
						ColorDialog cd = new ColorDialog();
						cd.Color = ring.GetTextColor(i);
						if (cd.ShowDialog() == DialogResult.OK)
						{
							ring.SetTextColor(i, cd.Color);

							// refresh the form and parent-form
							if (Changed != null)
								Changed(this, new EventArgs());

							// refresh own panel
							RenewColorSamples();
							panelColors.Invalidate();
						}

						break;  // out of caught sample
					}
				}
			}
		}
		
		// title locator:
		// on/off showing:
		private void CheckChanged_checkTitle(object sender, EventArgs e)
		{
			// ring:
			ring.ShowTitle = ((CheckBox)sender).Checked;

			// refresh the form and parent-form
			EnableTitleGroup();
			if (Changed != null)
				Changed(this, new EventArgs());
		}
		private void Click_btnTitleClr(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			cd.Color = ring.Title.Color;
			if (cd.ShowDialog() == DialogResult.OK)
			{
				ring.Title.Color = cd.Color;
				toolTip1.SetToolTip(btnTitleClr, Auxi_Convert.ClrToStr(ring.Title.Color, ColorStr.IN_ROWS));

				// refresh the form and parent-form
				if (Changed != null)
					Changed(this, new EventArgs());
			}
		}
		private void Click_btnTitleFont(object sender, EventArgs e)
		{
			FontDialog fd = new FontDialog();
			fd.Font = ring.Title.Font;  // show chosen font
			if (fd.ShowDialog() == DialogResult.OK)
			{
				ring.Title.Font = fd.Font;
				toolTip1.SetToolTip(btnTitleFont, Auxi_Convert.FontInDetails(ring.Title.Font));

				// refresh the form and parent-form
				if (Changed != null)
					Changed(this, new EventArgs());
			}
		}
		
		// title group:
		private void ValueChanged_TitleAngle(object sender, EventArgs e)
		{
			NumericUpDown nud = (NumericUpDown)sender;
			int nAngle = (int)nud.Value;
			// Writing back the integer drops a typed fraction, so 12.7 becomes 12. This raises
			// ValueChanged once more, and the equal value then stops further events.
			nud.Value = nAngle;

			// ring:
			ring.Title.Angle = nAngle;

			// refresh the form and parent-form
			if (Changed != null)
				Changed(this, new EventArgs());
		}
		private void TextChanged_title(object sender, EventArgs e)
		{
			// ring:
			ring.Title.Text = ((TextBox)sender).Text;
			
			// refresh the form and parent-form
			if (Changed != null)
				Changed(this, new EventArgs());
		}
		private void Click_logo(object sender, EventArgs e)
		{
			Form_AboutLibrary formAbout = new Form_AboutLibrary();
			formAbout.ShowDialog();
			// A form shown with ShowDialog is not disposed on close, so it is disposed here.
			formAbout.Dispose();
		}
		
		// minimum radius:
		private void TextChanged_positiveMinRadius(object sender, EventArgs e)
		{
			if (bInitialControlsSet)
			{
				string str = ((PositiveIntTextBox)sender).Text;
				int nMin = 0;
				// this is only export...
				if (!string.IsNullOrEmpty(str))
				{
					// check range or conditions set next:
					nMin = Convert.ToInt32(str);

					// minimum is not allowed to be lower than enough visible:
					nMin = Math.Max(nMin, ring.MinimumAllowedInside);

					// Raising the minimum above the current inner radius inflates the ring by the
					// difference. With an inner radius of 30 and 45 typed, the ring is inflated by
					// 15. Convert.ToInt32 throws on text that is not an int, including values
					// beyond int range.
					if (nMin > ring.InnerRadius)
					{
						ring.Inflate(nMin - ring.InnerRadius);
						ring.MinimumInsideRadius = nMin;  // if minimum is not toooo small...

						// refresh the form and parent-form
						if (Changed != null)
							Changed(this, new EventArgs());
					}
					else
					{
						ring.MinimumInsideRadius = nMin;
					}
				}
			}
		}
		// minimum ring width:
		private void TextChanged_positiveMinWidth(object sender, EventArgs e)
		{
			if (bInitialControlsSet)
			{
				string str = ((PositiveIntTextBox)sender).Text;
				int nMin = 0;
				// this is only export...
				if (!string.IsNullOrEmpty(str))
				{
					nMin = Convert.ToInt32(str);
					// check range or conditions set next:
					// to not be too small:
					nMin = Math.Max(nMin, ring.MinimumAllowedWidth);

					// The width is raised directly to meet a new minimum above the current width.
					// A lower minimum is only stored.
					if (nMin > ring.Width)
					{
						ring.Width = nMin;
						ring.MinimumWidth = nMin;

						// refresh the form and parent-form
						if (Changed != null)
							Changed(this, new EventArgs());
					}
					else
					{
						ring.MinimumWidth = nMin;
					}
				}
			}
		}
		//minimize
		private void Click_btnMinimize(object sender, EventArgs e)
		{
			// Both the inner radius and the width are set to the stored minimums.
			ring.InnerRadius = ring.MinimumInsideRadius;
			ring.Width = ring.MinimumWidth;
			if (Changed != null)
				Changed(this, new EventArgs());
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ComboBox comboTextsView;
		private System.Windows.Forms.CheckBox checkValuesInOrder;
		private System.Windows.Forms.Button buttonLogo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericTitleAngle;
		private System.Windows.Forms.Button btnTitleFont;
		private System.Windows.Forms.Panel panelColors;
		private System.Windows.Forms.Button btnTitleClr;
		private System.Windows.Forms.Panel panelSketch;
		private System.Windows.Forms.Button btnUseAsDefault;
		private System.Windows.Forms.Button buttonFlow;
		private System.Windows.Forms.Label labelTextAngle;
		private System.Windows.Forms.TextBox textTitle;
		private System.Windows.Forms.CheckBox checkTitle;
		private System.Windows.Forms.CheckBox checkFixedTextsAngles;
		private System.Windows.Forms.Button btnTextsFont;
		private System.Windows.Forms.Button btnBorderClr;
		private System.Windows.Forms.CheckBox checkTextsView;
		private System.Windows.Forms.CheckBox checkBorders;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textNewText;
		private System.Windows.Forms.ListView listTexts;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnAllTextsClr;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private PositiveIntTextBox positiveMinInRadius;
		private PositiveIntTextBox positiveMinRingWidth;
		private System.Windows.Forms.Button btnMinimize;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.comboTextsView = new System.Windows.Forms.ComboBox();
			this.checkValuesInOrder = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericTitleAngle = new System.Windows.Forms.NumericUpDown();
			this.btnTitleFont = new System.Windows.Forms.Button();
			this.panelColors = new System.Windows.Forms.Panel();
			this.panelSketch = new System.Windows.Forms.Panel();
			this.btnUseAsDefault = new System.Windows.Forms.Button();
			this.buttonFlow = new System.Windows.Forms.Button();
			this.labelTextAngle = new System.Windows.Forms.Label();
			this.textTitle = new System.Windows.Forms.TextBox();
			this.checkTitle = new System.Windows.Forms.CheckBox();
			this.checkFixedTextsAngles = new System.Windows.Forms.CheckBox();
			this.btnTextsFont = new System.Windows.Forms.Button();
			this.checkTextsView = new System.Windows.Forms.CheckBox();
			this.checkBorders = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textNewText = new System.Windows.Forms.TextBox();
			this.listTexts = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.buttonLogo = new System.Windows.Forms.Button();
			this.btnTitleClr = new System.Windows.Forms.Button();
			this.btnBorderClr = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnAllTextsClr = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnMinimize = new System.Windows.Forms.Button();
			this.positiveMinRingWidth = new PositiveIntTextBox();
			this.positiveMinInRadius = new PositiveIntTextBox();
			((System.ComponentModel.ISupportInitialize)(this.numericTitleAngle)).BeginInit();
			this.panelSketch.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboTextsView
			// 
			this.comboTextsView.FormattingEnabled = true;
			this.comboTextsView.Items.AddRange(new object[] {
            "Text",
            "Value",
            "Percent",
            "Text (value)",
            "Text (percent)",
            "Value (percent)",
            "Text-value (percent)"});
			this.comboTextsView.Location = new System.Drawing.Point(261, 102);
			this.comboTextsView.Name = "comboTextsView";
			this.comboTextsView.Size = new System.Drawing.Size(150, 24);
			this.comboTextsView.TabIndex = 39;
			this.comboTextsView.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_comboTextsView);
			// 
			// checkValuesInOrder
			// 
			this.checkValuesInOrder.AutoSize = true;
			this.checkValuesInOrder.Location = new System.Drawing.Point(245, 46);
			this.checkValuesInOrder.Name = "checkValuesInOrder";
			this.checkValuesInOrder.Size = new System.Drawing.Size(126, 21);
			this.checkValuesInOrder.TabIndex = 38;
			this.checkValuesInOrder.Text = "Values in order";
			this.checkValuesInOrder.UseVisualStyleBackColor = true;
			this.checkValuesInOrder.CheckedChanged += new System.EventHandler(this.CheckedChanged_valuesInOrder);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(397, 556);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 17);
			this.label2.TabIndex = 36;
			this.label2.Text = "Angle";
			// 
			// numericTitleAngle
			// 
			this.numericTitleAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numericTitleAngle.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericTitleAngle.Location = new System.Drawing.Point(345, 554);
			this.numericTitleAngle.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.numericTitleAngle.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
			this.numericTitleAngle.Name = "numericTitleAngle";
			this.numericTitleAngle.Size = new System.Drawing.Size(46, 22);
			this.numericTitleAngle.TabIndex = 35;
			this.numericTitleAngle.ValueChanged += new System.EventHandler(this.ValueChanged_TitleAngle);
			// 
			// btnTitleFont
			// 
			this.btnTitleFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnTitleFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))))

            , System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnTitleFont.Location = new System.Drawing.Point(379, 520);
			this.btnTitleFont.Name = "btnTitleFont";
			this.btnTitleFont.Size = new System.Drawing.Size(28, 28);
			this.btnTitleFont.TabIndex = 33;
			this.btnTitleFont.Text = "F";
			this.btnTitleFont.UseVisualStyleBackColor = true;
			this.btnTitleFont.Click += new System.EventHandler(this.Click_btnTitleFont);
			// 
			// panelColors
			// 
			this.panelColors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelColors.Location = new System.Drawing.Point(402, 171);
			this.panelColors.Name = "panelColors";
			this.panelColors.Size = new System.Drawing.Size(51, 316);
			this.panelColors.TabIndex = 32;
			this.panelColors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelColors);
			this.panelColors.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_panelColors);
			this.panelColors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MouseDoubleClick_panelCollors);
			this.panelColors.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelColors);
			this.panelColors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_panelColors);
			// 
			// panelSketch
			// 
			this.panelSketch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelSketch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSketch.Controls.Add(this.btnUseAsDefault);
			this.panelSketch.Controls.Add(this.buttonFlow);
			this.panelSketch.Controls.Add(this.labelTextAngle);
			this.panelSketch.Location = new System.Drawing.Point(12, 171);
			this.panelSketch.Name = "panelSketch";
			this.panelSketch.Size = new System.Drawing.Size(384, 316);
			this.panelSketch.TabIndex = 31;
			this.panelSketch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelSketch);
			this.panelSketch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_panelSketch);
			this.panelSketch.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelSketch);
			this.panelSketch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_panelSketch);
			this.panelSketch.ClientSizeChanged += new System.EventHandler(this.ClientSizeChanged_panelSketch);
			// 
			// btnUseAsDefault
			// 
			this.btnUseAsDefault.Image = global::MoveGraphLibrary.Properties.Resources.AsDefault;
			this.btnUseAsDefault.Location = new System.Drawing.Point(0, 34);
			this.btnUseAsDefault.Name = "btnUseAsDefault";
			this.btnUseAsDefault.Size = new System.Drawing.Size(28, 28);
			this.btnUseAsDefault.TabIndex = 14;
			this.btnUseAsDefault.UseVisualStyleBackColor = true;
			this.btnUseAsDefault.Click += new System.EventHandler(this.Click_btnUseAsDefault);
			// 
			// buttonFlow
			// 
			this.buttonFlow.Image = global::MoveGraphLibrary.Properties.Resources.ChangeRotation;
			this.buttonFlow.Location = new System.Drawing.Point(0, 0);
			this.buttonFlow.Name = "buttonFlow";
			this.buttonFlow.Size = new System.Drawing.Size(28, 28);
			this.buttonFlow.TabIndex = 3;
			this.buttonFlow.UseVisualStyleBackColor = true;
			this.buttonFlow.Click += new System.EventHandler(this.Click_buttonFlow);
			// 
			// labelTextAngle
			// 
			this.labelTextAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTextAngle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTextAngle.Location = new System.Drawing.Point(341, 293);
			this.labelTextAngle.Name = "labelTextAngle";
			this.labelTextAngle.Size = new System.Drawing.Size(39, 19);
			this.labelTextAngle.TabIndex = 13;
			this.labelTextAngle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textTitle
			// 
			this.textTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textTitle.Location = new System.Drawing.Point(49, 520);
			this.textTitle.Multiline = true;
			this.textTitle.Name = "textTitle";
			this.textTitle.Size = new System.Drawing.Size(290, 56);
			this.textTitle.TabIndex = 23;
			this.textTitle.TextChanged += new System.EventHandler(this.TextChanged_title);
			// 
			// checkTitle
			// 
			this.checkTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkTitle.AutoSize = true;
			this.checkTitle.Location = new System.Drawing.Point(26, 493);
			this.checkTitle.Name = "checkTitle";
			this.checkTitle.Size = new System.Drawing.Size(57, 21);
			this.checkTitle.TabIndex = 21;
			this.checkTitle.Text = "Title";
			this.checkTitle.UseVisualStyleBackColor = true;
			this.checkTitle.CheckedChanged += new System.EventHandler(this.CheckChanged_checkTitle);
			// 
			// checkFixedTextsAngles
			// 
			this.checkFixedTextsAngles.AutoSize = true;
			this.checkFixedTextsAngles.Location = new System.Drawing.Point(261, 132);
			this.checkFixedTextsAngles.Name = "checkFixedTextsAngles";
			this.checkFixedTextsAngles.Size = new System.Drawing.Size(145, 21);
			this.checkFixedTextsAngles.TabIndex = 30;
			this.checkFixedTextsAngles.Text = "Fixed texts\' angles";
			this.checkFixedTextsAngles.UseVisualStyleBackColor = true;
			this.checkFixedTextsAngles.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkFixedAngle);
			// 
			// btnTextsFont
			// 
			this.btnTextsFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))))

            , System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnTextsFont.Location = new System.Drawing.Point(417, 125);
			this.btnTextsFont.Name = "btnTextsFont";
			this.btnTextsFont.Size = new System.Drawing.Size(28, 28);
			this.btnTextsFont.TabIndex = 29;
			this.btnTextsFont.Text = "F";
			this.btnTextsFont.UseVisualStyleBackColor = true;
			this.btnTextsFont.Click += new System.EventHandler(this.Click_btnTextFont);
			// 
			// checkTextsView
			// 
			this.checkTextsView.AutoSize = true;
			this.checkTextsView.Location = new System.Drawing.Point(245, 75);
			this.checkTextsView.Name = "checkTextsView";
			this.checkTextsView.Size = new System.Drawing.Size(95, 21);
			this.checkTextsView.TabIndex = 27;
			this.checkTextsView.Text = "Texts view";
			this.checkTextsView.UseVisualStyleBackColor = true;
			this.checkTextsView.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkTexts);
			// 
			// checkBorders
			// 
			this.checkBorders.AutoSize = true;
			this.checkBorders.Location = new System.Drawing.Point(245, 17);
			this.checkBorders.Name = "checkBorders";
			this.checkBorders.Size = new System.Drawing.Size(80, 21);
			this.checkBorders.TabIndex = 26;
			this.checkBorders.Text = "Borders";
			this.checkBorders.UseVisualStyleBackColor = true;
			this.checkBorders.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkBorders);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(166, 143);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 17);
			this.label1.TabIndex = 25;
			this.label1.Text = "Change";
			// 
			// textNewText
			// 
			this.textNewText.Location = new System.Drawing.Point(12, 140);
			this.textNewText.Name = "textNewText";
			this.textNewText.Size = new System.Drawing.Size(148, 22);
			this.textNewText.TabIndex = 24;
			this.textNewText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress_textNewText);
			// 
			// listTexts
			// 
			this.listTexts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.listTexts.FullRowSelect = true;
			this.listTexts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listTexts.HideSelection = false;
			this.listTexts.Location = new System.Drawing.Point(12, 12);
			this.listTexts.MultiSelect = false;
			this.listTexts.Name = "listTexts";
			this.listTexts.Size = new System.Drawing.Size(211, 122);
			this.listTexts.TabIndex = 22;
			this.listTexts.UseCompatibleStateImageBehavior = false;
			this.listTexts.View = System.Windows.Forms.View.Details;
			this.listTexts.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_listTexts);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Text";
			this.columnHeader1.Width = 185;
			// 
			// buttonLogo
			// 
			this.buttonLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonLogo.Image = global::MoveGraphLibrary.Properties.Resources.Logo;
			this.buttonLogo.Location = new System.Drawing.Point(0, 637);
			this.buttonLogo.Name = "buttonLogo";
			this.buttonLogo.Size = new System.Drawing.Size(20, 20);
			this.buttonLogo.TabIndex = 37;
			this.buttonLogo.UseVisualStyleBackColor = true;
			this.buttonLogo.Click += new System.EventHandler(this.Click_logo);
			// 
			// btnTitleClr
			// 
			this.btnTitleClr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnTitleClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
			this.btnTitleClr.Location = new System.Drawing.Point(345, 520);
			this.btnTitleClr.Name = "btnTitleClr";
			this.btnTitleClr.Size = new System.Drawing.Size(28, 28);
			this.btnTitleClr.TabIndex = 34;
			this.btnTitleClr.UseVisualStyleBackColor = true;
			this.btnTitleClr.Click += new System.EventHandler(this.Click_btnTitleClr);
			// 
			// btnBorderClr
			// 
			this.btnBorderClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
			this.btnBorderClr.Location = new System.Drawing.Point(331, 12);
			this.btnBorderClr.Name = "btnBorderClr";
			this.btnBorderClr.Size = new System.Drawing.Size(28, 28);
			this.btnBorderClr.TabIndex = 28;
			this.btnBorderClr.UseVisualStyleBackColor = true;
			this.btnBorderClr.Click += new System.EventHandler(this.Click_btnBorderClr);
			// 
			// btnAllTextsClr
			// 
			this.btnAllTextsClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
			this.btnAllTextsClr.Location = new System.Drawing.Point(417, 91);
			this.btnAllTextsClr.Name = "btnAllTextsClr";
			this.btnAllTextsClr.Size = new System.Drawing.Size(28, 28);
			this.btnAllTextsClr.TabIndex = 40;
			this.btnAllTextsClr.UseVisualStyleBackColor = true;
			this.btnAllTextsClr.Click += new System.EventHandler(this.Click_btnAllTextsClr);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(63, 597);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(192, 17);
			this.label3.TabIndex = 41;
			this.label3.Text = "Minimum inner radius (>= 10)";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(78, 625);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(177, 17);
			this.label4.TabIndex = 42;
			this.label4.Text = "Minimum ring width (>= 10)";
			// 
			// btnMinimize
			// 
			this.btnMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnMinimize.Location = new System.Drawing.Point(333, 616);
			this.btnMinimize.Name = "btnMinimize";
			this.btnMinimize.Size = new System.Drawing.Size(120, 28);
			this.btnMinimize.TabIndex = 45;
			this.btnMinimize.Text = "Minimize";
			this.btnMinimize.UseVisualStyleBackColor = true;
			this.btnMinimize.Click += new System.EventHandler(this.Click_btnMinimize);
			// 
			// positiveMinRingWidth
			// 
			this.positiveMinRingWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.positiveMinRingWidth.Location = new System.Drawing.Point(261, 622);
			this.positiveMinRingWidth.Name = "positiveMinRingWidth";
			this.positiveMinRingWidth.Size = new System.Drawing.Size(43, 22);
			this.positiveMinRingWidth.TabIndex = 44;
			this.positiveMinRingWidth.TextChanged += new System.EventHandler(this.TextChanged_positiveMinWidth);
			// 
			// positiveMinInRadius
			// 
			this.positiveMinInRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.positiveMinInRadius.Location = new System.Drawing.Point(261, 594);
			this.positiveMinInRadius.Name = "positiveMinInRadius";
			this.positiveMinInRadius.Size = new System.Drawing.Size(43, 22);
			this.positiveMinInRadius.TabIndex = 43;
			this.positiveMinInRadius.TextChanged += new System.EventHandler(this.TextChanged_positiveMinRadius);
			// 
			// Form_RingParams
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(465, 656);
			this.Controls.Add(this.btnMinimize);
			this.Controls.Add(this.positiveMinRingWidth);
			this.Controls.Add(this.positiveMinInRadius);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnAllTextsClr);
			this.Controls.Add(this.comboTextsView);
			this.Controls.Add(this.checkValuesInOrder);
			this.Controls.Add(this.buttonLogo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericTitleAngle);
			this.Controls.Add(this.btnTitleFont);
			this.Controls.Add(this.panelColors);
			this.Controls.Add(this.btnTitleClr);
			this.Controls.Add(this.panelSketch);
			this.Controls.Add(this.textTitle);
			this.Controls.Add(this.checkTitle);
			this.Controls.Add(this.checkFixedTextsAngles);
			this.Controls.Add(this.btnTextsFont);
			this.Controls.Add(this.btnBorderClr);
			this.Controls.Add(this.checkTextsView);
			this.Controls.Add(this.checkBorders);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textNewText);
			this.Controls.Add(this.listTexts);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(473, 696);
			this.Name = "Form_RingParams";
			this.Text = "Ring parameters";
			this.ClientSizeChanged += new System.EventHandler(this.OnClientSizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.numericTitleAngle)).EndInit();
			this.panelSketch.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
