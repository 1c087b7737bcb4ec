/*
 * Tests a Skyscrapers chart and the parameters dialog that edits it. Most tests build a 3-row by
 * 4-column chart and open the dialog on it. They then drive the dialog's private handlers and
 * fields through reflection and check that the chart's properties follow and that Changed was
 * raised. Get, Call and Drag act on the form field, so Open must run before them. Picture renders
 * the chart to bytes so that the last test can detect any visible change. Two tests check the axis
 * mapping and column geometry of XYZcoordinates directly, without the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

namespace MoveGraphLibrary.Tests
{
public class SkyscrapersTests
{
    private XYZcoordinates xyz;
    private Skyscrapers sky;
    private Form_SkyscraperParams form;
    /// <summary>
    /// Counts Changed events from the dialog; xUnit makes a new instance for each test, so it
    /// starts at zero every time.
    /// </summary>
    private int nChanged;

    // a chart of 3 rows and 4 columns
    private void NewChart()
    {
        // The points are the zero point and then the ends of the X, Y and Z axes. The X and Y end
        // values equal the column and row counts, and the Z end value of 10 lies above the largest
        // value, 9.
        xyz = new XYZcoordinates(new Point(200, 120), new Point(60, 190), new Point(340, 190), new Point(200, 10));
        xyz.XEndValue = 4;
        xyz.YEndValue = 3;
        xyz.ZEndValue = 10;
        sky = new Skyscrapers(xyz, new double[,] { { 3, 5, 7, 2 }, { 4, 8, 1, 5 }, { 6, 2, 4, 9 } },
                              new string[] { "A", "B", "C" }, new string[] { "Jan", "Feb", "Mar", "Apr" });
    }

    // the chart with its dialog shown, as an owner would open it
    private void Open()
    {
        NewChart();
        form = new Form_SkyscraperParams();
        form.InitParams(sky, xyz, "Skyscrapers");
        form.Changed += delegate { nChanged++; };
        form.Show();
        // Refresh and DoEvents let the shown form paint before a test reads fields of its sketches
        // and panels.
        form.Refresh();
        Application.DoEvents();
    }

    private T Get<T>(string name)
    {
        // GetField returns null for an unknown name, so a misspelt field fails here with a
        // NullReferenceException.
        return ((T) typeof(Form_SkyscraperParams).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
    }

    private void Call(string name, object sender, EventArgs e)
    {
        // The overload is chosen by the runtime type of e, so EventArgs.Empty finds an (object,
        // EventArgs) handler and a MouseEventArgs finds a mouse handler. Exceptions from the
        // handler come back wrapped in TargetInvocationException.
        typeof(Form_SkyscraperParams).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
                                                new Type[] { typeof(object), e.GetType() }, null).Invoke(form, new object[] { sender, e });
    }

    /// <summary>
    /// Handler names are built from the prefix, for example "MouseDown_panelDensity". There is one
    /// down, a single move straight to the target, and an up at the target.
    /// </summary>
    private void Drag(string prefix, object sender, Point from, Point to, MouseButtons mb)
    {
        Call("MouseDown" + prefix, sender, new MouseEventArgs(mb, 1, from.X, from.Y, 0));
        Call("MouseMove" + prefix, sender, new MouseEventArgs(mb, 0, to.X, to.Y, 0));
        Call("MouseUp" + prefix, sender, new MouseEventArgs(mb, 1, to.X, to.Y, 0));
    }

    private byte[] Picture()
    {
        // 420 by 260 covers the chart, whose axis points reach x 340 and y 190.
        using (Bitmap bmp = new Bitmap(420, 260))
        {
            using (Graphics grfx = Graphics.FromImage(bmp))
            {
                grfx.Clear(Color.White);
                sky.Draw(grfx);
            }
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // BMP is uncompressed, so equal byte arrays mean equal pixels.
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                return (ms.ToArray());
            }
        }
    }

    [Fact]
    public void RowsAlongYSwapsTheSidesOfTheTexts()
    {
        Open();
        // Column texts are hidden first, so after the swap the left texts (now the columns) must
        // read as unchecked.
        sky.ShowTextsCols = false;
        Call("Click_RowsAlongY", null, EventArgs.Empty);
        Assert.Equal(SkyscrapersDrawing.AlongY, sky.DrawOrder);
        Assert.False(Get<CheckBox>("checkLeftTexts").Checked);     // the left texts are now the columns
        Assert.True(nChanged > 0);
        form.Close();
    }

    [Fact]
    public void EdgesNumbersAndAxesFollowTheirControls()
    {
        Open();
        Get<CheckBox>("checkShowEdges").Checked = false;
        Get<CheckBox>("checkShowNumbers").Checked = true;
        Get<ComboBox>("comboNumbersView").SelectedIndex = 2;
        Get<CheckBox>("checkAxes").Checked = false;
        Assert.False(sky.ShowEdges);
        Assert.True(sky.ShowNumbers);
        Assert.Equal(SkyscrapersNumbersDrawing.AlongRightAxis, sky.NumbersDrawing);
        Assert.Equal(XYZcoordinates.LineInView.None, xyz.LinesInView);
        // Four controls were changed, so at least four Changed events are expected.
        Assert.True(nChanged >= 4);
        form.Close();
    }

    [Fact]
    public void DraggingTheDensityMarkChangesTheCoefficientAcrossTheRow()
    {
        Open();
        Panel panel = Get<Panel>("panelDensity");
        panel.Refresh();
        // The mark is dragged from its position to the end of its left scale. Only the across-row
        // coefficient should move to 1.0; the in-row one is expected at 0.6.
        Drag("_panelDensity", panel, Get<Point>("ptDensMark_L"), Get<Point>("ptDens_End_L"), MouseButtons.Left);
        Assert.Equal(1.0, sky.AcrossRowCoef, 2);
        Assert.Equal(0.6, sky.InRowCoef, 2);
        Assert.True(nChanged > 0);
        form.Close();
    }

    [Fact]
    public void DraggingTheLastColourSampleFirstRotatesTheRowsColours()
    {
        Open();
        Color[] tops = { sky.ColorTop(0), sky.ColorTop(1), sky.ColorTop(2) };
        XYZcoordinates[] samples = Get<XYZcoordinates[]>("xyzSample");
        // The point (5, 5, 3) inside the third sample is the grab point. It is dropped 10 pixels
        // left of the first sample's zero point, so it becomes first and the others shift right:
        // [2, 0, 1].
        Point from = samples[2].OnScreen(5, 5, 3);
        Point to = new Point(samples[0].ZeroPoint.X - 10, from.Y);
        MouseEventArgs down = new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0);
        MouseEventArgs move = new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0);
        Call("OnMouseDown", form, down);
        Call("OnMouseMove", form, move);
        // The up event reuses the move arguments, so the button is released where the move ended.
        Call("OnMouseUp", form, move);
        Assert.Equal(new Color[] { tops[2], tops[0], tops[1] }, new Color[] { sky.ColorTop(0), sky.ColorTop(1), sky.ColorTop(2) });
        Assert.True(nChanged > 0);
        form.Close();
    }

    [Fact]
    public void TextSketchesMoveTurnAndAlignTheTexts()
    {
        Open();
        Panel panelL = Get<Panel>("panelSketch_L");
        Panel panelR = Get<Panel>("panelSketch_R");
        Point[] ptsL = Get<Point[]>("ptSample_L");
        // Dragging the M point of the left sketch by (5, 20) makes M the rotation centre. The
        // anchor-to-centre offset must then equal the moved point minus the anchor.
        Drag("_panelSketch_L", panelL, ptsL[(int) TextBasicPoint.M], ptsL[(int) TextBasicPoint.M] + new Size(5, 20), MouseButtons.Left);
        Assert.Equal(TextBasicPoint.M, sky.RotationCenter_Left);
        Point ptAnchor = Get<Point>("ptAnchor_L");
        Assert.Equal(new Size(ptsL[4].X + 5 - ptAnchor.X, ptsL[4].Y + 20 - ptAnchor.Y), sky.AnchorToRotCenter_Left);

        Get<CheckBox>("checkParallelAxis_Right").Checked = true;
        // Ticking "parallel" sets the right angle to the negative Y-axis angle.
        Assert.Equal(-xyz.YAxisAngle, sky.TextsAngle_Right);
        Point[] ptsR = Get<Point[]>("ptSample_R");
        Point ptCenter = ptsR[(int) sky.RotationCenter_Right];
        Point ptFar = new Point((ptsR[(int) TextBasicPoint.M].X + ptsR[(int) TextBasicPoint.E].X) / 2,
                                (ptsR[(int) TextBasicPoint.M].Y + ptsR[(int) TextBasicPoint.E].Y) / 2);
        // A right-button drag from halfway between M and E to 40 pixels straight above the centre
        // turns the text. Screen y grows downward, so the angle should be near 90. Turning by hand
        // must release the parallel setting.
        Drag("_panelSketch_R", panelR, ptFar, new Point(ptCenter.X, ptCenter.Y - 40), MouseButtons.Right);
        Assert.False(sky.ParallelAxis_Right);
        Assert.InRange(sky.TextsAngle_Right, 60, 120);

        Get<CheckBox>("checkLeftTexts").Checked = false;
        Assert.False(sky.ShowTextsRows);
        Assert.True(nChanged >= 5);
        form.Close();
    }

    [Fact]
    public void RedrawRefreshesTheSketchesAndClosingClearsTheBackPointer()
    {
        Open();
        Assert.Same(form, sky.ParamsForm);
        // Changing the angle and then drawing should update the dialog's label and sketch. With 45
        // degrees, the NE corner lies above NW on screen.
        sky.TextsAngle_Left = 45;
        Picture();
        Assert.Equal("45", Get<Label>("labelAngleLeft").Text);
        Point[] pts = Get<Point[]>("ptSample_L");
        Assert.True(pts[(int) TextBasicPoint.NE].Y < pts[(int) TextBasicPoint.NW].Y);
        form.Close();
        // Closing the dialog must clear the chart's back pointer.
        Assert.Null(sky.ParamsForm);
    }

    [Fact]
    public void OnScreenIsAffineAndFollowsEndValuesAndMoves()
    {
        XYZcoordinates coor = new XYZcoordinates(new Point(65, 36), new Point(15, 61), new Point(115, 61), new Point(65, 1));
        // X-axis unit vector (-50, 25): 1.2 of it from (65, 36) gives (5, 66). Y uses (50, 25) and
        // Z uses (0, -35).
        Assert.Equal(new Point(5, 66), coor.OnScreen(1.2, 0, 0));
        Assert.Equal(new Point(75, 91), coor.OnScreen(1, 1.2, 0));
        Assert.Equal(new Point(65, 36 + 25 - 35), coor.OnScreen(0.5, 0.5, 1));
        // atan(25 / 50) is about 26.6, which is expected rounded to 27.
        Assert.Equal(27, coor.XAxisAngle);
        Assert.Equal(27, coor.YAxisAngle);
        coor.XEndValue = 10;
        // With XEndValue 10, a value of 4 is 0.4 of (-50, 25), giving (-20, 10), so (45, 46).
        Assert.Equal(new Point(45, 46), coor.OnScreen(4, 0, 0));
        coor.Move(10, -5);
        Assert.Equal(new Point(75, 31), coor.ZeroPoint);
        // Move(10, -5) shifts the zero point and every mapped point by the same offset.
        Assert.Equal(new Point(55, 41), coor.OnScreen(4, 0, 0));
    }

    [Fact]
    public void ColumnReturnsItsThreeVisibleSidesFromItsCorner()
    {
        XYZcoordinates coor = new XYZcoordinates(new Point(100, 50), new Point(50, 75), new Point(150, 75), new Point(100, 0));
        Point[] top = null, face = null, side = null;
        using (Bitmap bmp = new Bitmap(200, 150))
        using (Graphics grfx = Graphics.FromImage(bmp))
        {
            // From the asserts below: the corner is (0, 0, 0), the top is at 0.5, and the column
            // spans 0.4 along X and 0.6 along Y. Top, face and side are filled red, green and
            // blue.
            coor.DrawColumn(grfx, 0, 0, 0.5, 0.4, 0.6, Color.Red, Color.Green, Color.Blue, false, Color.Black, ref top, ref face, ref side);
            // The midpoint of the face diagonal must be filled with the face colour.
            Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel((face[0].X + face[2].X) / 2, (face[0].Y + face[2].Y) / 2).ToArgb());
        }
        Assert.Equal(coor.OnScreen(0, 0, 0.5), top[0]);
        Assert.Equal(coor.OnScreen(0.4, 0.6, 0.5), top[2]);
        Assert.Equal(coor.OnScreen(0.4, 0, 0), face[0]);
        Assert.Equal(coor.OnScreen(0, 0.6, 0), side[0]);
        // The side lies in the plane y = 0.6, and (0.2, 0.6, 0.25) is its centre.
        Assert.True(Auxi_Geometry.InsideConvexPolygon(coor.OnScreen(0.2, 0.6, 0.25), side));
    }

    [Fact]
    public void EveryChangeTheDialogMakesShowsInTheDrawing()
    {
        NewChart();
        // The order matters: each change must differ from the state before it. ShowEdges goes off
        // and then on, and ShowNumbers is set before the number colour and font so that those are
        // visible.
        List<Action> changes = new List<Action>
        {
            () => sky.ShowEdges = false, () => sky.ShowEdges = true, () => sky.ColorEdges = Color.Red,
            () => sky.ShowNumbers = true, () => sky.ColorNumbers = Color.Red, () => sky.FontNumbers = new Font("Microsoft Sans Serif", 14),
            () => sky.NumbersDrawing = SkyscrapersNumbersDrawing.AlongLeftAxis,
            () => sky.InRowCoef = 0.9, () => sky.AcrossRowCoef = 0.3,
            () => sky.SetColorTop(1, Color.Black), () => sky.SetColorFace(1, Color.Black), () => sky.SetColorSide(1, Color.Black),
            () => sky.ColorTextsRows = Color.Red, () => sky.FontTextsCols = new Font("Microsoft Sans Serif", 14),
            () => sky.AnchorToRotCenter_Left = new Size(-20, 10), () => sky.TextsAngle_Right = 60, () => sky.ParallelAxis_Left = true,
            () => sky.SetRotationCenter_Right(TextBasicPoint.SE, new Size(0, 0)),
            () => sky.ShowTextsRows = false, () => sky.ShowTextsCols = false,
            () => sky.DrawOrder = SkyscrapersDrawing.AlongY, () => xyz.LinesInView = XYZcoordinates.LineInView.None
        };
        byte[] before = Picture();
        for (int i = 0; i < changes.Count; i++)
        {
            changes[i]();
            byte[] after = Picture();
            // Arrays compare element by element through IStructuralEquatable. The message names
            // the index of the change that left the picture unchanged.
            Assert.False(((IStructuralEquatable) before).Equals(after, EqualityComparer<byte>.Default), "change " + i + " is not seen");
            before = after;
        }
    }
}
}
