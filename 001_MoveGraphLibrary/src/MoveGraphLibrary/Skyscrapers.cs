/*
 * Draws a 3-D bar chart on an XYZcoordinates. The floor, from 0 to each axis' end value, is cut
 * into equal cells, one per value, and each value gets a box column centred in its cell. The
 * coefficients set what part of the cell a column fills. DrawOrder decides whether rows run along
 * X or along Y, which swaps how row and column indices map to cells. Draw paints the coordinates,
 * then the columns with optional numbers, then the line texts, and finally asks an attached
 * parameters form to update. Colours belong to rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A 3-D bar chart: a box column for each value, standing in a cell of the floor of an XYZcoordinates.
// The rows run along X or along Y; each row has its colours of the top, the face and the side.
// The left texts stand at the front ends of the lines along X (rows for AlongX, columns for AlongY),
// the right texts at the front ends of the lines along Y.
public class Skyscrapers
{
    private XYZcoordinates xyz;
    private double[,] fValues;
    private string[] strRows;
    private string[] strCols;
    private SkyscrapersDrawing order = SkyscrapersDrawing.AlongX;
    /// <summary>
    /// Both coefficients start at 0.6; their setters keep them within [fMinCoef, 1].
    /// </summary>
    private double fInRow = 0.6;
    private double fAcrossRow = 0.6;
    private Color[] clrTop, clrFace, clrSide;
    private bool bShowEdges = true;
    private Color clrEdges = Color.DimGray;
    private bool bShowNumbers = false;
    private SkyscrapersNumbersDrawing numbersView = SkyscrapersNumbersDrawing.Automatic;
    private Color clrNumbers = Color.Black;
    private Font fontNumbers = new Font("Microsoft Sans Serif", 8);
    private bool bShowTextsRows = true;
    private bool bShowTextsCols = true;
    private Color clrTextsRows = Color.Blue;
    private Color clrTextsCols = Color.DarkGreen;
    private Font fontTextsRows = new Font("Microsoft Sans Serif", 9);
    private Font fontTextsCols = new Font("Microsoft Sans Serif", 9);
    private int nAngle_Left = 0;
    private int nAngle_Right = 0;
    private bool bParallel_Left = false;
    private bool bParallel_Right = false;
    private TextBasicPoint basic_Left = TextBasicPoint.E;
    private TextBasicPoint basic_Right = TextBasicPoint.W;
    /// <summary>
    /// Pixel offsets from the anchor point to the text's rotation centre: the left texts sit 6
    /// pixels left and 2 pixels down, the right texts 6 pixels right and 2 pixels down.
    /// </summary>
    private Size szAnchorToBasic_Left = new Size(-6, 2);
    private Size szAnchorToBasic_Right = new Size(6, 2);
    private Form_SkyscraperParams form = null;

    private static Color[] clrsDefault = new Color[] { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod,
                                                       Color.MediumPurple, Color.Chocolate, Color.CadetBlue, Color.OliveDrab };
    private static double fMinCoef = 0.2;

    // values[row, column]
    public Skyscrapers(XYZcoordinates coor, double[,] values, string[] rowTexts, string[] colTexts)
    {
        // Throws when either dimension is empty. The row and column text arrays may be null,
        // because LineText checks for that.
        if (values.GetLength(0) < 1 || values.GetLength(1) < 1)
        {
            throw new ArgumentException("Skyscrapers need at least one row and one column");
        }
        xyz = coor;
        // The caller's array is stored as is, so later edits to it change what is drawn.
        fValues = values;
        strRows = rowTexts;
        strCols = colTexts;
        int nRows = values.GetLength(0);
        clrTop = new Color[nRows];
        clrFace = new Color[nRows];
        clrSide = new Color[nRows];
        for (int i = 0; i < nRows; i++)
        {
            Color clr = clrsDefault[i % clrsDefault.Length];
            // Each row's top is a lighter shade of its base colour and its side a darker one,
            // which gives the box a lit look.
            clrTop[i] = ControlPaint.Light(clr);
            clrFace[i] = clr;
            clrSide[i] = ControlPaint.Dark(clr);
        }
    }

    public Form_SkyscraperParams ParamsForm
    {
        get { return (form); }
        set { form = value; }
    }
    public int Rows
    {
        get { return (fValues.GetLength(0)); }
    }
    public SkyscrapersDrawing DrawOrder
    {
        get { return (order); }
        set { order = value; }
    }
    // parts of a cell that a column fills along its row and across it
    public double InRowCoef
    {
        get { return (fInRow); }
        // Example: 0.1 becomes 0.2 and 1.5 becomes 1.0.
        set { fInRow = Math.Min(Math.Max(value, fMinCoef), 1.0); }
    }
    public double AcrossRowCoef
    {
        get { return (fAcrossRow); }
        set { fAcrossRow = Math.Min(Math.Max(value, fMinCoef), 1.0); }
    }

    public Color ColorTop(int row)
    {
        return (clrTop[row]);
    }
    public Color ColorFace(int row)
    {
        return (clrFace[row]);
    }
    public Color ColorSide(int row)
    {
        return (clrSide[row]);
    }
    public void SetColorTop(int row, Color clr)
    {
        clrTop[row] = clr;
    }
    public void SetColorFace(int row, Color clr)
    {
        clrFace[row] = clr;
    }
    public void SetColorSide(int row, Color clr)
    {
        clrSide[row] = clr;
    }

    public bool ShowEdges
    {
        get { return (bShowEdges); }
        set { bShowEdges = value; }
    }
    public Color ColorEdges
    {
        get { return (clrEdges); }
        set { clrEdges = value; }
    }
    public bool ShowNumbers
    {
        get { return (bShowNumbers); }
        set { bShowNumbers = value; }
    }
    public SkyscrapersNumbersDrawing NumbersDrawing
    {
        get { return (numbersView); }
        set { numbersView = value; }
    }
    public Color ColorNumbers
    {
        get { return (clrNumbers); }
        set { clrNumbers = value; }
    }
    public Font FontNumbers
    {
        get { return (fontNumbers); }
        set { fontNumbers = value; }
    }

    public bool ShowTextsRows
    {
        get { return (bShowTextsRows); }
        set { bShowTextsRows = value; }
    }
    public bool ShowTextsCols
    {
        get { return (bShowTextsCols); }
        set { bShowTextsCols = value; }
    }
    public Color ColorTextsRows
    {
        get { return (clrTextsRows); }
        set { clrTextsRows = value; }
    }
    public Color ColorTextsCols
    {
        get { return (clrTextsCols); }
        set { clrTextsCols = value; }
    }
    public Font FontTextsRows
    {
        get { return (fontTextsRows); }
        set { fontTextsRows = value; }
    }
    public Font FontTextsCols
    {
        get { return (fontTextsCols); }
        set { fontTextsCols = value; }
    }

    // the angle at which the texts are drawn: along the axis while ParallelAxis is on
    public int TextsAngle_Left
    {
        // The left texts follow the X axis angle, and the right texts follow the negated Y axis
        // angle.
        get { return (bParallel_Left ? xyz.XAxisAngle : nAngle_Left); }
        set { nAngle_Left = value; }
    }
    public int TextsAngle_Right
    {
        get { return (bParallel_Right ? -xyz.YAxisAngle : nAngle_Right); }
        set { nAngle_Right = value; }
    }
    // when it is switched off, the texts keep the axis' angle
    public bool ParallelAxis_Left
    {
        get { return (bParallel_Left); }
        set
        {
            // Switching parallel mode off copies the current axis angle into the stored angle, so
            // the texts stay where they were.
            if (bParallel_Left && !value)
            {
                nAngle_Left = xyz.XAxisAngle;
            }
            bParallel_Left = value;
        }
    }
    public bool ParallelAxis_Right
    {
        get { return (bParallel_Right); }
        set
        {
            if (bParallel_Right && !value)
            {
                nAngle_Right = -xyz.YAxisAngle;
            }
            bParallel_Right = value;
        }
    }
    public TextBasicPoint RotationCenter_Left
    {
        get { return (basic_Left); }
    }
    public TextBasicPoint RotationCenter_Right
    {
        get { return (basic_Right); }
    }
    // from the anchor at the front end of a line to the text's rotation center
    public Size AnchorToRotCenter_Left
    {
        get { return (szAnchorToBasic_Left); }
        set { szAnchorToBasic_Left = value; }
    }
    public Size AnchorToRotCenter_Right
    {
        get { return (szAnchorToBasic_Right); }
        set { szAnchorToBasic_Right = value; }
    }
    public void SetRotationCenter_Left(TextBasicPoint basic, Size anchorToBasic)
    {
        basic_Left = basic;
        szAnchorToBasic_Left = anchorToBasic;
    }
    public void SetRotationCenter_Right(TextBasicPoint basic, Size anchorToBasic)
    {
        basic_Right = basic;
        szAnchorToBasic_Right = anchorToBasic;
    }

    // the coordinates, then the columns with their numbers from the farthest to the nearest, then the texts
    public void Draw(Graphics grfx)
    {
        xyz.Draw(grfx);
        bool bRowsAlongX = (order == SkyscrapersDrawing.AlongX);
        int nRows = fValues.GetLength(0);
        int nCols = fValues.GetLength(1);
        int nX = bRowsAlongX ? nCols : nRows;
        int nY = bRowsAlongX ? nRows : nCols;
        // Cell sizes are in axis values. With XEndValue 100 and 4 cells, cellX is 25; sizeX = 25 ×
        // 0.6 = 15, so the column in cell 0 spans 5 to 20.
        double cellX = xyz.XEndValue / nX;
        double cellY = xyz.YEndValue / nY;
        double sizeX = cellX * (bRowsAlongX ? fInRow : fAcrossRow);
        double sizeY = cellY * (bRowsAlongX ? fAcrossRow : fInRow);
        Point[] ptsTop = null, ptsFace = null, ptsSide = null;
        // The angle for the numbers is chosen once for all columns; Automatic and any other view
        // give 0.
        int angle = (numbersView == SkyscrapersNumbersDrawing.AlongLeftAxis) ? xyz.XAxisAngle :
                    (numbersView == SkyscrapersNumbersDrawing.AlongRightAxis) ? -xyz.YAxisAngle : 0;
        for (int i = 0; i < nX; i++)
        {
            for (int j = 0; j < nY; j++)
            {
                // With rows along X, the cell's X index i is the column and the Y index j is the
                // row; otherwise the two are swapped.
                int row = bRowsAlongX ? j : i;
                int col = bRowsAlongX ? i : j;
                xyz.DrawColumn(grfx, i * cellX + (cellX - sizeX) / 2, j * cellY + (cellY - sizeY) / 2, fValues[row, col], sizeX, sizeY,
                               clrTop[row], clrFace[row], clrSide[row], bShowEdges, clrEdges, ref ptsTop, ref ptsFace, ref ptsSide);
                if (bShowNumbers)
                {
                    // Each number sits above the centre of its cell at the column's height, lifted
                    // 2 pixels and anchored at its bottom.
                    Point pt = xyz.OnScreen((i + 0.5) * cellX, (j + 0.5) * cellY, fValues[row, col]);
                    Auxi_Drawing.RotatedText(grfx, fValues[row, col].ToString(), fontNumbers, angle, clrNumbers,
                                             new Point(pt.X, pt.Y - 2), TextBasicPoint.S);
                }
            }
        }
        for (int j = 0; j < nY; j++)
        {
            // Left texts are anchored at the X end of each Y cell line. With rows along X, these
            // lines are rows, so bRow is passed as bRowsAlongX.
            LineText(grfx, bRowsAlongX, j, xyz.OnScreen(xyz.XEndValue, (j + 0.5) * cellY, 0) + szAnchorToBasic_Left, TextsAngle_Left, basic_Left);
        }
        for (int i = 0; i < nX; i++)
        {
            // Right texts are anchored at the Y end of each X cell line. These are rows only when
            // rows run along Y.
            LineText(grfx, !bRowsAlongX, i, xyz.OnScreen((i + 0.5) * cellX, xyz.YEndValue, 0) + szAnchorToBasic_Right, TextsAngle_Right, basic_Right);
        }
        if (form != null)
        {
            form.UpdateView();
        }
    }

    // the text of a row (bRow) or of a column, if it is shown and there is one
    private void LineText(Graphics grfx, bool bRow, int i, Point ptBasic, int angle, TextBasicPoint basic)
    {
        // Nothing is drawn when this kind of text is hidden, when the array is null, or when it
        // has fewer entries than there are lines; extra lines stay unlabelled.
        string[] strs = bRow ? strRows : strCols;
        if ((bRow ? bShowTextsRows : bShowTextsCols) && strs != null && i < strs.Length)
        {
            Auxi_Drawing.RotatedText(grfx, strs[i], bRow ? fontTextsRows : fontTextsCols, angle, bRow ? clrTextsRows : clrTextsCols, ptBasic, basic);
        }
    }
}
}
