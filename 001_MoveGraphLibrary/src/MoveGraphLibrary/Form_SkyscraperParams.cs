/*
 * Edits the look of a Skyscrapers chart and the XYZcoordinates it is drawn on, while the chart
 * stays on screen. Each control handler writes its value straight into the skyScraper object and
 * then raises Changed, so the owner can redraw. InitParams must run before the form is shown: it
 * stores both objects, lays out the three drawn areas and registers the form as the chart's
 * ParamsForm, and OnFormClosing clears that link. The drawn areas are the density panel with two
 * draggable red marks, a strip of sample columns on the form whose faces show per-row colors, and
 * two sketch panels where the left and right sample texts are moved or rotated. Whether the left
 * and right text controls stand for rows or columns depends on DrawOrder, and every text handler
 * applies the same swap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MoveGraphLibrary
{

 public class Form_SkyscraperParams : System.Windows.Forms.Form
 {  //=============================  Common fields

  /// <summary>
  /// Radius in pixels of the red and colored marks, and also the hit distance used to catch a mark
  /// with the mouse.
  /// </summary>
  private int nClrMarkRadius= 4;

  /// <summary>
  /// Raised after every edit that reaches skyScraper or xyzSrc, including drags that fire on each
  /// mouse move.
  /// </summary>
  public event EventHandler Changed;
  /// <summary>
  /// Holds one MovableObject per color sample column, so the columns on the form itself can be
  /// dragged; rebuilt by SetMovingArray whenever xyzSample is recreated.
  /// </summary>
  private Mover Movers= new Mover();


  //=============================  Fields for Skyscraper parameters form

  private Skyscrapers skyScraper;
  /// <summary>
  /// Coordinate system of the real chart; its axis angles orient the reference lines in the sketch
  /// panels, and the axes checkbox edits its LinesInView.
  /// </summary>
  private XYZcoordinates xyzSrc;

  private System.Windows.Forms.GroupBox groupDirection;
  private System.Windows.Forms.Button btnRowsAlongX;
  private System.Windows.Forms.Button btnRowsAlongY;

  private System.Windows.Forms.CheckBox checkShowNumbers;
  private System.Windows.Forms.CheckBox checkShowEdges;
  private System.Windows.Forms.CheckBox checkAxes;

  private System.Windows.Forms.Button btnNumbersClr;
  private System.Windows.Forms.Button btnEdgesClr;

  private XYZcoordinates xyzDensity;
  private System.Windows.Forms.GroupBox groupDensity;
  private System.Windows.Forms.Panel panelDensity;

  private  System.Windows.Forms.Button btnNumbersFont;
  private  System.Windows.Forms.Button btnLeftTextsClr;
  private  System.Windows.Forms.Button btnLeftFont;
  private  System.Windows.Forms.Button btnRightTextsClr;
  private  System.Windows.Forms.Button btnRightFont;

  private System.Windows.Forms.Label   labelClrs;
  private System.Windows.Forms.CheckBox checkLeftTexts;
  private System.Windows.Forms.CheckBox checkRightTexts;
  private System.Windows.Forms.Panel panelSketch_L;
  private System.Windows.Forms.Panel panelSketch_R;

  /// <summary>
  /// Position beyond the base, as a fraction of an axis end value, where the two density tracks are
  /// drawn; 1.2 puts them just outside the column's footprint.
  /// </summary>
  private double fSideCoef;
  /// <summary>
  /// Left and right density tracks: start, end, the lower drag limit at 0.2 and the current mark,
  /// all in panelDensity pixels; the marks are refreshed on each paint of that panel.
  /// </summary>
  private Point ptDens_Begin_L, ptDens_End_L, ptDens_Min_L, ptDensMark_L;
  private Point ptDens_Begin_R, ptDens_End_R, ptDens_Min_R, ptDensMark_R;
  /// <summary>
  /// True only between a mouse-down on a density mark and the next mouse-up; MouseMove_panelDensity
  /// turns cursor motion into a coefficient only while one is set.
  /// </summary>
  private bool bCaughtDensity_L, bCaughtDensity_R;

  private System.Windows.Forms.Label   labelAngleLeft;
  private System.Windows.Forms.Label   labelAngleRight;

  private System.Windows.Forms.CheckBox checkParallelAxis_Left;
  private System.Windows.Forms.CheckBox checkParallelAxis_Right;

  /// <summary>
  /// Horizontal pixel centers of the sample columns, one per row, with cyZero as their shared
  /// baseline; both are rebuilt by PositionColorSamples.
  /// </summary>
  private int[] cxZero;
  private int   cyZero;
  /// <summary>
  /// Strip below the Colors label in which the sample columns are spread evenly.
  /// </summary>
  private Rectangle rcFrameSamples;
  /// <summary>
  /// One small coordinate system per chart row, each drawing one sample column in that row's
  /// colors.
  /// </summary>
  private XYZcoordinates [] xyzSample;
  /// <summary>
  /// Three four-point polygons per sample, in rows n*3, n*3+1 and n*3+2, filled during OnPaint and
  /// used for hover tooltips and double-click color picking.
  /// </summary>
  private Point [,] ptClrSamplePlane;

  /// <summary>
  /// Makes the mover setup inside InitParams run only on the first call.
  /// </summary>
  private bool bMovingArraySet= false;

  /// <summary>
  /// Offset from the cursor to the point it grabbed, so a dragged point keeps its distance from the
  /// cursor instead of jumping onto it; the density panel and both sketch panels share it.
  /// </summary>
  private Size sizeMouseToPoint;

  private Color clrAreaBounds;
  private Color clrColumnCenter;
  private Color clrSegment;
  private Color clrAxis;
  private SizeF sizefSample;
  private bool bCaughtSample;
  /// <summary>
  /// Current sketch drag mode: None, Linear while a basic point is dragged, Circular while a text
  /// is rotated.
  /// </summary>
  private MovingText movingtext;
  /// <summary>
  /// Difference, in radians, between the cursor ray angle and the text angle when rotation started,
  /// so the text turns by the cursor's change in angle rather than snapping to it.
  /// </summary>
  private double fAngleCompensation;
  /// <summary>
  /// Basic points of the left sample text as returned by TextGeometry; ptSampleFrame_L and
  /// ptAnchor_L are derived from and belong with them.
  /// </summary>
  private Point [] ptSample_L;
  private Point [] ptSampleFrame_L;
  private Color [] clrSampleEllipse_L;
  private Point ptAnchor_L;
  private Point [] ptSample_R;
  private Point [] ptSampleFrame_R;
  private Color [] clrSampleEllipse_R;
  private Point ptAnchor_R;

  /// <summary>
  /// Count of TextBasicPoint values; the ellipse color arrays and the hit loops over sample points
  /// use it, so TextGeometry has to return this many points.
  /// </summary>
  private int nBasicSamplePoints= Enum.GetNames( typeof(TextBasicPoint) ).Length;

  /// <summary>
  /// Frames drawn on the form around the color strip and around each text area, each hung from its
  /// caption control.
  /// </summary>
  private FrameFromControl frameClrSamples;
  private FrameFromControl frameLeftTexts;
  private FrameFromControl frameRightTexts;

  /// <summary>
  /// Text and font used only for the sketch samples; InitParams measures them once into
  /// sizefSample.
  /// </summary>
  private string strSample= "Sample";
  private Font   fontSample= new Font( "Courier", 10 );

  /// <summary>
  /// Colors of the sample marks: red for the current rotation center, violet for the other basic
  /// points.
  /// </summary>
  private  Color clrFixed= Color.Red;
  private  Color clrAuxi= Color.Violet;

  //=================    !!!   Design continued  ====================
  private System.Windows.Forms.ToolTip toolTip1;
  private System.Windows.Forms.ComboBox comboNumbersView;
  private System.Windows.Forms.Button buttonLogo;
  private System.ComponentModel.IContainer components;

  /// <summary>
  /// Only builds the controls and the two text frames; nothing can be painted or dragged until
  /// InitParams has supplied the chart.
  /// </summary>
  public Form_SkyscraperParams() 
  {
   InitializeComponent();
   checkLeftTexts.ForeColor= SystemColors.Highlight;
   checkRightTexts.ForeColor= SystemColors.Highlight;

   // Each frame starts at its checkbox and spans its sketch panel with 8 pixels spare on each
   // side, closing 8 pixels below the color and font buttons under that panel.
   frameLeftTexts= new FrameFromControl( checkLeftTexts,
                    panelSketch_L.Left-8, panelSketch_L.Right+8, btnLeftTextsClr.Bottom+8 );
   frameRightTexts= new FrameFromControl( checkRightTexts,
                    panelSketch_R.Left-8, panelSketch_R.Right+8, btnRightTextsClr.Bottom+8 );
  }



  /// <summary>
  /// Drops the chart's reference to this form, undoing the registration made at the end of
  /// InitParams.
  /// </summary>
  void OnFormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
  {
   skyScraper.ParamsForm= null;
  }


  /// <summary>
  /// Order matters here: skyScraper and sizefSample must be set before SamplePanelsPoints, and
  /// rcFrameSamples must exist before PositionColorSamples builds xyzSample, which SetMovingArray
  /// needs. Setting Checked and SelectedIndex below fires the matching handlers when the value
  /// changes, and they write the value back and raise Changed.
  /// </summary>
  public void InitParams( Skyscrapers skySrc, XYZcoordinates Coor, string strTitle )
  {
   skyScraper= skySrc;
   xyzSrc= Coor;
   if ( strTitle != null )
    Text= strTitle;

   // The sample text's size drives the TextGeometry points, so it must be known before
   // SamplePanelsPoints.
   Auxi_Drawing.MeasureString( this, strSample, fontSample,
                               out sizefSample );

   SamplePanelsPoints();

   checkShowNumbers.Checked= skyScraper.ShowNumbers;
   comboNumbersView.SelectedIndex= (int)skyScraper.NumbersDrawing;
   EnableNumbersControls();

   checkShowEdges.Checked= skyScraper.ShowEdges;
   EnableEdgesControls();

   checkAxes.Checked= (xyzSrc.LinesInView == XYZcoordinates.LineInView.DefaultView);

   SetTextsControls();
   SetToolTips();

   // The color strip runs from the left edge of the direction group to the right edge of the
   // density group and is 90 pixels tall; with designer sizes that is 12 to 482, a width of 468.
   int nLeft= groupDirection.Left;
   int nRight= groupDensity.Right;
   rcFrameSamples= new Rectangle(
          nLeft, 
          labelClrs.Bottom + 6,
          nRight - nLeft - 2,
          90
          );

   // The frame hangs from the Colors label and closes one pixel below the strip, with 4 pixels of
   // left indent.
   frameClrSamples= new FrameFromControl( labelClrs,
                groupDirection.Left, groupDensity.Right, rcFrameSamples.Bottom + 1 );
   frameClrSamples.LeftSpace= 4;

   int nRows= skyScraper.Rows;
   PositionDensity();
   PositionColorSamples();

   ptClrSamplePlane= new Point[ nRows*3, 4 ];

   // PositionColorSamples has already loaded the mover; here its caught state is also cleared,
   // once.
   if ( ! bMovingArraySet ) 
   {
    SetMovingArray();  bMovingArraySet= true;
    Movers.MoverCaught= false;
   }

   clrAreaBounds= Color.DarkGray;
   clrColumnCenter= Color.Blue;
   clrSegment= clrAxis= Color.Red;

   // One color per basic point, so the sample painters can index by point number.
   clrSampleEllipse_L= new Color[ nBasicSamplePoints ];
   SetEllipseColors_Left();
   clrSampleEllipse_R= new Color[ nBasicSamplePoints ];
   SetEllipseColors_Right();

   labelAngleLeft.Text= skyScraper.TextsAngle_Left.ToString();
   labelAngleRight.Text= skyScraper.TextsAngle_Right.ToString();

   toolTip1.SetToolTip( buttonLogo, Auxi_Common.LogoText );

   // Registers this form with the chart; it stays registered until OnFormClosing.
   skySrc.ParamsForm= this;
  }



  /// <summary>
  /// Paints every mark violet, then the one at the current left rotation center red; called again
  /// whenever a new center is caught.
  /// </summary>
  void SetEllipseColors_Left()
  {
   for ( int n= 0; n < clrSampleEllipse_L.Length; n++ ) 
    clrSampleEllipse_L[n]= clrAuxi;
   clrSampleEllipse_L[ (int)skyScraper.RotationCenter_Left ]= clrFixed;
  }


  void SetEllipseColors_Right()
  {
   for ( int n= 0; n < clrSampleEllipse_R.Length; n++ ) 
    clrSampleEllipse_R[n]= clrAuxi;
   clrSampleEllipse_R[ (int)skyScraper.RotationCenter_Right ]= clrFixed;
  }



  /// <summary>
  /// The color, font and view controls for numbers follow the chart's ShowNumbers flag, not the
  /// checkbox, so call this after the flag is written.
  /// </summary>
  void EnableNumbersControls()
  {
   btnNumbersClr.Enabled= skyScraper.ShowNumbers;
   btnNumbersFont.Enabled= skyScraper.ShowNumbers;
   comboNumbersView.Enabled= skyScraper.ShowNumbers;
  }


  void EnableEdgesControls()
  {
   btnEdgesClr.Enabled= skyScraper.ShowEdges;
  }


  /// <summary>
  /// With rows along X the left texts are the row texts and the right texts the column texts; along
  /// Y they swap, and the handlers for left and right texts follow the same rule.
  /// </summary>
  void SetTextsControls()
  {
   if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX )
   {
    checkLeftTexts.Checked= skyScraper.ShowTextsRows; 
    checkRightTexts.Checked= skyScraper.ShowTextsCols;
   }
   else // == SkyscrapersDrawing.AlongY
   {
    checkLeftTexts.Checked= skyScraper.ShowTextsCols; 
    checkRightTexts.Checked= skyScraper.ShowTextsRows;
   }

   checkParallelAxis_Left.Checked= skyScraper.ParallelAxis_Left; 
   checkParallelAxis_Right.Checked= skyScraper.ParallelAxis_Right;

   EnableLeftTextsControls();
   EnableRightTextsControls();
  }


  /// <summary>
  /// The angle label is hidden rather than disabled while left texts are off.
  /// </summary>
  void EnableLeftTextsControls()
  {
   btnLeftTextsClr.Enabled= checkLeftTexts.Checked; 
   btnLeftFont.Enabled= checkLeftTexts.Checked; 
   checkParallelAxis_Left.Enabled= checkLeftTexts.Checked;
   labelAngleLeft.Visible= checkLeftTexts.Checked;
  }


  void EnableRightTextsControls()
  {
   btnRightTextsClr.Enabled= checkRightTexts.Checked; 
   btnRightFont.Enabled= checkRightTexts.Checked; 
   checkParallelAxis_Right.Enabled= checkRightTexts.Checked; 
   labelAngleRight.Visible= checkRightTexts.Checked; 
  }


  /// <summary>
  /// Rebuilds both sketch samples from the chart: each anchor is a fixed fraction of its panel, and
  /// the text's rotation center sits at the chart's stored offset from that anchor. For a 200 by
  /// 160 client area the left anchor is (125,60) and the right one (75,60).
  /// </summary>
  void SamplePanelsPoints()
  {
   Rectangle rcL= panelSketch_L.ClientRectangle;
   ptAnchor_L= new Point( rcL.Width*5/8, rcL.Height*3/8 );
   // Point addition with a Size; if AnchorToRotCenter_Left is (10,-5), the rotation center lands
   // at (135,55).
   Point ptStart_L= ptAnchor_L + skyScraper.AnchorToRotCenter_Left;
   int textsAngle_L= skyScraper.TextsAngle_Left;
   // RowText
   ptSample_L= Auxi_Drawing.TextGeometry( sizefSample, textsAngle_L,
             ptStart_L, skyScraper.RotationCenter_Left );

   // The points at indices 0, 2, 8 and 6, in that order, form the polygon that is outlined dashed
   // and tested for right-click rotation.
   ptSampleFrame_L= new Point[4]{ ptSample_L[0], ptSample_L[2],  
                                  ptSample_L[8], ptSample_L[6] };

   Rectangle rcR= panelSketch_R.ClientRectangle;
   // The right anchor sits at 3/8 of the width, mirroring the left one at 5/8.
   ptAnchor_R= new Point( rcR.Width*3/8, rcR.Height*3/8 );
   Point ptStart_R= ptAnchor_R + skyScraper.AnchorToRotCenter_Right;
   int textsAngle_R= skyScraper.TextsAngle_Right;
   // ColumnText
   ptSample_R= Auxi_Drawing.TextGeometry( sizefSample, textsAngle_R,
             ptStart_R, skyScraper.RotationCenter_Right );
   ptSampleFrame_R= new Point[4]{ ptSample_R[0], ptSample_R[2], 
                                  ptSample_R[8], ptSample_R[6] };
 }


  /// <summary>
  /// Writes each color button's tooltip as the color in text form and each font button's as the
  /// font's details; the left and right text buttons show row or column settings according to
  /// DrawOrder.
  /// </summary>
  private void SetToolTips()
  {
   toolTip1.SetToolTip( btnEdgesClr, 
                        Auxi_Convert.ClrToStr(skyScraper.ColorEdges, ColorStr.IN_ROWS) );
   toolTip1.SetToolTip( btnNumbersClr, 
                        Auxi_Convert.ClrToStr(skyScraper.ColorNumbers, ColorStr.IN_ROWS) );
   toolTip1.SetToolTip( btnNumbersFont, 
                        Auxi_Convert.FontInDetails(skyScraper.FontNumbers) );


   if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
   {
    toolTip1.SetToolTip( btnLeftTextsClr, 
                         Auxi_Convert.ClrToStr(skyScraper.ColorTextsRows, ColorStr.IN_ROWS) );
    toolTip1.SetToolTip( btnRightTextsClr, 
                         Auxi_Convert.ClrToStr(skyScraper.ColorTextsCols, ColorStr.IN_ROWS) );
    toolTip1.SetToolTip( btnLeftFont, 
                         Auxi_Convert.FontInDetails(skyScraper.FontTextsRows) );
    toolTip1.SetToolTip( btnRightFont, 
                         Auxi_Convert.FontInDetails(skyScraper.FontTextsCols) );

   } else { // == SkyscrapersDrawing.AlongY
    toolTip1.SetToolTip( btnLeftTextsClr, 
                         Auxi_Convert.ClrToStr(skyScraper.ColorTextsCols, ColorStr.IN_ROWS) );
    toolTip1.SetToolTip( btnRightTextsClr, 
                         Auxi_Convert.ClrToStr(skyScraper.ColorTextsRows, ColorStr.IN_ROWS) );
    toolTip1.SetToolTip( btnLeftFont, 
                         Auxi_Convert.FontInDetails(skyScraper.FontTextsCols) );
    toolTip1.SetToolTip( btnRightFont, 
                         Auxi_Convert.FontInDetails(skyScraper.FontTextsRows) );
   }
  }
 

  /// <summary>
  /// Clears the mover and adds one non-resizable MovableObject per sample, so the mover's object
  /// index equals the row number that OnMouseUp relies on.
  /// </summary>
  private void SetMovingArray()
  {
   Movers.Clear();
   for ( int n= 0; n < xyzSample.Length; n++ ) 
   {
    MovableObject mo= new MovableObject( xyzSample[n] );
    mo.NotResizable();
    Movers.Add( mo );
   }
  }

  /// <summary>
  /// Re-reads positions and angles from the chart into the sketch points, then repaints the three
  /// panels; the color strip on the form is not rebuilt here.
  /// </summary>
  public void UpdateView()
  {
   SamplePanelsPoints();

   panelSketch_L.Invalidate();
   panelSketch_R.Invalidate();

   panelDensity.Invalidate();

   labelAngleLeft.Text= skyScraper.TextsAngle_Left.ToString();
   labelAngleRight.Text= skyScraper.TextsAngle_Right.ToString();
  }


  #region ====================  Points in the Plane  =======================

  /// <summary>
  /// Does nothing when rows already run along X; otherwise changes the order, raises Changed and
  /// refreshes the text controls, whose row or column meaning has just swapped.
  /// </summary>
  void Click_RowsAlongX( object sender, System.EventArgs e )
  {
   if ( skyScraper.DrawOrder != SkyscrapersDrawing.AlongX )
   {
    skyScraper.DrawOrder= SkyscrapersDrawing.AlongX;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

    SetTextsControls();
    SetToolTips();
   }
  }


  /// <summary>
  /// Unlike the AlongX button, this one raises Changed and refreshes the controls even when the
  /// order is already AlongY.
  /// </summary>
  void Click_RowsAlongY( object sender, System.EventArgs e )
  {
   skyScraper.DrawOrder= SkyscrapersDrawing.AlongY;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );

   SetTextsControls();
   SetToolTips();
  }


  void CheckChanged_showEdges( object sender, System.EventArgs e )
  {
   skyScraper.ShowEdges= checkShowEdges.Checked;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );

   EnableEdgesControls();
  }


  void Click_btnEdgesClr( object sender, System.EventArgs e )
  {
   ColorDialog colorDlg= new ColorDialog();
   colorDlg.Color= skyScraper.ColorEdges;
   if ( colorDlg.ShowDialog() == DialogResult.OK ) 
   {
    skyScraper.ColorEdges= colorDlg.Color;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

    SetToolTips();
   }
  }


  /// <summary>
  /// Only two states are written: DefaultView when checked, None when not; InitParams checks the
  /// box only for DefaultView, so any other view shows unchecked.
  /// </summary>
  void CheckChanged_showAxes( object sender, System.EventArgs e )
  {
   bool bShowAxes= ((CheckBox)sender).Checked;

   if ( bShowAxes ) 
    xyzSrc.LinesInView= XYZcoordinates.LineInView.DefaultView;
   else 
    xyzSrc.LinesInView= XYZcoordinates.LineInView.None;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );
  }


#endregion ====================  Points in the Plane  =======================

  #region ====================  Samples of colors  =======================

  /// <summary>
  /// A left press lets the mover catch a sample column under the cursor; the drag itself is driven
  /// in OnMouseMove.
  /// </summary>
  void OnMouseDown( object sender, System.Windows.Forms.MouseEventArgs mea )
  {
   if ( mea.Button == MouseButtons.Left ) Movers.CatchMover( mea.Location );
  }


  /// <summary>
  /// On release, the dropped column's position decides a new color order. It first looks for the
  /// leftmost earlier column it now lies left of, then for the rightmost later column it now lies
  /// right of. The colors between shift one step and the dragged colors land in the freed slot.
  /// PositionColorSamples then rebuilds every column at its fixed slot, so the dragged column snaps
  /// back.
  /// </summary>
  void OnMouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
  {
   if ( Movers.MoverCaught )
   {
    Movers.ReleaseMover();

    int nRows= skyScraper.Rows;

    // iCaught stays as the dragged row; iClosest becomes the target row once a move is found.
    int iCaught= Movers.CaughtObject;
    int iClosest= Movers.CaughtObject;
    if ( 0 <= iClosest && iClosest < nRows )
    {
     int i;
     // Scanning from row 0 finds the leftmost column passed. Example with 4 rows, row 3 dropped
     // between rows 0 and 1: at i=1 its X is smaller, so iClosest=1; rows 3, 2 take the colors of
     // 2, 1, and row 1 takes the old row 3 colors, giving the order 0,3,1,2.
     for ( i= 0; i < iClosest; i++ )
      if ( xyzSample[iClosest].ZeroPoint.X < xyzSample[i].ZeroPoint.X )
      {
       iClosest= i;
       Color owTop= skyScraper.ColorTop( iCaught ),
             owFace= skyScraper.ColorFace( iCaught ),
             owSide= skyScraper.ColorSide( iCaught );
       int j;
       // Top, face and side colors move together, so the three colors of a row are never split.
       for ( j= iCaught; j > iClosest; j-- )
       {
        skyScraper.SetColorTop( j, skyScraper.ColorTop(j-1) );
        skyScraper.SetColorFace( j, skyScraper.ColorFace(j-1) );
        skyScraper.SetColorSide( j, skyScraper.ColorSide(j-1) );
       }
       skyScraper.SetColorTop( iClosest, owTop );
       skyScraper.SetColorFace( iClosest, owFace );
       skyScraper.SetColorSide( iClosest, owSide );
       PositionColorSamples();  this.Invalidate();
       if ( Changed != null )
        Changed( this, new System.EventArgs() );
       break;
      }
    }
    // Runs only if no leftward move was found; scanning from the last row down finds the rightmost
    // column passed.
    if ( iClosest == iCaught )
    {
     int k;
     for ( k= nRows-1; k > iCaught; k-- )
     {
      if ( xyzSample[iCaught].ZeroPoint.X > xyzSample[k].ZeroPoint.X )
      {
       iClosest= k;
       Color owTop= skyScraper.ColorTop(iCaught),
             owFace= skyScraper.ColorFace(iCaught),
             owSide= skyScraper.ColorSide(iCaught);
       int j;
       // Mirror of the leftward shift: rows iCaught to iClosest-1 take their right neighbour's
       // colors, and iClosest gets the dragged colors.
       for ( j= iCaught; j < iClosest; j++ )
       {
        skyScraper.SetColorTop( j, skyScraper.ColorTop(j+1) );
        skyScraper.SetColorFace( j, skyScraper.ColorFace(j+1) );
        skyScraper.SetColorSide( j, skyScraper.ColorSide(j+1) );
       }
       skyScraper.SetColorTop( iClosest, owTop );
       skyScraper.SetColorFace( iClosest, owFace );
       skyScraper.SetColorSide( iClosest, owSide );
       PositionColorSamples();  this.Invalidate();
       if ( Changed != null )
        Changed( this, new System.EventArgs() );
       break;
      }
     }
    }
    // No reorder: the column is still rebuilt at its slot, and Changed is raised anyway.
    if ( iClosest == iCaught ) 
    {
     PositionColorSamples();  this.Invalidate();
     if ( Changed != null )
      Changed( this, new System.EventArgs() );
    }
   }
  }


  /// <summary>
  /// Feeds each move to the mover; while a column is held the whole form repaints and hover
  /// handling is skipped.
  /// </summary>
  void OnMouseMove( object sender, System.Windows.Forms.MouseEventArgs mea )
  {
   Movers.MovingMover( mea.Location );
   if ( Movers.MoverCaught ) 
   {
    Invalidate();  return;
   }

   // Hover hit test against the face polygons stored by the last OnPaint, showing the color of the
   // face under the cursor as a tooltip.
   Point [] ptPlane= new Point[4];

   bool bHere= false;
   for ( int i= 0; i < ptClrSamplePlane.GetLength(0); i++ )
   {
    ptPlane[0]= ptClrSamplePlane[ i, 0 ];
    ptPlane[1]= ptClrSamplePlane[ i, 1 ];
    ptPlane[2]= ptClrSamplePlane[ i, 2 ];
    ptPlane[3]= ptClrSamplePlane[ i, 3 ];

    if ( Auxi_Geometry.InsideConvexPolygon( mea.Location, ptPlane ) ) 
    {
     Cursor.Current= Cursors.Hand;

     // Row and face come from the polygon index: i=7 gives n=2 and remainder 1, so the tooltip
     // shows ColorFace(2).
     int n= i / 3;
     Color colorSample;
     if ( i % 3 == 0 )
      colorSample= skyScraper.ColorTop( n );
     else if ( i % 3 == 1 )
      colorSample= skyScraper.ColorFace( n );
     else // == 2
      colorSample= skyScraper.ColorSide( n );

     toolTip1.SetToolTip( this, 
                          Auxi_Convert.ClrToStr(colorSample, ColorStr.IN_ROWS) );
     bHere= true;  break;
    }
   }
   // Leaving every face clears the form's tooltip.
   if ( ! bHere ) toolTip1.SetToolTip( this, null );
  }


  /// <summary>
  /// Builds a small coordinate system in panelDensity with all end values 1.0, so OnScreen takes
  /// fractions of each axis. The X axis points down-left and the Y axis down-right from an origin
  /// centered horizontally; for a 130 by 97 area the origin is (65,35) and the axis ends are
  /// (16,60) and (114,60).
  /// </summary>
  void PositionDensity()
  {
   Rectangle rcPlane= panelDensity.ClientRectangle;
   // the designed 36, 50 and 25 pixels, in proportion to the (autoscaled) panel
   Point ptOrigin= new Point( (rcPlane.Left + rcPlane.Right)/2, rcPlane.Height*37/100 );
   int cxAxis= rcPlane.Width*38/100, cyAxis= rcPlane.Height*26/100;

   xyzDensity= new XYZcoordinates( ptOrigin,
                     new Point(ptOrigin.X-cxAxis, ptOrigin.Y+cyAxis),
                     new Point(ptOrigin.X+cxAxis, ptOrigin.Y+cyAxis),
                     new Point( ptOrigin.X, 1 ) );
   xyzDensity.XEndValue= xyzDensity.YEndValue= xyzDensity.ZEndValue= 1.0;
   xyzDensity.XText= "";  xyzDensity.YText= "";  xyzDensity.ZText= "";

   // The left track lies at X=1.2 and runs along Y from 0 to 1; the right track lies at Y=1.2 and
   // runs along X. Both start at 0, and each has a lower limit at 0.2.
   fSideCoef= 1.2;
   double fMinCoef= 0.2;
   ptDens_Begin_L= xyzDensity.OnScreen( fSideCoef, 0, 0 );
   ptDens_End_L=   xyzDensity.OnScreen( fSideCoef, 1, 0 );
   ptDens_Min_L=   xyzDensity.OnScreen( fSideCoef, fMinCoef, 0 );
   ptDens_Begin_R= xyzDensity.OnScreen( 0, fSideCoef, 0 );
   ptDens_End_R=   xyzDensity.OnScreen( 1, fSideCoef, 0 );
   ptDens_Min_R=   xyzDensity.OnScreen( fMinCoef, fSideCoef, 0 );
  }


  /// <summary>
  /// Spreads one sample column per row evenly over rcFrameSamples and rebuilds xyzSample, the face
  /// polygon table and the mover; Rows must be positive, or the width division fails.
  /// </summary>
  void PositionColorSamples() // By current number of rows
  {
   int nRows= skyScraper.Rows;

   int nWidth= rcFrameSamples.Width;
   int nHeight= rcFrameSamples.Height;
   // With the 468-pixel strip and 4 rows each slot is 117 wide, so cxZero is Left+58, Left+175,
   // Left+292 and Left+409.
   int nWidthForZero= nWidth/nRows;

   cxZero= new int[ nRows ];  
   for ( int n= 0; n < nRows; n++ )
    cxZero[n]= rcFrameSamples.Left + nWidthForZero/2 + nWidthForZero*n;
   // The baseline sits a quarter of the strip height above its bottom: 22 pixels for a height of
   // 90.
   cyZero= rcFrameSamples.Bottom - nHeight/4;

   xyzSample= new XYZcoordinates[ nRows ];
   for ( int n= 0; n < nRows; n++ ) 
   {
    // Fixed 12-pixel axes to each side and 6 down, with the Z axis reaching 5/8 of the strip
    // height (56 pixels) above the baseline.
    xyzSample[n]= new XYZcoordinates( 
      new Point(cxZero[n],  cyZero),
      new Point(cxZero[n]-12,  cyZero+6), 
      new Point(cxZero[n]+12,  cyZero+6),
      new Point( cxZero[n], cyZero - nHeight*5/8 )
                                );
    // End values of 10 let OnPaint draw a column that fills the whole base.
    xyzSample[n].XEndValue= xyzSample[n].YEndValue= xyzSample[n].ZEndValue= 10.0;
    xyzSample[n].XText= "";  xyzSample[n].YText= "";  xyzSample[n].ZText= "";
   }

   // Three polygons per row; they stay empty until the next OnPaint fills them.
   ptClrSamplePlane= new Point[ nRows*3, 4 ];
   SetMovingArray();
  }


  /// <summary>
  /// A left double-click on a face opens a color dialog for that row's top, face or side color,
  /// using the same index rule as the hover tooltip.
  /// </summary>
  void OnMouseDoubleClick( object sender, MouseEventArgs mea )
  {
   if ( mea.Button == MouseButtons.Left ) 
   {
    Point [] ptPlane= new Point[4];

    for ( int i= 0; i < ptClrSamplePlane.GetLength(0); i++ )
    {
     ptPlane[0]= ptClrSamplePlane[ i, 0 ];
     ptPlane[1]= ptClrSamplePlane[ i, 1 ];
     ptPlane[2]= ptClrSamplePlane[ i, 2 ];
     ptPlane[3]= ptClrSamplePlane[ i, 3 ];

     if ( Auxi_Geometry.InsideConvexPolygon( mea.Location, ptPlane ) ) 
     {
      int n= i / 3;
      Color colorSample;
      if ( i % 3 == 0 )
       colorSample= skyScraper.ColorTop( n );
      else if ( i % 3 == 1 )
       colorSample= skyScraper.ColorFace( n );
      else // == 2
       colorSample= skyScraper.ColorSide( n );

      ColorDialog colorDlg= new ColorDialog();
      colorDlg.Color= colorSample;
      if ( colorDlg.ShowDialog() == DialogResult.OK ) 
      {
       // The face is chosen by the same remainder that picked the starting color, so the dialog
       // result goes back to the face it came from.
       if ( i % 3 == 0 )
        skyScraper.SetColorTop( n, colorDlg.Color );
       else if ( i % 3 == 1 )
        skyScraper.SetColorFace( n, colorDlg.Color );
       else // == 2
        skyScraper.SetColorSide( n, colorDlg.Color );

       if ( Changed != null )
        Changed( this, new System.EventArgs() );

       this.Invalidate();
      }
      break;
     }
    }
   }
  }



  /// <summary>
  /// Draws the density axes and a column whose base is the current coefficients, then the two
  /// tracks with blue bars and red marks at the current values. It also stores the mark positions
  /// that MouseDown_panelDensity hit-tests, so a catch always uses the last painted marks.
  /// </summary>
  void Paint_panelDensity( object sender, System.Windows.Forms.PaintEventArgs e )
  {
   Graphics g= e.Graphics;

   Point [] rcAreaBounds= new Point[4]; 
   Point [] rcSurfBounds= new Point[4], rcSideBounds= new Point[4];

   xyzDensity.Draw( g );

   double fInRowScale, fAcrossRowScale;

   // The left mark shows the across-row coefficient and the right mark the in-row one when rows
   // run along X; along Y the two swap, matching MouseMove_panelDensity.
   if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongY ) 
   {
    fInRowScale= skyScraper.AcrossRowCoef;
    fAcrossRowScale= skyScraper.InRowCoef;
   }
   else  // == SkyscrapersDrawing.AlongX
   {
    fInRowScale= skyScraper.InRowCoef;
    fAcrossRowScale= skyScraper.AcrossRowCoef;
   }

   ptDensMark_L= xyzDensity.OnScreen( fSideCoef, fAcrossRowScale, 0 );
   ptDensMark_R= xyzDensity.OnScreen( fInRowScale, fSideCoef, 0 );

   // Column from the origin with full height 1, width in X of fInRowScale and depth in Y of
   // fAcrossRowScale, colored like row 0.
   xyzDensity.DrawColumn( g, 0, 0, 1, 
            fInRowScale, fAcrossRowScale,
            skyScraper.ColorTop( 0 ), skyScraper.ColorFace( 0 ), skyScraper.ColorSide( 0 ), 
            true, 
            Color.DarkGray, 
            ref rcAreaBounds, ref rcSurfBounds, ref rcSideBounds );

   // Thin gray full-length tracks first, then thick blue bars from each start to the current mark.
   Pen penArea= new Pen( Color.DarkGray, 1 );
   g.DrawLine( penArea, ptDens_Begin_L, ptDens_End_L );
   g.DrawLine( penArea, ptDens_Begin_R, ptDens_End_R );

   Pen penScale= new Pen( Color.Blue, 3 );
   g.DrawLine( penScale, ptDens_Begin_L, ptDensMark_L );
   g.DrawLine( penScale, ptDens_Begin_R, ptDensMark_R );
   penArea.Dispose();
   penScale.Dispose();

   Auxi_Drawing.FillEllipse( g, Color.Red, ptDensMark_L, nClrMarkRadius );
   Auxi_Drawing.FillEllipse( g, Color.Red, ptDensMark_R, nClrMarkRadius );
  }


  /// <summary>
  /// Draws each sample column and records its three face polygons, so the hover and double-click
  /// hit tests use what was painted last.
  /// </summary>
  void OnPaint( object sender, System.Windows.Forms.PaintEventArgs e )
  {
   Graphics g= e.Graphics;

   frameClrSamples.Draw( g );

   Point [] rcAreaBounds= new Point[4]; 
   Point [] rcSurfBounds= new Point[4], rcSideBounds= new Point[4];

   for ( int n= 0; n < xyzSample.Length; n++ ) 
   {
    xyzSample[n].Draw( g );

    // Column fills the base and reaches two thirds of the Z end value: 10*2/3, about 6.67.
    double x= xyzSample[n].XEndValue,
           y= xyzSample[n].YEndValue,
           z= xyzSample[n].ZEndValue * 2.0/3.0;
    xyzSample[n].DrawColumn( g, 0, 0, z, x, y,
            skyScraper.ColorTop( n ), skyScraper.ColorFace( n ), skyScraper.ColorSide( n ), 
            true, 
            Color.DarkGray, 
            ref rcAreaBounds, ref rcSurfBounds, ref rcSideBounds );
    // The three bound arrays are reused for each column and copied into the column's three rows
    // before the next column overwrites them.
    for ( int i= 0; i < 4; i++ )
    {
     ptClrSamplePlane[ n*3, i ]= rcAreaBounds[i];
     ptClrSamplePlane[ n*3+1, i ]= rcSurfBounds[i];
     ptClrSamplePlane[ n*3+2, i ]= rcSideBounds[i];
    }
   }

   // The text frames are drawn on the form even though the texts themselves are drawn in the
   // sketch panels.
   frameLeftTexts.Draw( g );
   frameRightTexts.Draw( g );
  }

  #endregion ====================  Samples of colors  =======================

  #region ====================  Texts in the plane  ========================

  /// <summary>
  /// Writes the flag first, because EnableNumbersControls reads it from the chart.
  /// </summary>
  void CheckChanged_showNumbers( object sender, System.EventArgs e )
  {
   skyScraper.ShowNumbers= checkShowNumbers.Checked;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );

   EnableNumbersControls();
  }


  void Click_btnNumbersClr( object sender, System.EventArgs e )
  {
   ColorDialog colorDlg= new ColorDialog();
   colorDlg.Color= skyScraper.ColorNumbers;
   if ( colorDlg.ShowDialog() == DialogResult.OK ) 
   {
    skyScraper.ColorNumbers= colorDlg.Color;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

    SetToolTips();
   }
  }


  void Click_btnNumbersFont( object sender, System.EventArgs e )
  {
   FontDialog fontDlg= new FontDialog();
   fontDlg.Font= skyScraper.FontNumbers;
   if ( fontDlg.ShowDialog() == DialogResult.OK ) 
   {
    skyScraper.FontNumbers= fontDlg.Font;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

    SetToolTips();
   }
  }


  /// <summary>
  /// The left checkbox edits row texts when rows run along X and column texts when they run along
  /// Y.
  /// </summary>
  void CheckChanged_showLeftTexts( object sender, System.EventArgs e )
  {
   if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
    skyScraper.ShowTextsRows= ((CheckBox)sender).Checked;
   else // == SkyscrapersDrawing.AlongY
    skyScraper.ShowTextsCols= ((CheckBox)sender).Checked;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );

   EnableLeftTextsControls();
  }


  void CheckChanged_showRightTexts( object sender, System.EventArgs e )
  {
   if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
    skyScraper.ShowTextsCols= ((CheckBox)sender).Checked;
   else // == SkyscrapersDrawing.AlongY
    skyScraper.ShowTextsRows= ((CheckBox)sender).Checked;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );

   EnableRightTextsControls();
  }


  /// <summary>
  /// Also fires when a right-button rotation unchecks the box in code, so starting a rotation
  /// raises Changed twice.
  /// </summary>
  void CheckChanged_parallelLeftAxis( object sender, System.EventArgs e )
  {
   skyScraper.ParallelAxis_Left= ((CheckBox)sender).Checked;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );
  }


  void CheckChanged_parallelRightAxis( object sender, System.EventArgs e )
  {
   skyScraper.ParallelAxis_Right= ((CheckBox)sender).Checked;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );
  }


  /// <summary>
  /// The dialog opens with the row or column text color that the left texts currently stand for,
  /// and writes the result to that same property.
  /// </summary>
  void Click_btnLeftTextsClr( object sender, System.EventArgs e )
  {
   ColorDialog colorDlg= new ColorDialog();
   colorDlg.Color= skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ? 
      skyScraper.ColorTextsRows : skyScraper.ColorTextsCols;
   if ( colorDlg.ShowDialog() == DialogResult.OK ) 
   {
    if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
     skyScraper.ColorTextsRows= colorDlg.Color;
    else // == SkyscrapersDrawing.AlongY
     skyScraper.ColorTextsCols= colorDlg.Color;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

    SetToolTips();
   }
  }


  void Click_btnRightTextsClr( object sender, System.EventArgs e )
  {
   ColorDialog colorDlg= new ColorDialog();
   colorDlg.Color= skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ? 
      skyScraper.ColorTextsCols : skyScraper.ColorTextsRows;
   if ( colorDlg.ShowDialog() == DialogResult.OK )
   {
    if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
     skyScraper.ColorTextsCols= colorDlg.Color;
    else // == SkyscrapersDrawing.AlongY
     skyScraper.ColorTextsRows= colorDlg.Color;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

    SetToolTips();
   }
  }


  void Click_btnFontLeft( object sender, System.EventArgs e )
  {
   FontDialog fontDlg= new FontDialog();
   fontDlg.Font= skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ? 
      skyScraper.FontTextsRows : skyScraper.FontTextsCols;
   if ( fontDlg.ShowDialog() == DialogResult.OK ) 
   {
    if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
     skyScraper.FontTextsRows= fontDlg.Font;
    else // == SkyscrapersDrawing.AlongY
     skyScraper.FontTextsCols= fontDlg.Font;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

    SetToolTips();
   }
  }


  void Click_btnFontRight( object sender, System.EventArgs e )
  {
   FontDialog fontDlg= new FontDialog();
   fontDlg.Font= skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ? 
      skyScraper.FontTextsCols : skyScraper.FontTextsRows;
   if ( fontDlg.ShowDialog() == DialogResult.OK ) 
   {
    if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
     skyScraper.FontTextsCols= fontDlg.Font;
    else // == SkyscrapersDrawing.AlongY
     skyScraper.FontTextsRows= fontDlg.Font;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

    SetToolTips();
   }
  }


  /// <summary>
  /// Catches the left or right density mark when the press lies within the mark radius, left first.
  /// The cursor is then clipped to a box around the track from its lower limit to its end, shifted
  /// by the grab offset and 10 pixels above and below, so the value stays between about 0.2 and 1.
  /// </summary>
  void MouseDown_panelDensity( object sender, System.Windows.Forms.MouseEventArgs mea )
  {
   if ( Auxi_Geometry.Distance( ptDensMark_L, mea.Location ) <= nClrMarkRadius ) 
   {
    bCaughtDensity_L= true;
    // Grab offset from cursor to mark centre, added back on each move.
    sizeMouseToPoint= new Size( ptDensMark_L.X - mea.X, ptDensMark_L.Y - mea.Y );

    Cursor.Current= Cursors.Cross;
    int nLeft, nRight;
    // The left track runs rightward, so its lower limit is the clip box's left edge.
    nLeft= ptDens_Min_L.X - sizeMouseToPoint.Width; 
    nRight= ptDens_End_L.X - sizeMouseToPoint.Width;
    Rectangle rcBounds= new Rectangle( nLeft, ptDens_Min_L.Y-10,  
                          nRight-nLeft,  ptDens_End_L.Y-ptDens_Min_L.Y+20 );
    // The clip box is in panel coordinates and Cursor.Clip wants screen coordinates.
    Cursor.Clip= ((Panel)sender).RectangleToScreen( rcBounds );

   } else if ( Auxi_Geometry.Distance( ptDensMark_R, mea.Location ) <= nClrMarkRadius ) {

    bCaughtDensity_R= true;
    sizeMouseToPoint= new Size( ptDensMark_R.X - mea.X, ptDensMark_R.Y - mea.Y );

    Cursor.Current= Cursors.Cross;
    int nLeft, nRight;
    // The right track runs leftward from its start, so its end is the left edge and the lower
    // limit the right edge.
    nLeft= ptDens_End_R.X - sizeMouseToPoint.Width; 
    nRight= ptDens_Min_R.X - sizeMouseToPoint.Width;
    Rectangle rcBounds= new Rectangle( nLeft, ptDens_Min_R.Y-10,  
                          nRight-nLeft,  ptDens_End_R.Y-ptDens_Min_R.Y+20 );
    Cursor.Clip= ((Panel)sender).RectangleToScreen( rcBounds );
   }
  }


  /// <summary>
  /// Ends any density drag, restores the cursor and removes the clip, whichever mark was held.
  /// </summary>
  void MouseUp_panelDensity( object sender, System.Windows.Forms.MouseEventArgs e )
  {
   bCaughtDensity_L= bCaughtDensity_R= false;
   Cursor.Current= Cursors.Default;
   Cursor.Clip= Rectangle.Empty;
  }


  /// <summary>
  /// While a mark is held, the mark position is the cursor plus the grab offset, and the
  /// coefficient is its horizontal fraction along the track; otherwise a hand cursor shows over
  /// either mark.
  /// </summary>
  void MouseMove_panelDensity( object sender, System.Windows.Forms.MouseEventArgs mea )
  {
   if ( bCaughtDensity_L ) 
   {
    Point ptScreen= new Point( mea.X + sizeMouseToPoint.Width, 
                              mea.Y + sizeMouseToPoint.Height );
    // Only X is used. If the track runs from x=70 to x=119 and the mark is at 94.5, the
    // coefficient is 24.5/49 = 0.5.
    double decimalCoef= (double)( ptScreen.X - ptDens_Begin_L.X) / 
                        (double)( ptDens_End_L.X - ptDens_Begin_L.X );
    if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
     skyScraper.AcrossRowCoef= decimalCoef; 
    else // == SkyscrapersDrawing.AlongY
     skyScraper.InRowCoef= decimalCoef;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

   } else if ( bCaughtDensity_R ) {

    Point ptScreen= new Point( mea.X + sizeMouseToPoint.Width, 
                               mea.Y + sizeMouseToPoint.Height );
    // Measured leftward from the start, so with a start at 60, an end at 11 and a mark at 35 the
    // coefficient is 25/49, about 0.51.
    double decimalCoef= (double)( ptDens_Begin_R.X - ptScreen.X) / 
                        (double)( ptDens_Begin_R.X - ptDens_End_R.X );
    // The right mark sets the in-row coefficient along X and the across-row one along Y, the
    // reverse of the left mark.
    if ( skyScraper.DrawOrder == SkyscrapersDrawing.AlongX ) 
     skyScraper.InRowCoef= decimalCoef; 
    else // skyScraper.DrawOrder == SkyscrapersDrawing.AlongY
     skyScraper.AcrossRowCoef= decimalCoef;

    if ( Changed != null )
     Changed( this, new System.EventArgs() );

   } else if ( Auxi_Geometry.Distance( ptDensMark_L, mea.Location ) <= nClrMarkRadius 
            || Auxi_Geometry.Distance( ptDensMark_R, mea.Location ) <= nClrMarkRadius ) {

    Cursor.Current= Cursors.Hand;
   }
  }


  /// <summary>
  /// A left press on a basic point makes it the new rotation center, keeping the text where it is
  /// by passing its offset from the anchor, and starts a linear drag. A right press inside the text
  /// frame but off the center starts a rotation. Both clip the cursor to the panel inset by 10
  /// pixels.
  /// </summary>
  void MouseDown_panelSketch_L( object sender, System.Windows.Forms.MouseEventArgs mea )
  {
   if ( mea.Button == MouseButtons.Left )
   {
    // The first point within the mark radius wins; checking stops after it.
    for ( int n= 0; n < nBasicSamplePoints; n++ ) 
     if ( Auxi_Geometry.Distance( ptSample_L[n], mea.Location ) <= nClrMarkRadius ) 
     {
      bCaughtSample= true;
      sizeMouseToPoint= new Size( ptSample_L[n].X - mea.X, ptSample_L[n].Y - mea.Y );

      movingtext= MovingText.Linear;
      skyScraper.SetRotationCenter_Left( (TextBasicPoint)n, 
        new Size( ptSample_L[n].X - ptAnchor_L.X, ptSample_L[n].Y - ptAnchor_L.Y ) );

      SetEllipseColors_Left();

      if ( Changed != null )
       Changed( this, new System.EventArgs() );

      // The 10-pixel inset keeps dragged points clear of the panel edges.
      Rectangle rcBounds= ((Panel)sender).ClientRectangle;
      rcBounds.Inflate( -10, -10 );
      Cursor.Clip= ((Panel)sender).RectangleToScreen( rcBounds );

      break;
     }

   }  else if ( mea.Button == MouseButtons.Right 
                && Auxi_Geometry.InsideConvexPolygon( mea.Location, ptSampleFrame_L ) ) 
   {
    // Pressing on the center itself starts nothing, because no angle can be measured from it.
    int nCenter= (int) skyScraper.RotationCenter_Left; 
    Point ptCenter= ptSample_L[ nCenter ];
    if ( Auxi_Geometry.Distance( ptCenter, mea.Location ) > nClrMarkRadius ) 
    {
     // A rotated text can no longer follow the axis, so the flag and its checkbox are cleared.
     skyScraper.ParallelAxis_Left= false;
     checkParallelAxis_Left.Checked= skyScraper.ParallelAxis_Left;

     bCaughtSample= true;
     movingtext= MovingText.Circular;

     double fOwAngle= (double)skyScraper.TextsAngle_Left * Math.PI / 180;
     // Negated because screen Y grows downward, so angles count counterclockwise as the text angle
     // does.
     double fRayAngle= -Math.Atan2( (double)(mea.Y - ptCenter.Y), (double)(mea.X - ptCenter.X) );
     // Example: text at 30 degrees grabbed where the ray is at 80 degrees gives 50 degrees of
     // compensation; moving the ray to 100 degrees then yields a text angle of 50.
     fAngleCompensation= fRayAngle - fOwAngle;
     
     if ( Changed != null )
      Changed( this, new System.EventArgs() );

     Cursor.Current= Cursors.Cross;
     Rectangle rcBounds= ((Panel)sender).ClientRectangle;
     rcBounds.Inflate( -10, -10 );
     Cursor.Clip= ((Panel)sender).RectangleToScreen( rcBounds );
    }
   }
  }


  /// <summary>
  /// Ends any sketch drag and removes the cursor clip; released anywhere over the panel.
  /// </summary>
  void MouseUp_panelSketch_L( object sender, System.Windows.Forms.MouseEventArgs e )
  {
   bCaughtSample= false;
   Cursor.Current= Cursors.Default;
   Cursor.Clip= Rectangle.Empty;
   movingtext= MovingText.None;
  }


  /// <summary>
  /// With no drag it only picks the cursor: a hand over a basic point, a cross inside the text
  /// frame. A linear drag stores the new anchor offset; a rotation stores the new angle in whole
  /// degrees. The points here are not recomputed; the sketch follows only after UpdateView rebuilds
  /// them.
  /// </summary>
  void MouseMove_panelSketch_L( object sender, System.Windows.Forms.MouseEventArgs mea )
  {
   // Read before the switch; the center index was set on mouse-down and does not change while
   // dragging.
   int nCenter= (int) skyScraper.RotationCenter_Left;

   switch ( movingtext ) 
   {
    default: 
     return;
    case MovingText.None:

     for ( int n= 0; n < nBasicSamplePoints; n++ )
      if ( Auxi_Geometry.Distance( ptSample_L[n], mea.Location ) <= nClrMarkRadius ) 
      {
       Cursor.Current= Cursors.Hand;  return;
      }

     if ( Auxi_Geometry.InsideConvexPolygon( mea.Location, ptSampleFrame_L ) ) 
     {
      Cursor.Current= Cursors.Cross;  return;
     }
     break;

    case MovingText.Linear: 
     {
      // The dragged center is the cursor plus the grab offset, and its offset from the fixed
      // anchor becomes the chart's AnchorToRotCenter_Left.
      Point ptScreen= new Point( mea.X + sizeMouseToPoint.Width, 
                                 mea.Y + sizeMouseToPoint.Height );
      Size szStart= new Size( ptScreen.X - ptAnchor_L.X, ptScreen.Y - ptAnchor_L.Y );
      skyScraper.AnchorToRotCenter_Left= szStart;

      if ( Changed != null )
       Changed( this, new System.EventArgs() );
      break;
     }

    case MovingText.Circular: 
     {
      Point ptRay= new Point( mea.X, mea.Y );
      Point ptCenter= ptSample_L[ nCenter ];
      double fRayAngle= -Math.Atan2( (double)(ptRay.Y - ptCenter.Y), (double)(ptRay.X - ptCenter.X) );
      // One 2*pi correction brings a result such as 190 degrees back to -170.
      double fTextsAngle= fRayAngle - fAngleCompensation;
      if ( fTextsAngle < -Math.PI )  fTextsAngle += 2 * Math.PI;
      else if ( fTextsAngle > Math.PI )  fTextsAngle -= 2 * Math.PI;
      // Stored as whole degrees, rounded by Convert.ToInt32.
      skyScraper.TextsAngle_Left= Convert.ToInt32( fTextsAngle * 180 / Math.PI );

      if ( Changed != null )
       Changed( this, new System.EventArgs() );
      break;
     }
   }
  }


  /// <summary>
  /// Draws only while left texts are on: gray reference lines through the anchor showing the
  /// chart's axes, the dashed frame, the sample text at point 0 and a mark on each basic point.
  /// </summary>
  void Paint_panelSketch_L( object sender, System.Windows.Forms.PaintEventArgs e )
  {
   Graphics g= e.Graphics;

   if ( checkLeftTexts.Checked ) 
   {
    // Drawing the axis
    int len1= 20, len2= 80;
    // Axis angles come from the chart's coordinates in degrees and are turned into radians for the
    // trigonometry.
    double fXAngle= (double)xyzSrc.XAxisAngle * Math.PI / 180;
    double fYAngle= (double)xyzSrc.YAxisAngle * Math.PI / 180; 

    // Short line through the anchor, 20 pixels each way in X, sloping with the tangent of the Y
    // axis angle.
    Point ptLeft= new Point( ptAnchor_L.X - len1, 
             ptAnchor_L.Y - Convert.ToInt32(len1 * Math.Tan(fYAngle)) );
    Point ptRight= new Point( ptAnchor_L.X + len1, 
                  ptAnchor_L.Y + Convert.ToInt32(len1 * Math.Tan(fYAngle)) );
    g.DrawLine( Pens.LightGray, ptLeft, ptRight );

    // An 80-pixel ray from the anchor toward the lower left along the X axis direction.
    ptLeft= new Point( ptAnchor_L.X - Convert.ToInt32(len2 * Math.Cos(fXAngle)), 
             ptAnchor_L.Y + Convert.ToInt32(len2 * Math.Sin(fXAngle)) );
    g.DrawLine( Pens.LightGray, ptLeft, ptAnchor_L );

    Auxi_Drawing.FillEllipse( g, Color.Blue, ptAnchor_L, 2 );

    // Drawing the Frame
    Pen penAuxi= new Pen( clrAuxi );
    penAuxi.DashStyle= DashStyle.Dash;
    g.DrawPolygon( penAuxi, ptSampleFrame_L );
    penAuxi.Dispose();

    // With the parallel flag the sample uses the X axis angle instead of the stored text angle.
    int angleText= skyScraper.ParallelAxis_Left ? xyzSrc.XAxisAngle : skyScraper.TextsAngle_Left;
    Auxi_Drawing.TransformedText( g, strSample, ptSample_L[0], fontSample, angleText, Color.Black );
    // Loops over all returned points, so ptSample_L must not be longer than clrSampleEllipse_L.
    for ( int n= 0; n < ptSample_L.Length; n++ ) 
     Auxi_Drawing.FillEllipse( g, clrSampleEllipse_L[n], ptSample_L[n], nClrMarkRadius );
   }
  }


  /// <summary>
  /// Same behavior as the left sketch panel, applied to the right sample and the right rotation
  /// center.
  /// </summary>
  void MouseDown_panelSketch_R( object sender, System.Windows.Forms.MouseEventArgs mea )
  {
   if ( mea.Button == MouseButtons.Left )
   {
    for ( int n= 0; n < nBasicSamplePoints; n++ ) 
     if ( Auxi_Geometry.Distance( ptSample_R[n], mea.Location ) <= nClrMarkRadius ) 
     {
      bCaughtSample= true;
      sizeMouseToPoint= new Size( ptSample_R[n].X - mea.X, ptSample_R[n].Y - mea.Y );

      movingtext= MovingText.Linear;
      skyScraper.SetRotationCenter_Right( (TextBasicPoint)n,
        new Size( ptSample_R[n].X - ptAnchor_R.X, ptSample_R[n].Y - ptAnchor_R.Y ) );

      SetEllipseColors_Right();

      if ( Changed != null )
       Changed( this, new System.EventArgs() );

      Rectangle rcBounds= ((Panel)sender).ClientRectangle;
      rcBounds.Inflate( -10, -10 );
      Cursor.Clip= ((Panel)sender).RectangleToScreen( rcBounds );

      break;
     }

   }  else if ( mea.Button == MouseButtons.Right 
               && Auxi_Geometry.InsideConvexPolygon( mea.Location, ptSampleFrame_R ) ) 
   {
    // As on the left, a press on the center itself starts no rotation.
    int nCenter= (int) skyScraper.RotationCenter_Right; 
    Point ptCenter= ptSample_R[ nCenter ];
    if ( Auxi_Geometry.Distance( ptCenter, mea.Location ) > nClrMarkRadius ) 
    {
     skyScraper.ParallelAxis_Right= false;
     checkParallelAxis_Right.Checked= skyScraper.ParallelAxis_Right;

     bCaughtSample= true;
     movingtext= MovingText.Circular;
     
     double fOwAngle= (double)skyScraper.TextsAngle_Right* Math.PI / 180;
     double fRayAngle= -Math.Atan2( (double)(mea.Y - ptCenter.Y), (double)(mea.X - ptCenter.X) );
     fAngleCompensation= fRayAngle - fOwAngle;

     if ( Changed != null )
      Changed( this, new System.EventArgs() );

     Cursor.Current= Cursors.Cross;
     Rectangle rcBounds= ((Panel)sender).ClientRectangle;
     rcBounds.Inflate( -10, -10 );
     Cursor.Clip= ((Panel)sender).RectangleToScreen( rcBounds );
    }
   }
  }


  /// <summary>
  /// Ends any right-panel drag and removes the cursor clip.
  /// </summary>
  void MouseUp_panelSketch_R( object sender, System.Windows.Forms.MouseEventArgs e )
  {
   bCaughtSample= false;
   Cursor.Current= Cursors.Default;
   Cursor.Clip= Rectangle.Empty;
   movingtext= MovingText.None;
  }


  /// <summary>
  /// Mirror of MouseMove_panelSketch_L for the right text, writing AnchorToRotCenter_Right and
  /// TextsAngle_Right.
  /// </summary>
  void MouseMove_panelSketch_R( object sender, System.Windows.Forms.MouseEventArgs mea )
  {
   int nCenter= (int) skyScraper.RotationCenter_Right;

   switch ( movingtext ) 
   {
    default: 
     return;
    case MovingText.None:

     for ( int n= 0; n < nBasicSamplePoints; n++ )
      if ( Auxi_Geometry.Distance( ptSample_R[n], mea.Location ) <= nClrMarkRadius ) 
      {
       Cursor.Current= Cursors.Hand;  return;
      }

     if ( Auxi_Geometry.InsideConvexPolygon( mea.Location, ptSampleFrame_R ) ) 
     {
      Cursor.Current= Cursors.Cross;  return;
     }
     break;

    case MovingText.Linear: 
     {
      Point ptScreen= new Point( mea.X + sizeMouseToPoint.Width, 
                                 mea.Y + sizeMouseToPoint.Height );
      Size szStart= new Size( ptScreen.X - ptAnchor_R.X, ptScreen.Y - ptAnchor_R.Y );
      skyScraper.AnchorToRotCenter_Right= szStart;

      if ( Changed != null )
       Changed( this, new System.EventArgs() );
      break;
     }

    case MovingText.Circular: 
     {
      Point ptRay= new Point( mea.X, mea.Y );
      Point ptCenter= ptSample_R[ nCenter ];
      double fRayAngle= -Math.Atan2( (double)(ptRay.Y - ptCenter.Y), (double)(ptRay.X - ptCenter.X) );
      double fTextsAngle= fRayAngle - fAngleCompensation;
      if ( fTextsAngle < -Math.PI )  fTextsAngle += 2 * Math.PI;
      else if ( fTextsAngle > Math.PI )  fTextsAngle -= 2 * Math.PI;
      skyScraper.TextsAngle_Right= Convert.ToInt32( fTextsAngle * 180 / Math.PI );

      if ( Changed != null )
       Changed( this, new System.EventArgs() );
      break;
     }
   }
  }


  /// <summary>
  /// Mirror of the left sketch painter, with the roles of the X and Y axis angles exchanged.
  /// </summary>
  void Paint_panelSketch_R( object sender, System.Windows.Forms.PaintEventArgs e )
  {
   Graphics g= e.Graphics;

   if ( checkRightTexts.Checked ) 
   {
    // Drawing the axis
    int len1= 20, len2= 80;
    double fXAngle= (double)xyzSrc.XAxisAngle * Math.PI / 180;
    double fYAngle= (double)xyzSrc.YAxisAngle * Math.PI / 180; 

    // Short line through the anchor sloping with the X axis angle; Y signs are reversed from the
    // left panel.
    Point ptLeft= new Point( ptAnchor_R.X - len1, 
             ptAnchor_R.Y + Convert.ToInt32(len1 * Math.Tan(fXAngle)) );
    Point ptRight= new Point( ptAnchor_R.X + len1, 
             ptAnchor_R.Y - Convert.ToInt32(len1 * Math.Tan(fXAngle)) );
    g.DrawLine( Pens.LightGray, ptLeft, ptRight );

    // An 80-pixel ray toward the lower right along the Y axis direction.
    ptRight= new Point( ptAnchor_R.X + Convert.ToInt32(len2 * Math.Cos(fYAngle)), 
             ptAnchor_R.Y + Convert.ToInt32(len2 * Math.Sin(fYAngle)) );
    g.DrawLine( Pens.LightGray, ptRight, ptAnchor_R );

    Auxi_Drawing.FillEllipse( g, Color.Blue, ptAnchor_R, 2 );

    // Drawing the Frame
    Pen penAuxi= new Pen( clrAuxi );
    penAuxi.DashStyle= DashStyle.Dash;
    g.DrawPolygon( penAuxi, ptSampleFrame_R );
    penAuxi.Dispose();

    // Parallel right texts use the negated Y axis angle.
    int angleText= skyScraper.ParallelAxis_Right ? -xyzSrc.YAxisAngle : skyScraper.TextsAngle_Right;
    Auxi_Drawing.TransformedText( g, strSample, ptSample_R[0], fontSample, angleText, Color.Black );
    for ( int n= 0; n < ptSample_R.Length; n++ ) 
     Auxi_Drawing.FillEllipse( g, clrSampleEllipse_R[n], ptSample_R[n], nClrMarkRadius );
   }
  }

  #endregion ====================  Texts in the plane  ========================

  #region ========================    

  /// <summary>
  /// The combo's item order must match the SkyscrapersNumbersDrawing values, because the index is
  /// cast straight to that type.
  /// </summary>
  void SelectedIndexChanged_comboNumbersView( object sender, System.EventArgs e )
  {
   skyScraper.NumbersDrawing= (SkyscrapersNumbersDrawing)((ComboBox)sender).SelectedIndex;

   if ( Changed != null )
    Changed( this, new System.EventArgs() );
  }

  #endregion ========================

  #region ====================  Embedded description  ======================

  /// <summary>
  /// Shows the library's about box modally.
  /// </summary>
  void Click_logo( object sender, System.EventArgs e )
  {
   Form_AboutLibrary aboutLib= new Form_AboutLibrary();
   aboutLib.ShowDialog();
   // A form shown with ShowDialog is only hidden on close, so it is disposed here.
   aboutLib.Dispose();
  }


  #endregion ====================  Embedded description  ======================


  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
   // Disposes the container of designer components only on an explicit Dispose, not from the
   // finalizer.
   if ( disposing )
   {
    if( components != null )
     components.Dispose();
   }

   base.Dispose( disposing );
  }


#region Windows Form Designer generated code
/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
   this.components = new System.ComponentModel.Container();
   this.groupDirection = new System.Windows.Forms.GroupBox();
   this.btnRowsAlongY = new System.Windows.Forms.Button();
   this.btnRowsAlongX = new System.Windows.Forms.Button();
   this.checkShowNumbers = new System.Windows.Forms.CheckBox();
   this.checkShowEdges = new System.Windows.Forms.CheckBox();
   this.checkAxes = new System.Windows.Forms.CheckBox();
   this.btnNumbersClr = new System.Windows.Forms.Button();
   this.btnEdgesClr = new System.Windows.Forms.Button();
   this.btnNumbersFont = new System.Windows.Forms.Button();
   this.groupDensity = new System.Windows.Forms.GroupBox();
   this.panelDensity = new System.Windows.Forms.Panel();
   this.labelClrs = new System.Windows.Forms.Label();
   this.checkLeftTexts = new System.Windows.Forms.CheckBox();
   this.checkRightTexts = new System.Windows.Forms.CheckBox();
   this.panelSketch_L = new System.Windows.Forms.Panel();
   this.panelSketch_R = new System.Windows.Forms.Panel();
   this.btnLeftTextsClr = new System.Windows.Forms.Button();
   this.btnLeftFont = new System.Windows.Forms.Button();
   this.btnRightTextsClr = new System.Windows.Forms.Button();
   this.btnRightFont = new System.Windows.Forms.Button();
   this.labelAngleLeft = new System.Windows.Forms.Label();
   this.labelAngleRight = new System.Windows.Forms.Label();
   this.checkParallelAxis_Left = new System.Windows.Forms.CheckBox();
   this.checkParallelAxis_Right = new System.Windows.Forms.CheckBox();
   this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
   this.comboNumbersView = new System.Windows.Forms.ComboBox();
   this.buttonLogo = new System.Windows.Forms.Button();
   this.groupDirection.SuspendLayout();
   this.groupDensity.SuspendLayout();
   this.SuspendLayout();
   // 
   // groupDirection
   // 
   this.groupDirection.Controls.Add(this.btnRowsAlongY);
   this.groupDirection.Controls.Add(this.btnRowsAlongX);
   this.groupDirection.Location = new System.Drawing.Point(12, 12);
   this.groupDirection.Name = "groupDirection";
   this.groupDirection.Size = new System.Drawing.Size(138, 74);
   this.groupDirection.TabIndex = 0;
   this.groupDirection.TabStop = false;
   this.groupDirection.Text = " Values flow ";
   // 
   // btnRowsAlongY
   // 
   this.btnRowsAlongY.Image = global::MoveGraphLibrary.Properties.Resources.RowsAlongY;
   this.btnRowsAlongY.Location = new System.Drawing.Point(72, 21);
   this.btnRowsAlongY.Name = "btnRowsAlongY";
   this.btnRowsAlongY.Size = new System.Drawing.Size(54, 44);
   this.btnRowsAlongY.TabIndex = 1;
   this.btnRowsAlongY.UseVisualStyleBackColor = true;
   this.btnRowsAlongY.Click += new System.EventHandler(this.Click_RowsAlongY);
   // 
   // btnRowsAlongX
   // 
   this.btnRowsAlongX.Image = global::MoveGraphLibrary.Properties.Resources.RowsAlongX;
   this.btnRowsAlongX.Location = new System.Drawing.Point(12, 21);
   this.btnRowsAlongX.Name = "btnRowsAlongX";
   this.btnRowsAlongX.Size = new System.Drawing.Size(54, 44);
   this.btnRowsAlongX.TabIndex = 0;
   this.btnRowsAlongX.UseVisualStyleBackColor = true;
   this.btnRowsAlongX.Click += new System.EventHandler(this.Click_RowsAlongX);
   // 
   // checkShowNumbers
   // 
   this.checkShowNumbers.AutoSize = true;
   this.checkShowNumbers.Location = new System.Drawing.Point(163, 51);
   this.checkShowNumbers.Name = "checkShowNumbers";
   this.checkShowNumbers.Size = new System.Drawing.Size(87, 21);
   this.checkShowNumbers.TabIndex = 1;
   this.checkShowNumbers.Text = "Numbers";
   this.checkShowNumbers.UseVisualStyleBackColor = true;
   this.checkShowNumbers.CheckedChanged += new System.EventHandler(this.CheckChanged_showNumbers);
   // 
   // checkShowEdges
   // 
   this.checkShowEdges.AutoSize = true;
   this.checkShowEdges.Location = new System.Drawing.Point(163, 17);
   this.checkShowEdges.Name = "checkShowEdges";
   this.checkShowEdges.Size = new System.Drawing.Size(70, 21);
   this.checkShowEdges.TabIndex = 2;
   this.checkShowEdges.Text = "Edges";
   this.checkShowEdges.UseVisualStyleBackColor = true;
   this.checkShowEdges.CheckedChanged += new System.EventHandler(this.CheckChanged_showEdges);
   // 
   // checkAxes
   // 
   this.checkAxes.AutoSize = true;
   this.checkAxes.Location = new System.Drawing.Point(163, 115);
   this.checkAxes.Name = "checkAxes";
   this.checkAxes.Size = new System.Drawing.Size(134, 21);
   this.checkAxes.TabIndex = 3;
   this.checkAxes.Text = "Axes and planes";
   this.checkAxes.UseVisualStyleBackColor = true;
   this.checkAxes.CheckedChanged += new System.EventHandler(this.CheckChanged_showAxes);
   // 
   // btnNumbersClr
   // 
   this.btnNumbersClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
   this.btnNumbersClr.Location = new System.Drawing.Point(256, 46);
   this.btnNumbersClr.Name = "btnNumbersClr";
   this.btnNumbersClr.Size = new System.Drawing.Size(28, 28);
   this.btnNumbersClr.TabIndex = 4;
   this.btnNumbersClr.UseVisualStyleBackColor = true;
   this.btnNumbersClr.Click += new System.EventHandler(this.Click_btnNumbersClr);
   // 
   // btnEdgesClr
   // 
   this.btnEdgesClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
   this.btnEdgesClr.Location = new System.Drawing.Point(256, 12);
   this.btnEdgesClr.Name = "btnEdgesClr";
   this.btnEdgesClr.Size = new System.Drawing.Size(28, 28);
   this.btnEdgesClr.TabIndex = 5;
   this.btnEdgesClr.UseVisualStyleBackColor = true;
   this.btnEdgesClr.Click += new System.EventHandler(this.Click_btnEdgesClr);
   // 
   // btnNumbersFont
   // 
   this.btnNumbersFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
   this.btnNumbersFont.Location = new System.Drawing.Point(290, 46);
   this.btnNumbersFont.Name = "btnNumbersFont";
   this.btnNumbersFont.Size = new System.Drawing.Size(28, 28);
   this.btnNumbersFont.TabIndex = 6;
   this.btnNumbersFont.Text = "F";
   this.btnNumbersFont.UseVisualStyleBackColor = true;
   this.btnNumbersFont.Click += new System.EventHandler(this.Click_btnNumbersFont);
   // 
   // groupDensity
   // 
   this.groupDensity.Controls.Add(this.panelDensity);
   this.groupDensity.Location = new System.Drawing.Point(333, 12);
   this.groupDensity.Name = "groupDensity";
   this.groupDensity.Size = new System.Drawing.Size(149, 124);
   this.groupDensity.TabIndex = 7;
   this.groupDensity.TabStop = false;
   this.groupDensity.Text = " Density ";
   // 
   // panelDensity
   // 
   this.panelDensity.Location = new System.Drawing.Point(9, 23);
   this.panelDensity.Name = "panelDensity";
   this.panelDensity.Size = new System.Drawing.Size(130, 97);
   this.panelDensity.TabIndex = 0;
   this.panelDensity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelDensity);
   this.panelDensity.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_panelDensity);
   this.panelDensity.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelDensity);
   this.panelDensity.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_panelDensity);
   // 
   // labelClrs
   // 
   this.labelClrs.AutoSize = true;
   this.labelClrs.ForeColor = System.Drawing.SystemColors.Highlight;
   this.labelClrs.Location = new System.Drawing.Point(26, 136);
   this.labelClrs.Name = "labelClrs";
   this.labelClrs.Size = new System.Drawing.Size(48, 17);
   this.labelClrs.TabIndex = 8;
   this.labelClrs.Text = "Colors";
   // 
   // checkLeftTexts
   // 
   this.checkLeftTexts.AutoSize = true;
   this.checkLeftTexts.Location = new System.Drawing.Point(24, 259);
   this.checkLeftTexts.Name = "checkLeftTexts";
   this.checkLeftTexts.Size = new System.Drawing.Size(87, 21);
   this.checkLeftTexts.TabIndex = 9;
   this.checkLeftTexts.Text = "Left texts";
   this.checkLeftTexts.UseVisualStyleBackColor = true;
   this.checkLeftTexts.CheckedChanged += new System.EventHandler(this.CheckChanged_showLeftTexts);
   // 
   // checkRightTexts
   // 
   this.checkRightTexts.AutoSize = true;
   this.checkRightTexts.Location = new System.Drawing.Point(268, 259);
   this.checkRightTexts.Name = "checkRightTexts";
   this.checkRightTexts.Size = new System.Drawing.Size(96, 21);
   this.checkRightTexts.TabIndex = 10;
   this.checkRightTexts.Text = "Right texts";
   this.checkRightTexts.UseVisualStyleBackColor = true;
   this.checkRightTexts.CheckedChanged += new System.EventHandler(this.CheckChanged_showRightTexts);
   // 
   // panelSketch_L
   // 
   this.panelSketch_L.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
   this.panelSketch_L.Location = new System.Drawing.Point(18, 283);
   this.panelSketch_L.Name = "panelSketch_L";
   this.panelSketch_L.Size = new System.Drawing.Size(211, 194);
   this.panelSketch_L.TabIndex = 11;
   this.panelSketch_L.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelSketch_L);
   this.panelSketch_L.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_panelSketch_L);
   this.panelSketch_L.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelSketch_L);
   this.panelSketch_L.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_panelSketch_L);
   // 
   // panelSketch_R
   // 
   this.panelSketch_R.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
   this.panelSketch_R.Location = new System.Drawing.Point(262, 283);
   this.panelSketch_R.Name = "panelSketch_R";
   this.panelSketch_R.Size = new System.Drawing.Size(211, 194);
   this.panelSketch_R.TabIndex = 12;
   this.panelSketch_R.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelSketch_R);
   this.panelSketch_R.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_panelSketch_R);
   this.panelSketch_R.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelSketch_R);
   this.panelSketch_R.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_panelSketch_R);
   // 
   // btnLeftTextsClr
   // 
   this.btnLeftTextsClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
   this.btnLeftTextsClr.Location = new System.Drawing.Point(18, 483);
   this.btnLeftTextsClr.Name = "btnLeftTextsClr";
   this.btnLeftTextsClr.Size = new System.Drawing.Size(28, 28);
   this.btnLeftTextsClr.TabIndex = 13;
   this.btnLeftTextsClr.UseVisualStyleBackColor = true;
   this.btnLeftTextsClr.Click += new System.EventHandler(this.Click_btnLeftTextsClr);
   // 
   // btnLeftFont
   // 
   this.btnLeftFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
   this.btnLeftFont.Location = new System.Drawing.Point(52, 483);
   this.btnLeftFont.Name = "btnLeftFont";
   this.btnLeftFont.Size = new System.Drawing.Size(28, 28);
   this.btnLeftFont.TabIndex = 14;
   this.btnLeftFont.Text = "F";
   this.btnLeftFont.UseVisualStyleBackColor = true;
   this.btnLeftFont.Click += new System.EventHandler(this.Click_btnFontLeft);
   // 
   // btnRightTextsClr
   // 
   this.btnRightTextsClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
   this.btnRightTextsClr.Location = new System.Drawing.Point(262, 483);
   this.btnRightTextsClr.Name = "btnRightTextsClr";
   this.btnRightTextsClr.Size = new System.Drawing.Size(28, 28);
   this.btnRightTextsClr.TabIndex = 15;
   this.btnRightTextsClr.UseVisualStyleBackColor = true;
   this.btnRightTextsClr.Click += new System.EventHandler(this.Click_btnRightTextsClr);
   // 
   // btnRightFont
   // 
   this.btnRightFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
   this.btnRightFont.Location = new System.Drawing.Point(296, 483);
   this.btnRightFont.Name = "btnRightFont";
   this.btnRightFont.Size = new System.Drawing.Size(28, 28);
   this.btnRightFont.TabIndex = 16;
   this.btnRightFont.Text = "F";
   this.btnRightFont.UseVisualStyleBackColor = true;
   this.btnRightFont.Click += new System.EventHandler(this.Click_btnFontRight);
   // 
   // labelAngleLeft
   // 
   this.labelAngleLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
   this.labelAngleLeft.Location = new System.Drawing.Point(86, 489);
   this.labelAngleLeft.Name = "labelAngleLeft";
   this.labelAngleLeft.Size = new System.Drawing.Size(40, 19);
   this.labelAngleLeft.TabIndex = 17;
   this.labelAngleLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
   // 
   // labelAngleRight
   // 
   this.labelAngleRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
   this.labelAngleRight.Location = new System.Drawing.Point(330, 489);
   this.labelAngleRight.Name = "labelAngleRight";
   this.labelAngleRight.Size = new System.Drawing.Size(40, 19);
   this.labelAngleRight.TabIndex = 18;
   this.labelAngleRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
   // 
   // checkParallelAxis_Left
   // 
   this.checkParallelAxis_Left.AutoSize = true;
   this.checkParallelAxis_Left.Location = new System.Drawing.Point(140, 488);
   this.checkParallelAxis_Left.Name = "checkParallelAxis_Left";
   this.checkParallelAxis_Left.Size = new System.Drawing.Size(94, 21);
   this.checkParallelAxis_Left.TabIndex = 19;
   this.checkParallelAxis_Left.Text = "Along axis";
   this.checkParallelAxis_Left.UseVisualStyleBackColor = true;
   this.checkParallelAxis_Left.CheckedChanged += new System.EventHandler(this.CheckChanged_parallelLeftAxis);
   // 
   // checkParallelAxis_Right
   // 
   this.checkParallelAxis_Right.AutoSize = true;
   this.checkParallelAxis_Right.Location = new System.Drawing.Point(384, 488);
   this.checkParallelAxis_Right.Name = "checkParallelAxis_Right";
   this.checkParallelAxis_Right.Size = new System.Drawing.Size(94, 21);
   this.checkParallelAxis_Right.TabIndex = 20;
   this.checkParallelAxis_Right.Text = "Along axis";
   this.checkParallelAxis_Right.UseVisualStyleBackColor = true;
   this.checkParallelAxis_Right.CheckedChanged += new System.EventHandler(this.CheckChanged_parallelRightAxis);
   // 
   // comboNumbersView
   // 
   this.comboNumbersView.FormattingEnabled = true;
   this.comboNumbersView.Items.AddRange(new object[] {
            "Automatic",
            "Along left axis",
            "Along right axis"});
   this.comboNumbersView.Location = new System.Drawing.Point(188, 80);
   this.comboNumbersView.Name = "comboNumbersView";
   this.comboNumbersView.Size = new System.Drawing.Size(130, 24);
   this.comboNumbersView.TabIndex = 21;
   this.comboNumbersView.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_comboNumbersView);
   // 
   // buttonLogo
   // 
   this.buttonLogo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
   this.buttonLogo.Image = global::MoveGraphLibrary.Properties.Resources.Logo;
   this.buttonLogo.Location = new System.Drawing.Point(0, 510);
   this.buttonLogo.Name = "buttonLogo";
   this.buttonLogo.Size = new System.Drawing.Size(20, 20);
   this.buttonLogo.TabIndex = 35;
   this.buttonLogo.UseVisualStyleBackColor = true;
   this.buttonLogo.Click += new System.EventHandler(this.Click_logo);
   // 
   // Form_SkyscraperParams
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.ClientSize = new System.Drawing.Size(492, 529);
   this.Controls.Add(this.buttonLogo);
   this.Controls.Add(this.comboNumbersView);
   this.Controls.Add(this.checkParallelAxis_Right);
   this.Controls.Add(this.checkParallelAxis_Left);
   this.Controls.Add(this.labelAngleRight);
   this.Controls.Add(this.labelAngleLeft);
   this.Controls.Add(this.btnRightFont);
   this.Controls.Add(this.btnRightTextsClr);
   this.Controls.Add(this.btnLeftFont);
   this.Controls.Add(this.btnLeftTextsClr);
   this.Controls.Add(this.panelSketch_R);
   this.Controls.Add(this.panelSketch_L);
   this.Controls.Add(this.checkRightTexts);
   this.Controls.Add(this.checkLeftTexts);
   this.Controls.Add(this.labelClrs);
   this.Controls.Add(this.groupDensity);
   this.Controls.Add(this.btnNumbersFont);
   this.Controls.Add(this.btnEdgesClr);
   this.Controls.Add(this.btnNumbersClr);
   this.Controls.Add(this.checkAxes);
   this.Controls.Add(this.checkShowEdges);
   this.Controls.Add(this.checkShowNumbers);
   this.Controls.Add(this.groupDirection);
   this.DoubleBuffered = true;
   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
   this.MaximizeBox = false;
   this.MinimizeBox = false;
   this.Name = "Form_SkyscraperParams";
   this.Text = "Skyscraper parameters";
   this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
   this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
   this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
   this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
   this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
   this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
   this.groupDirection.ResumeLayout(false);
   this.groupDensity.ResumeLayout(false);
   this.ResumeLayout(false);
   this.PerformLayout();

}
#endregion
 }
}
