/*
 * A Windows Forms dialog that edits a NumScale drawn as a horizontal scale. InitParams copies the
 * scale's values into the controls and registers the form in scale.HorParamsForm. After that, each
 * control handler writes its value back into the scale and raises Changed so the owner can redraw.
 * The panelPositions sketch shows a line with ticks, a sample number with its basic points and a
 * label mark. Mouse down, move and up on it drag the sample by a point, rotate it around its fixed
 * point, or drag the label, and the results are stored as offsets from the panel centre. Paint and
 * mouse handlers dereference scale, ptSample and clrSampleEllipse, so InitParams must run before
 * the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MoveGraphLibrary
{
public class Form_NumHorScaleParams : Form
{
    /// <summary>
    /// The scale being edited, assigned only in InitParams; every handler reads and writes it
    /// directly rather than keeping a copy.
    /// </summary>
    private NumScale scale;
    /// <summary>
    /// Length in pixels of the sketched line, set to half the panel's client width in InitParams
    /// and not changed on resize.
    /// </summary>
    private int nSketchLen;
    /// <summary>
    /// Centre of panelPositions; the stored rotation-centre shifts (RotCenterXshift,
    /// RotCenterYshift) are measured from this point.
    /// </summary>
    private Point ptAnchor;
    /// <summary>
    /// Ends of the sketched line, placed symmetrically about ptAnchor; the label's position is
    /// classified against their X values.
    /// </summary>
    private Point ptLT_line, ptRB_line;
    // Sample of text with its basic points:
    private int nBasicSamplePoints = Enum.GetNames(typeof(TextBasicPoint)).Length;
    /// <summary>
    /// Basic points of the sample text returned by Auxi_Drawing.TextGeometry, indexed by
    /// TextBasicPoint value; the text is drawn from element 0.
    /// </summary>
    private Point[] ptSample;
    /// <summary>
    /// Four sample points forming the polygon used as the right-button hit area for rotation.
    /// </summary>
    private Point[] ptSampleFrame;
    /// <summary>
    /// Fixed text whose measured size (sizefSample) defines the sample's geometry.
    /// </summary>
    private String strSample = "34.28";
    private Font fontSample = new Font("Courier", 12);
    /// <summary>
    /// Colour of the dot at the current rotation centre; the other dots and the dashed frame use
    /// clrAuxi.
    /// </summary>
    private Color clrFixed = Color.Red;
    private Color clrAuxi = Color.Violet;
    /// <summary>
    /// One colour per basic point, filled by SetEllipseColors.
    /// </summary>
    private Color[] clrSampleEllipse;
    /// <summary>
    /// Becomes true after the first Paint of panelPositions and is never reset.
    /// </summary>
    private bool bPanelSampleShown;
    private SizeF sizefSample;
    /// <summary>
    /// Radius in pixels of the drawn dots and also the hit distance for catching a point or the
    /// label.
    /// </summary>
    private int nRadius = 4;
    /// <summary>
    /// Difference between the mouse's polar angle and the text angle at the right-button press,
    /// held constant while rotating so the text turns with the mouse instead of jumping to it.
    /// </summary>
    private double fAngleCompensation;
    /// <summary>
    /// Offset from the cursor to the caught point, so the point keeps its relative position during
    /// a drag rather than snapping under the cursor.
    /// </summary>
    private Size sizeMouseToPoint;
    private bool bCaughtSample;

    /// <summary>
    /// Drag mode read by MouseMove_panelPositions: None gives hover feedback only, Linear moves the
    /// sample, Circular rotates it.
    /// </summary>
    private MovingText movingtext;
    /// <summary>
    /// Raised after each edit that alters the scale, so subscribers can redraw it.
    /// </summary>
    public event EventHandler Changed;

    /// <summary>
    /// Position of the label mark used for hit tests; computed in SamplePanelsPoints and updated
    /// while dragging.
    /// </summary>
    private Point ptLabel;
    /// <summary>
    /// Text drawn at the label mark in the sketch; scale.Label only decides whether the mark
    /// appears.
    /// </summary>
    private String strLabel = "Label";
    private Color clrLabelMark = Color.Blue;
    /// <summary>
    /// While true, MouseMove_panelPositions moves the label; this is separate from movingtext,
    /// which stays None during a label drag.
    /// </summary>
    private bool bCaughtLabel;

    /// <summary>
    /// Hint lines painted in panelPosComments; SetPanelCommentsSize sizes that panel to fit them.
    /// </summary>
    private String[] strCmnts = {
        "L_Press on color mark - move values",
        "R_Press inside frame  - rotate values"
    };
    /// <summary>
    /// Row spacing for the hint lines, taken from the measured height of the last line.
    /// </summary>
    private int cyShiftComments;

    private System.ComponentModel.IContainer components;
    private ToolTip toolTip1;
    private Button buttonLogo;
    private Button btnSwapValues;
    private Panel panelOrigin;
    private RadioButton radioMinLines;
    private RadioButton radioStep;
    private CheckBox checkAdjustRB;
    private CheckBox checkAdjustLT;
    private TextBox textRB;
    private TextBox textLT;
    private TextBox textMinLines;
    private TextBox textStep;
    private GroupBox groupLines;
    private NumericUpDown numericSubIntervals;
    private PositiveIntTextBox numericSubTicksLen;
    private PositiveIntTextBox numericTicksLen;
    private Button buttonFlipTicks;
    private CheckBox checkEndTicks;
    private CheckBox checkInnerTicks;
    private CheckBox checkMainLine;
    private Label lblSubTicksLen;
    private Button btnLineClr;
    private Label lblSubTicksCoef;
    private Label lblLen;
    private GroupBox groupTexts;
    private Label labelNumAngle;
    private Panel panelPosComments;
    private Button btnNumsClr;
    private Button btnNumsFont;
    private Panel panelPositions;
    private Label label5;
    private NumericUpDown numericDecPlaces;
    private CheckBox checkNumRB;
    private CheckBox checkNumInner;
    private CheckBox checkNumLT;
    private GroupBox groupLabel;
    private TextBox textLabel;
    private NumericUpDown numericLabelAngle;
    private Button btnLabelFont;
    private Label label10;
    private Button btnLabelClr;

    /// <summary>
    /// Builds the controls only; the scale and sketch geometry come from InitParams.
    /// </summary>
    public Form_NumHorScaleParams()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the controls and wires each change, click and key event to the handlers
    /// below; the panelPositions paint, mouse and resize events drive the sketch.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_NumHorScaleParams));
        this.toolTip1 = new ToolTip(this.components);
        this.buttonLogo = new Button();
        this.panelOrigin = new Panel();
        this.radioMinLines = new RadioButton();
        this.radioStep = new RadioButton();
        this.checkAdjustRB = new CheckBox();
        this.checkAdjustLT = new CheckBox();
        this.textRB = new TextBox();
        this.textLT = new TextBox();
        this.textMinLines = new TextBox();
        this.textStep = new TextBox();
        this.groupLines = new GroupBox();
        this.numericSubIntervals = new NumericUpDown();
        this.numericSubTicksLen = new PositiveIntTextBox();
        this.numericTicksLen = new PositiveIntTextBox();
        this.buttonFlipTicks = new Button();
        this.checkEndTicks = new CheckBox();
        this.checkInnerTicks = new CheckBox();
        this.checkMainLine = new CheckBox();
        this.lblSubTicksLen = new Label();
        this.btnLineClr = new Button();
        this.lblSubTicksCoef = new Label();
        this.lblLen = new Label();
        this.groupTexts = new GroupBox();
        this.labelNumAngle = new Label();
        this.btnSwapValues = new Button();
        this.panelPosComments = new Panel();
        this.btnNumsClr = new Button();
        this.btnNumsFont = new Button();
        this.panelPositions = new Panel();
        this.label5 = new Label();
        this.numericDecPlaces = new NumericUpDown();
        this.checkNumRB = new CheckBox();
        this.checkNumInner = new CheckBox();
        this.checkNumLT = new CheckBox();
        this.groupLabel = new GroupBox();
        this.textLabel = new TextBox();
        this.numericLabelAngle = new NumericUpDown();
        this.btnLabelFont = new Button();
        this.label10 = new Label();
        this.btnLabelClr = new Button();
        this.panelOrigin.SuspendLayout();
        this.groupLines.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericSubIntervals)).BeginInit();
        this.groupTexts.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericDecPlaces)).BeginInit();
        this.groupLabel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericLabelAngle)).BeginInit();
        this.SuspendLayout();
        // 
        // buttonLogo
        // 
        this.buttonLogo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.buttonLogo.Image = MoveGraphLibrary.Properties.Resources.Logo;
        this.buttonLogo.Location = new Point(0, 461);
        this.buttonLogo.Name = "buttonLogo";
        this.buttonLogo.Size = new Size(20, 20);
        this.buttonLogo.TabIndex = 34;
        this.buttonLogo.UseVisualStyleBackColor = true;
        this.buttonLogo.Click += new EventHandler(this.Click_logo);
        // 
        // panelOrigin
        // 
        this.panelOrigin.Controls.Add(this.radioMinLines);
        this.panelOrigin.Controls.Add(this.radioStep);
        this.panelOrigin.Location = new Point(276, 43);
        this.panelOrigin.Name = "panelOrigin";
        this.panelOrigin.Size = new Size(90, 52);
        this.panelOrigin.TabIndex = 13;
        // 
        // radioMinLines
        // 
        this.radioMinLines.AutoSize = true;
        this.radioMinLines.Location = new Point(0, 28);
        this.radioMinLines.Name = "radioMinLines";
        this.radioMinLines.Size = new Size(84, 21);
        this.radioMinLines.TabIndex = 1;
        this.radioMinLines.TabStop = true;
        this.radioMinLines.Text = "min lines";
        this.radioMinLines.UseVisualStyleBackColor = true;
        this.radioMinLines.CheckedChanged += new EventHandler(this.CheckedChanged_GridCalcType);
        // 
        // radioStep
        // 
        this.radioStep.AutoSize = true;
        this.radioStep.Location = new Point(0, 3);
        this.radioStep.Name = "radioStep";
        this.radioStep.Size = new Size(56, 21);
        this.radioStep.TabIndex = 0;
        this.radioStep.TabStop = true;
        this.radioStep.Text = "step";
        this.radioStep.UseVisualStyleBackColor = true;
        this.radioStep.CheckedChanged += new EventHandler(this.CheckedChanged_GridCalcType);
        // 
        // checkAdjustRB
        // 
        this.checkAdjustRB.AutoSize = true;
        this.checkAdjustRB.Location = new Point(386, 73);
        this.checkAdjustRB.Name = "checkAdjustRB";
        this.checkAdjustRB.Size = new Size(118, 21);
        this.checkAdjustRB.TabIndex = 11;
        this.checkAdjustRB.Text = "Adjust for grid";
        this.checkAdjustRB.CheckedChanged += new EventHandler(this.CheckChanged_AdjustRB);
        // 
        // checkAdjustLT
        // 
        this.checkAdjustLT.AutoSize = true;
        this.checkAdjustLT.Location = new Point(29, 73);
        this.checkAdjustLT.Name = "checkAdjustLT";
        this.checkAdjustLT.Size = new Size(118, 21);
        this.checkAdjustLT.TabIndex = 10;
        this.checkAdjustLT.Text = "Adjust for grid";
        this.checkAdjustLT.CheckedChanged += new EventHandler(this.CheckChanged_AdjustLT);
        // 
        // textRB
        // 
        this.textRB.Location = new Point(386, 45);
        this.textRB.MaxLength = 9;
        this.textRB.Name = "textRB";
        this.textRB.Size = new Size(101, 22);
        this.textRB.TabIndex = 8;
        this.textRB.Text = "textRB";
        this.textRB.KeyPress += new KeyPressEventHandler(this.KeyPress_textRB);
        // 
        // textLT
        // 
        this.textLT.Location = new Point(29, 45);
        this.textLT.MaxLength = 9;
        this.textLT.Name = "textLT";
        this.textLT.Size = new Size(101, 22);
        this.textLT.TabIndex = 1;
        this.textLT.Text = "textLT";
        this.textLT.KeyPress += new KeyPressEventHandler(this.KeyPress_textLT);
        // 
        // textMinLines
        // 
        this.textMinLines.Location = new Point(169, 73);
        this.textMinLines.MaxLength = 6;
        this.textMinLines.Name = "textMinLines";
        this.textMinLines.Size = new Size(47, 22);
        this.textMinLines.TabIndex = 6;
        this.textMinLines.Text = "textMinLines";
        this.textMinLines.KeyPress += new KeyPressEventHandler(this.KeyPress_MinLines);
        // 
        // textStep
        // 
        this.textStep.Location = new Point(169, 45);
        this.textStep.MaxLength = 9;
        this.textStep.Name = "textStep";
        this.textStep.Size = new Size(101, 22);
        this.textStep.TabIndex = 4;
        this.textStep.Text = "textStep";
        this.textStep.KeyPress += new KeyPressEventHandler(this.KeyPress_Step);
        // 
        // groupLines
        // 
        this.groupLines.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.groupLines.Controls.Add(this.numericSubIntervals);
        this.groupLines.Controls.Add(this.numericSubTicksLen);
        this.groupLines.Controls.Add(this.numericTicksLen);
        this.groupLines.Controls.Add(this.buttonFlipTicks);
        this.groupLines.Controls.Add(this.checkEndTicks);
        this.groupLines.Controls.Add(this.checkInnerTicks);
        this.groupLines.Controls.Add(this.checkMainLine);
        this.groupLines.Controls.Add(this.lblSubTicksLen);
        this.groupLines.Controls.Add(this.btnLineClr);
        this.groupLines.Controls.Add(this.lblSubTicksCoef);
        this.groupLines.Controls.Add(this.lblLen);
        this.groupLines.Location = new Point(12, 322);
        this.groupLines.Name = "groupLines";
        this.groupLines.Size = new Size(257, 147);
        this.groupLines.TabIndex = 21;
        this.groupLines.TabStop = false;
        this.groupLines.Text = " Line and Ticks ";
        // 
        // numericSubIntervals
        // 
        this.numericSubIntervals.Location = new Point(112, 81);
        this.numericSubIntervals.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this.numericSubIntervals.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numericSubIntervals.Name = "numericSubIntervals";
        this.numericSubIntervals.Size = new Size(46, 22);
        this.numericSubIntervals.TabIndex = 31;
        this.numericSubIntervals.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numericSubIntervals.ValueChanged += new EventHandler(this.ValueChanged_numericSubIntervals);
        // 
        // numericSubTicksLen
        // 
        this.numericSubTicksLen.Location = new Point(112, 53);
        this.numericSubTicksLen.Name = "numericSubTicksLen";
        this.numericSubTicksLen.Size = new Size(46, 22);
        this.numericSubTicksLen.TabIndex = 30;
        this.numericSubTicksLen.TextChanged += new EventHandler(this.TextChanged_numercSubTicksLen);
        // 
        // numericTicksLen
        // 
        this.numericTicksLen.Location = new Point(112, 25);
        this.numericTicksLen.Name = "numericTicksLen";
        this.numericTicksLen.Size = new Size(46, 22);
        this.numericTicksLen.TabIndex = 29;
        this.numericTicksLen.TextChanged += new EventHandler(this.TextChanged_numericTicksLen);
        // 
        // buttonFlipTicks
        // 
        this.buttonFlipTicks.Location = new Point(112, 110);
        this.buttonFlipTicks.Name = "buttonFlipTicks";
        this.buttonFlipTicks.Size = new Size(100, 28);
        this.buttonFlipTicks.TabIndex = 28;
        this.buttonFlipTicks.Text = "Flip ticks";
        this.buttonFlipTicks.UseVisualStyleBackColor = true;
        this.buttonFlipTicks.Click += new EventHandler(this.Click_FlipTicks);
        // 
        // checkEndTicks
        // 
        this.checkEndTicks.AutoSize = true;
        this.checkEndTicks.Location = new Point(12, 83);
        this.checkEndTicks.Name = "checkEndTicks";
        this.checkEndTicks.Size = new Size(87, 21);
        this.checkEndTicks.TabIndex = 22;
        this.checkEndTicks.Text = "End ticks";
        this.checkEndTicks.CheckedChanged += new EventHandler(this.CheckChanged_EndTicks);
        // 
        // checkInnerTicks
        // 
        this.checkInnerTicks.AutoSize = true;
        this.checkInnerTicks.Location = new Point(12, 55);
        this.checkInnerTicks.Name = "checkInnerTicks";
        this.checkInnerTicks.Size = new Size(94, 21);
        this.checkInnerTicks.TabIndex = 21;
        this.checkInnerTicks.Text = "Inner ticks";
        this.checkInnerTicks.CheckedChanged += new EventHandler(this.CheckChanged_InnerTicks);
        // 
        // checkMainLine
        // 
        this.checkMainLine.AutoSize = true;
        this.checkMainLine.Location = new Point(12, 27);
        this.checkMainLine.Name = "checkMainLine";
        this.checkMainLine.Size = new Size(86, 21);
        this.checkMainLine.TabIndex = 20;
        this.checkMainLine.Text = "Main line";
        this.checkMainLine.CheckedChanged += new EventHandler(this.CheckChanged_MainLine);
        // 
        // lblSubTicksLen
        // 
        this.lblSubTicksLen.AutoSize = true;
        this.lblSubTicksLen.Location = new Point(164, 55);
        this.lblSubTicksLen.Name = "lblSubTicksLen";
        this.lblSubTicksLen.Size = new Size(61, 17);
        this.lblSubTicksLen.TabIndex = 3;
        this.lblSubTicksLen.Text = "Subticks";
        // 
        // btnLineClr
        // 
        this.btnLineClr.Image = ((Image)(resources.GetObject("btnLineClr.Image")));
        this.btnLineClr.Location = new Point(37, 110);
        this.btnLineClr.Name = "btnLineClr";
        this.btnLineClr.Size = new Size(28, 28);
        this.btnLineClr.TabIndex = 19;
        this.btnLineClr.Click += new EventHandler(this.Click_LineClr);
        // 
        // lblSubTicksCoef
        // 
        this.lblSubTicksCoef.AutoSize = true;
        this.lblSubTicksCoef.Location = new Point(164, 83);
        this.lblSubTicksCoef.Name = "lblSubTicksCoef";
        this.lblSubTicksCoef.Size = new Size(86, 17);
        this.lblSubTicksCoef.TabIndex = 2;
        this.lblSubTicksCoef.Text = "SubIntervals";
        // 
        // lblLen
        // 
        this.lblLen.AutoSize = true;
        this.lblLen.Location = new Point(164, 27);
        this.lblLen.Name = "lblLen";
        this.lblLen.Size = new Size(87, 17);
        this.lblLen.TabIndex = 1;
        this.lblLen.Text = "Ticks\' length";
        // 
        // groupTexts
        // 
        this.groupTexts.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
        this.groupTexts.Controls.Add(this.labelNumAngle);
        this.groupTexts.Controls.Add(this.btnSwapValues);
        this.groupTexts.Controls.Add(this.panelPosComments);
        this.groupTexts.Controls.Add(this.checkAdjustRB);
        this.groupTexts.Controls.Add(this.panelOrigin);
        this.groupTexts.Controls.Add(this.btnNumsClr);
        this.groupTexts.Controls.Add(this.textRB);
        this.groupTexts.Controls.Add(this.btnNumsFont);
        this.groupTexts.Controls.Add(this.checkAdjustLT);
        this.groupTexts.Controls.Add(this.panelPositions);
        this.groupTexts.Controls.Add(this.label5);
        this.groupTexts.Controls.Add(this.numericDecPlaces);
        this.groupTexts.Controls.Add(this.textMinLines);
        this.groupTexts.Controls.Add(this.textLT);
        this.groupTexts.Controls.Add(this.textStep);
        this.groupTexts.Controls.Add(this.checkNumRB);
        this.groupTexts.Controls.Add(this.checkNumInner);
        this.groupTexts.Controls.Add(this.checkNumLT);
        this.groupTexts.Location = new Point(12, 12);
        this.groupTexts.Name = "groupTexts";
        this.groupTexts.Size = new Size(516, 304);
        this.groupTexts.TabIndex = 36;
        this.groupTexts.TabStop = false;
        this.groupTexts.Text = " Numbers ";
        // 
        // labelNumAngle
        // 
        this.labelNumAngle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.labelNumAngle.BorderStyle = BorderStyle.Fixed3D;
        this.labelNumAngle.Location = new Point(461, 132);
        this.labelNumAngle.Name = "labelNumAngle";
        this.labelNumAngle.Size = new Size(46, 22);
        this.labelNumAngle.TabIndex = 43;
        this.labelNumAngle.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // btnSwapValues
        // 
        this.btnSwapValues.Image = MoveGraphLibrary.Properties.Resources.FlipVerScale;
        this.btnSwapValues.Location = new Point(479, 14);
        this.btnSwapValues.Name = "btnSwapValues";
        this.btnSwapValues.Size = new Size(28, 28);
        this.btnSwapValues.TabIndex = 14;
        this.btnSwapValues.UseVisualStyleBackColor = true;
        this.btnSwapValues.Click += new EventHandler(this.Click_btnSwapValues);
        // 
        // panelPosComments
        // 
        this.panelPosComments.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.panelPosComments.Location = new Point(12, 262);
        this.panelPosComments.Name = "panelPosComments";
        this.panelPosComments.Size = new Size(270, 36);
        this.panelPosComments.TabIndex = 42;
        this.panelPosComments.Paint += new PaintEventHandler(this.OnPaint_panelPosComments);
        // 
        // btnNumsClr
        // 
        this.btnNumsClr.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.btnNumsClr.Image = ((Image)(resources.GetObject("btnNumsClr.Image")));
        this.btnNumsClr.Location = new Point(392, 128);
        this.btnNumsClr.Name = "btnNumsClr";
        this.btnNumsClr.Size = new Size(28, 28);
        this.btnNumsClr.TabIndex = 37;
        this.btnNumsClr.Click += new EventHandler(this.Click_btnNumsClr);
        // 
        // btnNumsFont
        // 
        this.btnNumsFont.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.btnNumsFont.Font = new Font("Microsoft Sans Serif", 9F, ((FontStyle)((FontStyle.Bold | FontStyle.Italic))), GraphicsUnit.Point, ((byte)(204)));
        this.btnNumsFont.Location = new Point(426, 128);
        this.btnNumsFont.Name = "btnNumsFont";
        this.btnNumsFont.Size = new Size(28, 28);
        this.btnNumsFont.TabIndex = 36;
        this.btnNumsFont.Text = "F";
        this.btnNumsFont.Click += new EventHandler(this.Click_btnNumsFont);
        // 
        // panelPositions
        // 
        this.panelPositions.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
        this.panelPositions.BorderStyle = BorderStyle.Fixed3D;
        this.panelPositions.Location = new Point(12, 101);
        this.panelPositions.Name = "panelPositions";
        this.panelPositions.Size = new Size(370, 161);
        this.panelPositions.TabIndex = 17;
        this.panelPositions.MouseDown += new MouseEventHandler(this.MouseDown_panelPositions);
        this.panelPositions.MouseMove += new MouseEventHandler(this.MouseMove_panelPositions);
        this.panelPositions.Paint += new PaintEventHandler(this.Paint_panelPositions);
        this.panelPositions.MouseUp += new MouseEventHandler(this.MouseUp_panelPositions);
        this.panelPositions.ClientSizeChanged += new EventHandler(this.ClientSizeChanged_panelPositions);
        // 
        // label5
        // 
        this.label5.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.label5.Location = new Point(441, 191);
        this.label5.Name = "label5";
        this.label5.Size = new Size(59, 36);
        this.label5.TabIndex = 4;
        this.label5.Text = "Decimal places";
        // 
        // numericDecPlaces
        // 
        this.numericDecPlaces.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.numericDecPlaces.Location = new Point(392, 199);
        this.numericDecPlaces.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
        this.numericDecPlaces.Name = "numericDecPlaces";
        this.numericDecPlaces.Size = new Size(46, 22);
        this.numericDecPlaces.TabIndex = 3;
        this.numericDecPlaces.ValueChanged += new EventHandler(this.ValueChanged_DecPlaces);
        // 
        // checkNumRB
        // 
        this.checkNumRB.AutoSize = true;
        this.checkNumRB.Location = new Point(369, 21);
        this.checkNumRB.Name = "checkNumRB";
        this.checkNumRB.Size = new Size(63, 21);
        this.checkNumRB.TabIndex = 2;
        this.checkNumRB.Text = "Right";
        this.checkNumRB.CheckedChanged += new EventHandler(this.CheckChanged_numRB);
        // 
        // checkNumInner
        // 
        this.checkNumInner.AutoSize = true;
        this.checkNumInner.Location = new Point(152, 21);
        this.checkNumInner.Name = "checkNumInner";
        this.checkNumInner.Size = new Size(62, 21);
        this.checkNumInner.TabIndex = 1;
        this.checkNumInner.Text = "Inner";
        this.checkNumInner.CheckedChanged += new EventHandler(this.CheckChanged_numInner);
        // 
        // checkNumLT
        // 
        this.checkNumLT.AutoSize = true;
        this.checkNumLT.Location = new Point(12, 21);
        this.checkNumLT.Name = "checkNumLT";
        this.checkNumLT.Size = new Size(54, 21);
        this.checkNumLT.TabIndex = 0;
        this.checkNumLT.Text = "Left";
        this.checkNumLT.CheckedChanged += new EventHandler(this.CheckChanged_numLT);
        // 
        // groupLabel
        // 
        this.groupLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
        this.groupLabel.Controls.Add(this.textLabel);
        this.groupLabel.Controls.Add(this.numericLabelAngle);
        this.groupLabel.Controls.Add(this.btnLabelFont);
        this.groupLabel.Controls.Add(this.label10);
        this.groupLabel.Controls.Add(this.btnLabelClr);
        this.groupLabel.Location = new Point(275, 322);
        this.groupLabel.Name = "groupLabel";
        this.groupLabel.Size = new Size(253, 147);
        this.groupLabel.TabIndex = 50;
        this.groupLabel.TabStop = false;
        this.groupLabel.Text = " Label ";
        // 
        // textLabel
        // 
        this.textLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
        this.textLabel.Location = new Point(12, 21);
        this.textLabel.Multiline = true;
        this.textLabel.Name = "textLabel";
        this.textLabel.Size = new Size(228, 79);
        this.textLabel.TabIndex = 44;
        this.textLabel.TextChanged += new EventHandler(this.TextChanged_textLabel);
        // 
        // numericLabelAngle
        // 
        this.numericLabelAngle.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
        this.numericLabelAngle.Location = new Point(119, 112);
        this.numericLabelAngle.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
        this.numericLabelAngle.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
        this.numericLabelAngle.Name = "numericLabelAngle";
        this.numericLabelAngle.Size = new Size(46, 22);
        this.numericLabelAngle.TabIndex = 49;
        this.numericLabelAngle.ValueChanged += new EventHandler(this.ValueChanged_numericLabelAngle);
        // 
        // btnLabelFont
        // 
        this.btnLabelFont.Font = new Font("Microsoft Sans Serif", 9F, ((FontStyle)((FontStyle.Bold | FontStyle.Italic))), GraphicsUnit.Point, ((byte)(204)));
        this.btnLabelFont.Location = new Point(65, 109);
        this.btnLabelFont.Name = "btnLabelFont";
        this.btnLabelFont.Size = new Size(28, 28);
        this.btnLabelFont.TabIndex = 46;
        this.btnLabelFont.Text = "F";
        this.btnLabelFont.Click += new EventHandler(this.Click_btnLabelFont);
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new Point(171, 115);
        this.label10.Name = "label10";
        this.label10.Size = new Size(44, 17);
        this.label10.TabIndex = 48;
        this.label10.Text = "Angle";
        // 
        // btnLabelClr
        // 
        this.btnLabelClr.Image = ((Image)(resources.GetObject("btnLabelClr.Image")));
        this.btnLabelClr.Location = new Point(31, 109);
        this.btnLabelClr.Name = "btnLabelClr";
        this.btnLabelClr.Size = new Size(28, 28);
        this.btnLabelClr.TabIndex = 45;
        this.btnLabelClr.Click += new EventHandler(this.Click_LabelClr);
        // 
        // Form_NumHorScaleParams
        // 
        this.AutoScaleDimensions = new SizeF(8F, 16F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(540, 480);
        this.Controls.Add(this.buttonLogo);
        this.Controls.Add(this.groupLabel);
        this.Controls.Add(this.groupTexts);
        this.Controls.Add(this.groupLines);
        this.DoubleBuffered = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(548, 520);
        this.Name = "Form_NumHorScaleParams";
        this.Text = "Horizontal scale parameters";
        this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        this.Load += new EventHandler(this.OnLoad);
        this.panelOrigin.ResumeLayout(false);
        this.panelOrigin.PerformLayout();
        this.groupLines.ResumeLayout(false);
        this.groupLines.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericSubIntervals)).EndInit();
        this.groupTexts.ResumeLayout(false);
        this.groupTexts.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericDecPlaces)).EndInit();
        this.groupLabel.ResumeLayout(false);
        this.groupLabel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericLabelAngle)).EndInit();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Sizes the hint panel when the form loads, using the form's font.
    /// </summary>
    private void OnLoad(object sender, EventArgs e)
    {
        SetPanelCommentsSize();
    }

    /// <summary>
    /// Clears the back-reference set in InitParams so the scale no longer points at a closing form.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        scale.HorParamsForm = null;
    }

    /// <summary>
    /// Measures each hint with the form font: width is the widest line plus 4 and height is the sum
    /// of line heights plus 4. For example, lines measuring 200x16 and 210x16 give a 214x36 panel
    /// and cyShiftComments 16.
    /// </summary>
    private void SetPanelCommentsSize()
    {
        // A temporary Graphics used only for measuring; it is disposed right after the loop.
        Graphics graph = this.CreateGraphics();
        int n = 0;
        int nTotalHeight = 0;
        foreach (String strSrc in strCmnts)
        {
            SizeF sizef = graph.MeasureString(strSrc, this.Font);
            n = Math.Max(n, Convert.ToInt32(sizef.Width));
            cyShiftComments = Convert.ToInt32(sizef.Height);
            nTotalHeight += cyShiftComments;
        }
        graph.Dispose();
        panelPosComments.Width = n + 4;
        panelPosComments.Height = nTotalHeight + 4;
    }

    //------------------------------------------
    public void InitParams(
        NumScale scaleIn, String strTitle)
    {
        // Initializes the form before its showing.
        scale = scaleIn;
        // The caller chooses the title, so the same form class can describe different scales.
        this.Text = strTitle;

        // Sample section:
        Size sizSketch = panelPositions.ClientSize;
        // For example, a client width of 366 gives nSketchLen 183; with ptAnchor.X at 185 the line
        // runs from 185-91=94 to 185+91=276, because 183/2 is 91 in integer division.
        nSketchLen = sizSketch.Width / 2;
        // Must be allocated before SamplePanelsPoints, which calls SetEllipseColors to fill it.
        clrSampleEllipse = new Color[nBasicSamplePoints];
        // sizefSample must be measured before SamplePanelsPoints passes it to TextGeometry.
        Auxi_Drawing.MeasureString(this, strSample, fontSample, out sizefSample);
        SamplePanelsPoints();

        // Main params.
        ShowPhysParams();

        // Assigning these raises CheckedChanged_GridCalcType, which writes GridOrigin back and
        // sets which of the step and min-lines boxes is enabled.
        radioStep.Checked = scale.GridOrigin == GridOrigin.ByStep;
        radioMinLines.Checked = scale.GridOrigin == GridOrigin.ByMinLines;

        checkMainLine.Checked = scale.ShowLine;
        checkInnerTicks.Checked = scale.ShowInnerTicks;
        checkEndTicks.Checked = scale.ShowEndTicks;
        // TicksLen is set before SubTicksLen because the TicksLen handler clamps SubTicksLen to
        // it; the reverse order would clamp against the old length.
        numericTicksLen.Text = scale.TicksLen.ToString();
        numericSubTicksLen.Text = scale.SubTicksLen.ToString();
        // NumericUpDown throws if the value falls outside its range, so SubIntervals must be 1 to
        // 10, DecPlaces 0 to 20 and LabelAngle -180 to 180.
        numericSubIntervals.Value = scale.SubIntervals;

        checkNumLT.Checked = scale.ShowNumLT;
        checkNumInner.Checked = scale.ShowNumInner;
        checkNumRB.Checked = scale.ShowNumRB;
        numericDecPlaces.Value = scale.DecPlaces;
        // A read-only display of the numbers' angle, refreshed during rotation in
        // MouseMove_panelPositions.
        labelNumAngle.Text = scale.TextsAngle.ToString();

        textLabel.Text = scale.Label;
        numericLabelAngle.Value = scale.LabelAngle;
        // Sets the label controls' enabled state even if assigning textLabel.Text did not run its
        // TextChanged handler.
        EnableLabelPart();

        // Tooltips:
        toolTip1.SetToolTip(btnSwapValues, "Swap end values");
        toolTip1.SetToolTip(btnLineClr, Auxi_Convert.ClrToStr(scale.LineColor, ColorStr.IN_ROWS));
        toolTip1.SetToolTip(btnNumsClr, Auxi_Convert.ClrToStr(scale.TextsColor, ColorStr.IN_ROWS));
        toolTip1.SetToolTip(btnNumsFont, Auxi_Convert.FontInDetails(scale.TextsFont));
        toolTip1.SetToolTip(labelNumAngle, "Numbers' angle");
        toolTip1.SetToolTip(btnLabelClr, Auxi_Convert.ClrToStr(scale.LabelColor, ColorStr.IN_ROWS));
        toolTip1.SetToolTip(btnLabelFont, Auxi_Convert.FontInDetails(scale.LabelFont));
        toolTip1.SetToolTip(buttonLogo, Auxi_Common.LogoText);

        // Registers this form with the scale; OnFormClosing clears it.
        scaleIn.HorParamsForm = this;
        SetEllipseColors();
        bCaughtSample = bCaughtLabel = false;
    }

    /// <summary>
    /// Paints every dot in the auxiliary colour and then marks the dot at the scale's rotation
    /// centre, using the TextBasicPoint value as the array index.
    /// </summary>
    private void SetEllipseColors()
    {
        // Sets colors of color points on the sample.
        for (int i = 0; i < clrSampleEllipse.Length; i++)
        {
            clrSampleEllipse[i] = clrAuxi;
        }
        clrSampleEllipse[(int)scale.RotationCenter] = clrFixed;
    }

    /// <summary>
    /// Recomputes the sketch geometry from the scale. The sample's rotation-centre point goes at
    /// ptAnchor plus the stored shift, and the line is centred on ptAnchor. The label goes inside
    /// the line by a fraction of its length, or beyond an end by a fixed shift.
    /// </summary>
    private void SamplePanelsPoints()
    {
        // Sets points for panelPositions.
        ptAnchor = new Point(
            panelPositions.Width/ 2, panelPositions.Height / 2);
        // The stored shift keeps the sample where the user dropped it relative to the panel
        // centre, even after a resize.
        Point ptCenter = ptAnchor +
            new Size(scale.RotCenterXshift, scale.RotCenterYshift);
        ptSample = Auxi_Drawing.TextGeometry(
            sizefSample, scale.TextsAngle, ptCenter, scale.RotationCenter);
        SetEllipseColors();

        // This frame is rebuilt again in Paint_panelPositions because rotation replaces ptSample.
        ptSampleFrame = new Point[] {
            ptSample[0],
            ptSample[2],
            ptSample[8],
            ptSample[6]};
        ptLT_line = new Point(
            ptAnchor.X - nSketchLen / 2, ptAnchor.Y);
        ptRB_line = new Point(
            ptAnchor.X + nSketchLen / 2, ptAnchor.Y);
        // Here label must be prepared too: 
        int nShift = scale.LabelSideShift;
        // Floating example: nSketchLen 183, LabelAlongCoef 0.25 and ptLT_line.X 94 give X = 94 +
        // 46 = 140.
        if(scale.LabelPositioning == LabelPositioning.Floating)
        {
            ptLabel = new Point(
                ptLT_line.X + 
                Convert.ToInt32(nSketchLen * scale.LabelAlongCoef),
                ptLT_line.Y + nShift);
            return;
        }
        // Else:
        int nLabelXshift = scale.LabelFixedShift;
        // A fixed shift of 0 or less is measured from the left end (for example, -30 puts the
        // label 30 px left of it); a positive shift is measured from the right end.
        if (nLabelXshift <= 0)
        {
            ptLabel = new Point(ptLT_line.X + nLabelXshift, ptLT_line.Y + nShift);
            return;
        }
        // Else:
        ptLabel = new Point(ptRB_line.X + nLabelXshift, ptLT_line.Y + nShift);
    }

    /// <summary>
    /// Public entry for the owner to rebuild the geometry and repaint after the scale changes
    /// outside this form.
    /// </summary>
    public void RedrawSketch()
    {
        SamplePanelsPoints();
        panelPositions.Invalidate();
    }

    //------------------------------------------
    private void ShowPhysParams()
    {
        String strRepr = "{0,1:F" + 
            String.Format("{0:D}", scale.DecPlaces) + "}";

        textLT.Text = String.Format(strRepr, scale.ValueLT);
        textRB.Text = String.Format(strRepr, scale.ValueRB);
        textStep.Text = String.Format(strRepr, scale.GridStep);
        textMinLines.Text = scale.MinGridLines.ToString();
        checkAdjustLT.Checked = scale.AdjustLT;
        checkAdjustRB.Checked = scale.AdjustRB;
    }
    //------------------------------------------

    private void ClientSizeChanged_panelPositions(object sender, EventArgs e)
    {
        // This event occurs after the initial sizing after the construction too,
        // therefore here bPanelSampleShown is used: it becomes true after
        // the first painting of the panel:
        if(bPanelSampleShown)
        {
            SamplePanelsPoints();
            panelPositions.Invalidate();
        }
    }

    /// <summary>
    /// Draws the line, end ticks, and either the inner tick at ptAnchor or a small dot there. It
    /// then draws the dashed frame, sample text, basic-point dots and, when the scale has a label,
    /// the label text with its mark.
    /// </summary>
    private void Paint_panelPositions(object sender, PaintEventArgs e)
    {
        // Paints with fixed text point -> no translation here.
        Graphics graph = e.Graphics;

        // Radius of the label mark's dot; it equals nRadius, the tolerance used to catch the
        // label.
        int nHysteresis = 4;
        Pen pen = new Pen(scale.LineColor);
        int nTicksLen = scale.TicksLen;
        // Ticks point down by TicksLen, or up when the ticks are on side N; for example, TicksLen
        // 8 ends the tick at y+8 or y-8.
        if (scale.TicksSide == Side.N)
        {
            nTicksLen *= -1;
        }
        graph.DrawLine(pen, ptLT_line, ptRB_line);
        if (scale.ShowEndTicks)
        {
            graph.DrawLine(
                pen, ptLT_line, new Point(ptLT_line.X, ptLT_line.Y + nTicksLen));
            graph.DrawLine(
                pen, ptRB_line, new Point(ptRB_line.X, ptRB_line.Y + nTicksLen));
        }
        if (scale.ShowInnerTicks)
        {
            graph.DrawLine(
                pen, ptAnchor,
                new Point(ptAnchor.X, ptAnchor.Y + nTicksLen));
        }
        else
        {
            Auxi_Drawing.FillEllipse(graph, Color.Blue, ptAnchor, 2);
        }
        // Rebuilt here because rotation in MouseMove_panelPositions replaces ptSample without
        // refreshing the frame.
        ptSampleFrame = new Point[] {
            ptSample[0],
            ptSample[2],
            ptSample[8],
            ptSample[6]};
        Pen penBounds = new Pen(clrAuxi);
        penBounds.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        graph.DrawPolygon(penBounds, ptSampleFrame);
        pen.Dispose();
        penBounds.Dispose();

        Auxi_Drawing.TransformedText(graph, strSample, ptSample[0],
            fontSample, scale.TextsAngle, Color.Black);
        for (int i = 0; i < ptSample.Length; i++)
        {
            Auxi_Drawing.FillEllipse(graph, clrSampleEllipse[i], ptSample[i], nRadius);
        }

        // The label position is recomputed here with the same three cases as SamplePanelsPoints,
        // using the measured distance between the line ends as the length.
        if (scale.Label.Length > 0)
        {
            int nLineLen = Convert.ToInt32(
                Auxi_Geometry.Distance(ptLT_line, ptRB_line));
            int nShift = scale.LabelSideShift;
            Point ptLabelAside;
            if (scale.LabelPositioning == LabelPositioning.Floating)
            {
                ptLabelAside = new Point(
                    ptLT_line.X + 
                    Convert.ToInt32(nLineLen * scale.LabelAlongCoef),
                    ptLT_line.Y + nShift);
            }
            else
            {
                int nLabelXshift = scale.LabelFixedShift;
                if (nLabelXshift <= 0)
                {
                    ptLabelAside = new Point(
                        ptLT_line.X + nLabelXshift, ptLT_line.Y + nShift);
                }
                else
                {
                    ptLabelAside = new Point(
                        ptRB_line.X + nLabelXshift, ptLT_line.Y + nShift);
                }
            }
            Auxi_Drawing.RotatedText(
                graph, strLabel, this.Font, scale.LabelAngle,
                Color.Black, ptLabelAside, TextBasicPoint.M);
            Auxi_Drawing.FillEllipse(graph, clrLabelMark, ptLabelAside, nHysteresis);
        }
        // From now on, ClientSizeChanged_panelPositions rebuilds the geometry on resize.
        bPanelSampleShown = true;
    }

    /// <summary>
    /// The label is tested first, so it wins when it overlaps a sample point. The Cursor.Clip calls
    /// keep the pointer inside the panel, shrunk by a margin, until MouseUp_panelPositions releases
    /// it.
    /// </summary>
    private void MouseDown_panelPositions(object sender, MouseEventArgs mea)
    {
        // Starts movings, only. Actual scaling is checked at
        // Mouse move and up.
        if (mea.Button == MouseButtons.Left)
        {
            // The label can be caught only when the scale has non-empty label text, matching when
            // Paint draws its mark.
            if(Auxi_Geometry.Distance(ptLabel, mea.Location) <= nRadius &&
            !String.IsNullOrEmpty(scale.Label))
            {
                bCaughtLabel = true;
                sizeMouseToPoint = new Size(
                    ptLabel.X - mea.X,
                    ptLabel.Y - mea.Y);
                if(Changed != null)
                {
                    Changed(this, new EventArgs());
                }
                panelPositions.Invalidate();

                // Draggers are there:
                Rectangle rct = ((Panel)sender).ClientRectangle;
                rct.Inflate(-10, -10);
                Cursor.Clip = ((Panel)sender).RectangleToScreen(rct);

                return;
            }

            for (int i = 0; i < nBasicSamplePoints; i++)
            {
                // Mouse Down, but only for this points:
                if (Auxi_Geometry.Distance(ptSample[i], mea.Location) <= nRadius)
                {
                    bCaughtSample = true;
                    sizeMouseToPoint = new Size(
                        ptSample[i].X - mea.X,
                        ptSample[i].Y - mea.Y);
                    movingtext = MovingText.Linear;
                    // The caught point becomes the new rotation centre, with its shift from
                    // ptAnchor, so the text stays put and only the pivot changes.
                    scale.SetRotationCenter(
                        (TextBasicPoint)i,
                        ptSample[i].X - ptAnchor.X,
                        ptSample[i].Y - ptAnchor.Y);
                    SetEllipseColors();
                    if (Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                    panelPositions.Invalidate();

                    // Draggers are there:
                    Rectangle rct = ((Panel)sender).ClientRectangle;
                    rct.Inflate(-20, -10);
                    Cursor.Clip = ((Panel)sender).RectangleToScreen(rct);
                    return;
                }
            }
        }
        else if(mea.Button == MouseButtons.Right)
        {
            if (Auxi_Geometry.InsideConvexPolygon(
                mea.Location, ptSampleFrame))
            {
                int nRotationCenter = (int)scale.RotationCenter;
                Point ptRotCenterSample = ptSample[nRotationCenter];
                // Pressing on the rotation centre itself starts nothing, since turning around the
                // pointer's own position gives no defined angle.
                if (Auxi_Geometry.Distance(ptRotCenterSample, mea.Location) > nRadius)
                {
                    // Rotation, movings are allowed apart from
                    // the rotation center, only:
                    bCaughtSample = true;
                    movingtext = MovingText.Circular;
                    // Initial text angle in radians:
                    double fAngleText = Math.PI * 
                        scale.TextsAngle / 180.0;
                    // Initial mouse polar angle relatively to the rotation center:
                    double fAngleMouse = -Math.Atan2(
                        mea.Y - ptRotCenterSample.Y, mea.X - ptRotCenterSample.X);
                    // Angles are negated so they grow counterclockwise although screen Y grows
                    // downward. For example, text at 30° with the mouse straight above the pivot
                    // (90°) gives π/2 - π/6 = π/3; moving the mouse to 120° then gives 60°.
                    fAngleCompensation = fAngleMouse - fAngleText;
                    if (Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                    panelPositions.Invalidate();

                    // While rotating:
                    Cursor.Current = Cursors.Cross;
                    // Draggers are there:
                    Rectangle rct = ((Panel)sender).ClientRectangle;
                    rct.Inflate(-20, -10);
                    Cursor.Clip = ((Panel)sender).RectangleToScreen(rct);
                }
            }
        }
    }

    /// <summary>
    /// Ends any drag by clearing the caught flags and the mode, restoring the cursor and releasing
    /// the clip.
    /// </summary>
    private void MouseUp_panelPositions(object sender, MouseEventArgs e)
    {
        bCaughtSample = bCaughtLabel = false;

        Cursor.Current = Cursors.Default;
        Cursor.Clip = Rectangle.Empty;
        movingtext = MovingText.None;
    }

    private void MouseMove_panelPositions(object sender, MouseEventArgs mea)
    {
        // Index of the pivot point in ptSample; it stays fixed while rotating and is the reference
        // while dragging.
        int nRotationCenter = (int)scale.RotationCenter;
        switch (movingtext)
        {
            // When text is neither moves nor rotates, "only" check 
            // movability indicators:
            case MovingText.None:   // No mouse down so far, only.
                // Hover feedback: the hand cursor over the label or a basic point, the cross
                // cursor anywhere else inside the frame.
                if (!String.IsNullOrEmpty(scale.Label) &&
                    Auxi_Geometry.Distance(ptLabel, mea.Location) <= nRadius)
                {
                    Cursor.Current = Cursors.Hand;
                }
                else 
                {
                    for (int i = 0; i < nBasicSamplePoints; i++)
                    {
                        // Mouse Down, but only for this points:
                        if (Auxi_Geometry.Distance(ptSample[i], mea.Location) <= nRadius)
                        {
                            Cursor.Current = Cursors.Hand;
                            return;
                        }
                    }
                    // Here only,
                    if (Auxi_Geometry.InsideConvexPolygon(mea.Location, ptSampleFrame))
                    {
                        Cursor.Current = Cursors.Cross;
                    }
                }
                break;
            case MovingText.Linear:
                // The pivot's new position is the mouse plus the stored offset; all points shift
                // by the same dx, dy, so the shape is unchanged.
                Point pt = new Point(mea.X + sizeMouseToPoint.Width,
                    mea.Y + sizeMouseToPoint.Height);
                int dx = pt.X - ptSample[nRotationCenter].X;
                int dy = pt.Y - ptSample[nRotationCenter].Y;
                for (int i = 0; i < ptSample.Length; i++)
                {
                    ptSample[i].X += dx;
                    ptSample[i].Y += dy;
                }
                // The new pivot shift from ptAnchor is stored so SamplePanelsPoints reproduces
                // this placement.
                scale.RotCenterXshift = ptSample[nRotationCenter].X - ptAnchor.X;
                scale.RotCenterYshift = ptSample[nRotationCenter].Y - ptAnchor.Y;
                if (Changed != null)
                {
                    Changed(this, new EventArgs());
                }
                panelPositions.Invalidate();
                sizeMouseToPoint = new Size(
                    ptSample[nRotationCenter].X - mea.X,
                    ptSample[nRotationCenter].Y - mea.Y);
                break;
            case MovingText.Circular:
                Point ptCurr = new Point(mea.X, mea.Y);
                Point ptRotatingSample = ptSample[nRotationCenter];

                // Current mouse polar angle relatively to the rotation center:
                double fAngleMouse = -Math.Atan2(ptCurr.Y - ptRotatingSample.Y,
                    ptCurr.X - ptRotatingSample.X);
                // Wraps into -π..π: for example, a mouse angle of 3.0 with compensation -1.0 gives
                // 4.0, which becomes 4.0 - 2π ≈ -2.283 rad, stored as -131°.
                double fAngleText = fAngleMouse - fAngleCompensation;
                if (fAngleText < -Math.PI)
                {
                    fAngleText += 2 * Math.PI;
                }
                else if (fAngleText > Math.PI)
                {
                    fAngleText -= 2 * Math.PI;
                }
                scale.TextsAngle = Convert.ToInt32(fAngleText * 180.0 / Math.PI);
                // Geometry is rebuilt around the unchanged pivot point, so the text turns around
                // it.
                ptSample = Auxi_Drawing.TextGeometry(sizefSample,
                    scale.TextsAngle, ptRotatingSample,
                    scale.RotationCenter);
                labelNumAngle.Text = scale.TextsAngle.ToString();
                if (Changed != null)
                {
                    Changed(this, new EventArgs());
                }
                panelPositions.Invalidate();
                break;
        }
        // Label example with ends at X 94 and 276: X 140 gives Floating with coefficient 46/182 ≈
        // 0.253, X 60 gives Fixed -34, and X 300 gives Fixed 24. X exactly 94 stays Floating with
        // coefficient 0.
        if (bCaughtLabel)
        {
            ptLabel = new Point(
                mea.X + sizeMouseToPoint.Width, mea.Y + sizeMouseToPoint.Height);
            if (ptLabel.X < ptLT_line.X)
            {
                scale.LabelPositioning = LabelPositioning.Fixed;
                scale.LabelFixedShift = ptLabel.X - ptLT_line.X;
            }
            else if (ptLabel.X > ptRB_line.X)
            {
                scale.LabelPositioning = LabelPositioning.Fixed;
                scale.LabelFixedShift = ptLabel.X - ptRB_line.X;
            }
            else
            {
                scale.LabelPositioning = LabelPositioning.Floating;
                scale.LabelAlongCoef = Convert.ToDouble(
                    ptLabel.X - ptLT_line.X) / (ptRB_line.X - ptLT_line.X);
            }

            // Vertical offset of the label from the line, for example 20 when the mark is 20 px
            // below it.
            scale.LabelSideShift = ptLabel.Y - ptLT_line.Y;
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
            panelPositions.Invalidate();

            sizeMouseToPoint = new Size(ptLabel.X - mea.X, ptLabel.Y - mea.Y);
        }
    }

    /// <summary>
    /// Switching radios raises this for both buttons; each call derives the state from radioStep,
    /// so both leave the same result. Only the box for the active method is editable.
    /// </summary>
    private void CheckedChanged_GridCalcType(object sender, EventArgs e)
    {
        if (radioStep.Checked) { scale.GridOrigin = GridOrigin.ByStep; }
        else { scale.GridOrigin = GridOrigin.ByMinLines; }
        textStep.Enabled = scale.GridOrigin == GridOrigin.ByStep;
        textMinLines.Enabled = scale.GridOrigin == GridOrigin.ByMinLines;
        if (scale.GridOrigin == GridOrigin.ByMinLines)
        {
            String strRepr = "{0,1:F" +
                String.Format("{0:D}", scale.DecPlaces) + "}";
            // In min-lines mode the disabled step box shows scale.GridStep at the current
            // precision.
            textStep.Text = String.Format(strRepr, scale.GridStep);
        }
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    private void Click_btnSwapValues(object sender, EventArgs e)
    {
        // Equal end values are not swapped, and the boxes change only when SwapEndValues reports
        // success.
        if ((scale.ValueLT != scale.ValueRB) && scale.SwapEndValues())
        {
            String strRepr = "{0,1:F" +
                  String.Format("{0:D}", scale.DecPlaces) + "}";
            textLT.Text = String.Format(strRepr, scale.ValueLT);
            textRB.Text = String.Format(strRepr, scale.ValueRB);
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }
    }

    /// <summary>
    /// Acts only on Enter. A new left value is accepted only if it parses and differs from the
    /// right value. In every case the box is then rewritten from scale.ValueLT, so rejected input
    /// is replaced.
    /// </summary>
    private void KeyPress_textLT(object sender, KeyPressEventArgs e)
    {
        TextBox textBox = (TextBox)sender;
        if (e.KeyChar == '\r')
        {
            double fNewVal = 0;
            if (Auxi_Convert.IntoDouble(textBox.Text, "Left value", ref fNewVal, true))
            {
                if (fNewVal != scale.ValueRB)
                {
                    scale.ValueLT = fNewVal;
                    if (Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Values on two ends must be different",
                        "New range", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            String strRepr = "{0,1:F" +
                String.Format("{0:D}", scale.DecPlaces) + "}";
            textBox.Text = String.Format(strRepr, scale.ValueLT);
        }
    }

    /// <summary>
    /// Mirror of KeyPress_textLT for the right end, rejecting a value equal to the left end.
    /// </summary>
    private void KeyPress_textRB(object sender, KeyPressEventArgs e)
    {
        TextBox textBox = (TextBox)sender;
        if (e.KeyChar == '\r')
        {
            double fNewVal = 0;
            if (Auxi_Convert.IntoDouble(textBox.Text, "Right value", ref fNewVal, true))
            {
                if (fNewVal != scale.ValueLT)
                {
                    scale.ValueRB = fNewVal;
                    if (Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Values on two ends must be different",
                        "New range", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            String strRepr = "{0,1:F" +
                String.Format("{0:D}", scale.DecPlaces) + "}";
            textBox.Text = String.Format(strRepr, scale.ValueRB);
        }
    }

    /// <summary>
    /// On Enter, accepts a strictly positive step. ShowPhysParams then refreshes every numeric box
    /// from the scale, and the step box always ends up showing scale.GridStep.
    /// </summary>
    private void KeyPress_Step(object sender, KeyPressEventArgs e)
    {
        TextBox textBox = (TextBox)sender;
        if (e.KeyChar == '\r')
        {
            double fNewVal = 0;
            if (Auxi_Convert.IntoDouble(textBox.Text, "Step value", ref fNewVal, true))
            {
                if (fNewVal > 0)
                {
                    scale.GridStep = fNewVal;
                    ShowPhysParams();
                    if (Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Grid step must be > 0",
                        "Wrong value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            String strRepr = "{0,1:F" +
                String.Format("{0:D}", scale.DecPlaces) + "}";
            textBox.Text = String.Format(strRepr, scale.GridStep);
        }
    }

    /// <summary>
    /// On Enter, accepts an integer of at least 2; the box is rewritten from scale.MinGridLines
    /// whether or not the input was accepted.
    /// </summary>
    private void KeyPress_MinLines(object sender, KeyPressEventArgs e)
    {
        TextBox textBox = (TextBox)sender;
        if (e.KeyChar == '\r')
        {
            int nNewVal = 0;
            if (Auxi_Convert.IntoInt(textBox.Text, ref nNewVal, true))
            {
                if (nNewVal >= 2)
                {
                    scale.MinGridLines = nNewVal;
                    ShowPhysParams();
                    if (Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Min number of Grid lines must be >= 2",
                        "Wrong value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            textBox.Text = scale.MinGridLines.ToString();
        }
    }

    /// <summary>
    /// ShowPhysParams runs after the change so the boxes show the scale's values after the adjust
    /// setting changes.
    /// </summary>
    private void CheckChanged_AdjustLT(object sender, EventArgs e)
    {
        CheckBox check = (CheckBox)sender;
        scale.AdjustLT = check.Checked;
        ShowPhysParams();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    private void CheckChanged_AdjustRB(object sender, EventArgs e)
    {
        CheckBox check = (CheckBox)sender;
        scale.AdjustRB = check.Checked;
        ShowPhysParams();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    /// <summary>
    /// No Invalidate here: the sketch always draws the line, whatever ShowLine is.
    /// </summary>
    private void CheckChanged_MainLine(object sender, EventArgs e)
    {
        CheckBox check = (CheckBox)sender;
        scale.ShowLine = check.Checked;
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    /// <summary>
    /// Repaints because the sketch draws either the inner tick or a dot depending on this flag.
    /// </summary>
    private void CheckChanged_InnerTicks(object sender, EventArgs e)
    {
        CheckBox check = (CheckBox)sender;
        scale.ShowInnerTicks = check.Checked;
        panelPositions.Invalidate();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    private void CheckChanged_EndTicks(object sender, EventArgs e)
    {
        CheckBox check = (CheckBox)sender;
        scale.ShowEndTicks = check.Checked;
        panelPositions.Invalidate();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    /// <summary>
    /// A cancelled dialog leaves the colour unchanged; the dialog is disposed in both cases.
    /// </summary>
    private void Click_LineClr(object sender, EventArgs e)
    {
        ColorDialog dialog = new ColorDialog();
        dialog.Color = scale.LineColor;
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            scale.LineColor = dialog.Color;
            toolTip1.SetToolTip(btnLineClr,
                Auxi_Convert.ClrToStr(
                scale.LineColor, ColorStr.IN_ROWS));
            panelPositions.Invalidate();
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }
        dialog.Dispose();
    }

    /// <summary>
    /// Repaints because the sketch draws ticks on the side given by TicksSide.
    /// </summary>
    private void Click_FlipTicks(object sender, EventArgs e)
    {
        scale.FlipTicks();
        panelPositions.Invalidate();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    /// <summary>
    /// Empty text counts as 0. Sub-ticks are clamped to the new length: for example, changing ticks
    /// from 10 to 6 with sub-ticks 8 sets sub-ticks to 6. Writing box.Text inside its own
    /// TextChanged handler runs the handler again only when the text changes, such as "" becoming
    /// "0".
    /// </summary>
    private void TextChanged_numericTicksLen(object sender, EventArgs e)
    {
        PositiveIntTextBox box = (PositiveIntTextBox)sender;
        String strText = box.Text;
        int nVal = 0;
        if (!String.IsNullOrEmpty(strText))
        {
            nVal = Convert.ToInt32(strText);
        }
        scale.TicksLen = nVal;
        scale.SubTicksLen = Math.Min(nVal, scale.SubTicksLen);
        numericSubTicksLen.Text = scale.SubTicksLen.ToString();

        box.Text = scale.TicksLen.ToString();
        panelPositions.Invalidate();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    /// <summary>
    /// Clamps to TicksLen: typing 12 while ticks are 10 leaves 10 in the box and in the scale.
    /// </summary>
    private void TextChanged_numercSubTicksLen(object sender, EventArgs e)
    {
        PositiveIntTextBox box = (PositiveIntTextBox)sender;
        String strText = box.Text;
        int nVal = 0;
        if (!String.IsNullOrEmpty(strText))
        {
            nVal = Convert.ToInt32(strText);
        }
        nVal = Math.Min(nVal, scale.TicksLen);
        scale.SubTicksLen = nVal;
        box.Text = scale.SubTicksLen.ToString();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    private void ValueChanged_numericSubIntervals(object sender, EventArgs e)
    {
        int nVal = (int)((NumericUpDown)sender).Value;
        scale.SubIntervals = nVal;
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    private void CheckChanged_numLT(object sender, EventArgs e)
    {
        CheckBox check = (CheckBox)sender;
        scale.ShowNumLT = check.Checked;
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    private void CheckChanged_numInner(object sender, EventArgs e)
    {
        CheckBox check = (CheckBox)sender;
        scale.ShowNumInner = check.Checked;
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    private void CheckChanged_numRB(object sender, EventArgs e)
    {
        CheckBox check = (CheckBox)sender;
        scale.ShowNumRB = check.Checked;
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    /// <summary>
    /// Changed lets the owner redraw; ShowPhysParams then reformats the value boxes with the new
    /// number of decimals.
    /// </summary>
    private void ValueChanged_DecPlaces(object sender, EventArgs e)
    {
        int nVal = (int)((NumericUpDown)sender).Value;
        scale.DecPlaces = nVal;
        // Here common Changed is fired, therefore nothing like
        // graphSketch.Invalidate():
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
        ShowPhysParams();
    }

    /// <summary>
    /// No sketch repaint, since the sample text uses its own fixed font.
    /// </summary>
    private void Click_btnNumsFont(object sender, EventArgs e)
    {
        FontDialog dialog = new FontDialog();
        dialog.Font = scale.TextsFont;
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            scale.TextsFont = dialog.Font;
            toolTip1.SetToolTip(btnNumsFont,
                Auxi_Convert.FontInDetails(scale.TextsFont));
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }
        dialog.Dispose();
    }

    private void Click_btnLabelFont(object sender, EventArgs e)
    {
        FontDialog dialog = new FontDialog();
        dialog.Font = scale.LabelFont;
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            scale.LabelFont = dialog.Font;
            toolTip1.SetToolTip(btnLabelFont,
                Auxi_Convert.FontInDetails(scale.LabelFont));
            panelPositions.Invalidate();
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }
        dialog.Dispose();
    }

    private void Click_btnNumsClr(object sender, EventArgs e)
    {
        ColorDialog dialog = new ColorDialog();
        dialog.Color = scale.TextsColor;
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            scale.TextsColor = dialog.Color;
            toolTip1.SetToolTip(btnNumsClr,
                Auxi_Convert.ClrToStr(
                scale.TextsColor, ColorStr.IN_ROWS));
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }
        dialog.Dispose();
    }

    private void Click_LabelClr(object sender, EventArgs e)
    {
        ColorDialog dialog = new ColorDialog();
        dialog.Color = scale.LabelColor;
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            scale.LabelColor = dialog.Color;
            toolTip1.SetToolTip(btnLabelClr,
                Auxi_Convert.ClrToStr(
                scale.LabelColor, ColorStr.IN_ROWS));
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }
        dialog.Dispose();
    }

    /// <summary>
    /// Draws each hint one row of cyShiftComments below the previous one, in dark grey.
    /// </summary>
    private void OnPaint_panelPosComments(object sender, PaintEventArgs e)
    {
        Graphics graph = e.Graphics;
        SolidBrush brush = new SolidBrush(Color.DarkGray);
        for (int nLn = 0; nLn < strCmnts.Length; nLn++)
        {
            graph.DrawString(strCmnts[nLn], this.Font,
                brush, 0, nLn * cyShiftComments);
        }
        brush.Dispose();
    }

    // Label property section:
    private void TextChanged_textLabel(object sender, EventArgs e)
    {
        // An empty label hides the sketch mark and, through EnableLabelPart, disables the label's
        // colour, font and angle controls.
        scale.Label = ((TextBox)sender).Text;
        panelPositions.Invalidate();
        EnableLabelPart();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    /// <summary>
    /// The value arrives already limited to -180..180 in steps of 5 by the control's range.
    /// </summary>
    private void ValueChanged_numericLabelAngle(object sender, EventArgs e)
    {
        int nVal = (int)((NumericUpDown)sender).Value;
        numericLabelAngle.Value = nVal;
        scale.LabelAngle = nVal;
        panelPositions.Invalidate();
        if (Changed != null)
        {
            Changed(this, new EventArgs());
        }
    }

    /// <summary>
    /// The text box itself stays enabled, so a label can be entered again after it was cleared.
    /// </summary>
    private void EnableLabelPart()
    {
        bool bEnableLabelPart = !String.IsNullOrEmpty(scale.Label);
        btnLabelClr.Enabled = bEnableLabelPart;
        btnLabelFont.Enabled = bEnableLabelPart;
        numericLabelAngle.Enabled = bEnableLabelPart;
    }

    /// <summary>
    /// Shows the library's about dialog modally and disposes it afterwards.
    /// </summary>
    private void Click_logo(object sender, EventArgs e)
    {
        Form_AboutLibrary formAbout = new Form_AboutLibrary();
        formAbout.ShowDialog();
        formAbout.Dispose();
    }
}
}
