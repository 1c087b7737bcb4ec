/*
 * Tests the profiles demo form and the library parts behind it. Each test shows a Form_Profiles,
 * reaches its private plot, profiles, mover and menus by name, and drives it by calling its mouse,
 * menu and click handlers directly instead of sending real input. Results are read from object
 * state, such as areas, node counts and scale points, or by counting pixels of one colour in a
 * rendering of the form or a panel. The closing tests build a Profile, an MSPlot and a
 * Form_LineParams on their own, without the demo form. Each test closes the forms it opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using MoveGraphLibrary;
using Test_MoveGraphLibrary;
using Xunit;

using static MoveGraphLibrary.Tests.Hidden;

namespace MoveGraphLibrary.Tests
{
public class ProfilesTests
{
    /// <summary>
    /// Shows a new form and pumps the message queue once, so its start-up work has run before any
    /// handler is called; the fixed coordinates used by the tests assume this first layout.
    /// </summary>
    private static Form_Profiles Shown()
    {
        Form_Profiles form = new Form_Profiles();
        form.Show();
        Application.DoEvents();
        return (form);
    }

    /// <summary>
    /// Paints the control into an off-screen bitmap of its own size and counts pixels of the
    /// colour; the bitmap is disposed when the count returns.
    /// </summary>
    private static int Count(Control ctrl, Color clr)
    {
        using (Bitmap bmp = new Bitmap(ctrl.Width, ctrl.Height))
        {
            ctrl.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return (Count(bmp, clr));
        }
    }
    /// <summary>
    /// Only exact ARGB matches count, so blended edge pixels of a line are left out; GetPixel makes
    /// this a full width by height scan.
    /// </summary>
    private static int Count(Bitmap bmp, Color clr)
    {
        int n = 0;
        for (int x = 0; x < bmp.Width; x++)
            for (int y = 0; y < bmp.Height; y++)
                if (bmp.GetPixel(x, y).ToArgb() == clr.ToArgb()) n++;
        return (n);
    }

    [Fact]
    public void Job1_OpensFromMainAndShowsPlotWithProfilesInside()
    {
        Form_Main main = new Form_Main();
        main.Show();
        // If no button has the caption "Profiles", btn stays null and PerformClick throws, which
        // fails the test.
        Button btn = null;
        foreach (Control c in main.Controls)
            if (c is Button && c.Text == "Profiles") btn = (Button) c;
        btn.PerformClick();
        Form_Profiles form = null;
        // The profiles form is looked up among the open forms; if several are open, the last one
        // found wins.
        foreach (Form f in Application.OpenForms)
            if (f is Form_Profiles) form = (Form_Profiles) f;
        Assert.NotNull(form);
        MSPlot area = Get<MSPlot>(form, "area");
        Profile[] profile = Get<Profile[]>(form, "profile");
        // The horizontal scale goes from 0 to 100 and the vertical one from 1 to 0, in that order
        // of ends.
        Assert.Equal(new double[] { 0, 100, 1, 0 }, new double[] { area.HorScales[0].ValueLT, area.HorScales[0].ValueRB,
                                                                    area.VerScales[0].ValueLT, area.VerScales[0].ValueRB });
        Assert.Equal("F2", area.VerScales[0].ValuesFormat);
        // Profile 0 has a fixed area of its own, while profiles 1 and 2 share the plot's main
        // area.
        Assert.Equal(new Rectangle(40, 60, 180, 140), profile[0].Area);
        Assert.Equal(area.MainArea.Area, profile[1].Area);
        Assert.Equal(area.MainArea.Area, profile[2].Area);
        Mover mover = Get<Mover>(form, "mover");
        // Nine movable elements with the plot last; Job6 and Job7 expect one fewer once a scale is
        // hidden.
        Assert.Equal(9, mover.Count);
        Assert.IsType<MSPlot>(mover[8].Source);
        form.Close();
        main.Close();
    }

    [Fact]
    public void Job2_DragMovesPlotAndBorderResizesAreaWithProfiles()
    {
        Form_Profiles form = Shown();
        MSPlot area = Get<MSPlot>(form, "area");
        Profile[] profile = Get<Profile[]>(form, "profile");
        Rectangle rc = area.MainArea.Area;
        Point ptScale = area.HorScales[0].PointLT;
        // The press at (700, 50) is expected to hit the plot away from any node or scale, so the
        // whole plot, its scale and profile 1 shift by (-40, +20).
        Drag(form, MouseButtons.Left, new Point(700, 50), new Point(660, 70));
        Assert.Equal(new Rectangle(rc.X - 40, rc.Y + 20, rc.Width, rc.Height), area.MainArea.Area);
        Assert.Equal(new Point(ptScale.X - 40, ptScale.Y + 20), area.HorScales[0].PointLT);
        Assert.Equal(area.MainArea.Area, profile[1].Area);

        rc = area.MainArea.Area;
        // Index of the last node, taken before the resize, which does not change the node count.
        int iLast = profile[1].DotNumber - 1;
        // Pressing 3 px outside the bottom-right corner grabs that corner; dragging by (50, 30)
        // widens the area by 50 and heightens it by 30.
        Drag(form, MouseButtons.Left, new Point(rc.Right + 3, rc.Bottom + 3), new Point(rc.Right + 53, rc.Bottom + 33));
        Assert.Equal(new Rectangle(rc.X, rc.Y, rc.Width + 50, rc.Height + 30), area.MainArea.Area);
        Assert.Equal(area.MainArea.Area, profile[1].Area);
        Assert.Equal(area.MainArea.Area, profile[2].Area);
        // the last node (1.0, 0.74) follows the right border
        Assert.Equal(iLast, profile[1].InsideDot(new Point(rc.Right + 50, rc.Bottom + 30 - (int) (0.74 * (rc.Height + 30)))));
        // The horizontal scale moves down with the bottom border and keeps its 16 px gap below it.
        Assert.Equal(rc.Bottom + 30 + 16, area.HorScales[0].PointLT.Y);
        form.Close();
    }

    [Fact]
    public void Job3_PressOnLineAddsSelectedNodeThatIsDragged()
    {
        // Profile 1 is used because its first two nodes span a known segment in form coordinates.
        Form_Profiles form = Shown();
        Profile p = Get<Profile[]>(form, "profile")[1];
        int n = p.DotNumber;
        // between the nodes (0, 0) and (0.4, 0.2) of profile 1: (240, 460) and (440, 374)
        Drag(form, MouseButtons.Left, new Point(340, 417), new Point(340, 380));
        // The press at (340, 417) is the middle of that segment: (240+440)/2 = 340 and (460+374)/2
        // = 417. A node is inserted there as index 1, selected, and dragged up to (340, 380) by
        // the same press.
        Assert.Equal(n + 1, p.DotNumber);
        Assert.Equal(1, p.Selected);
        Assert.Equal(1, p.InsideDot(new Point(340, 380)));
        form.Close();
    }

    [Fact]
    public void Job4_RightPressOnInnerNodeGivesMenuThatDeletesIt()
    {
        Form_Profiles form = Shown();
        Profile p = Get<Profile[]>(form, "profile")[1];
        int n = p.DotNumber;
        // A right press and release on the inner node at (440, 374) assigns the node menu to the
        // form.
        Call(form, "OnMouseDown", form, Mouse(MouseButtons.Right, 440, 374));
        Call(form, "OnMouseUp", form, Mouse(MouseButtons.Right, 440, 374));
        Assert.Same(Get<ContextMenuStrip>(form, "contextMenuOnDot"), form.ContextMenuStrip);
        // The menu is closed at once; the test then calls the delete handler directly instead of
        // clicking the menu item.
        Get<ContextMenuStrip>(form, "contextMenuOnDot").Close();
        Call(form, "Click_miDeleteNode", form, EventArgs.Empty);
        Assert.Equal(n - 1, p.DotNumber);
        // InsideDot gives -1 when no node is at the point.
        Assert.Equal(-1, p.InsideDot(new Point(440, 374)));
        // On the first node of the profile, at (240, 460), no menu is assigned.
        Call(form, "OnMouseDown", form, Mouse(MouseButtons.Right, 240, 460));
        Call(form, "OnMouseUp", form, Mouse(MouseButtons.Right, 240, 460));
        Assert.Null(form.ContextMenuStrip);
        form.Close();
    }

    [Fact]
    public void Job5_RightDragOnCommentRotatesItWithAngleShown()
    {
        Form_Profiles form = Shown();
        Mover mover = Get<Mover>(form, "mover");
        // A right press at (415, 56) catches the comment, and the angle display is switched on
        // while it turns.
        Call(form, "OnMouseDown", form, Mouse(MouseButtons.Right, 415, 56));
        TextMR cmnt = (TextMR) mover.CaughtSource;
        Assert.True(Get<bool>(cmnt, "bShowAngle"));
        Call(form, "OnMouseMove", form, Mouse(MouseButtons.Right, 415, 6));
        Call(form, "OnMouseUp", form, Mouse(MouseButtons.Right, 415, 6));
        // After the release the comment stands at 45 degrees, compared to zero decimal places, and
        // the angle display is off again.
        Assert.Equal(45, cmnt.Angle, 0);
        Assert.False(Get<bool>(cmnt, "bShowAngle"));
        form.Close();
    }

    [Fact]
    public void Job6_ScaleMenuFlipsAndHidesScaleAndTuningFormFollows()
    {
        Form_Profiles form = Shown();
        MSPlot area = Get<MSPlot>(form, "area");
        Mover mover = Get<Mover>(form, "mover");
        // The point is 10 px left of the vertical scale, halfway down the plot, so the right click
        // lands on that scale.
        Point pt = new Point(area.VerScales[0].PointLT.X - 10, 250);
        Call(form, "OnMouseDown", form, Mouse(MouseButtons.Right, pt.X, pt.Y));
        Call(form, "OnMouseUp", form, Mouse(MouseButtons.Right, pt.X, pt.Y));
        Assert.Same(Get<ContextMenuStrip>(form, "contextMenuOnScale"), form.ContextMenuStrip);
        Get<ContextMenuStrip>(form, "contextMenuOnScale").Close();
        Call(form, "Click_miFlipScale", form, EventArgs.Empty);
        // Flipping moves the scale to the other side of the area, 16 px past its right border,
        // with the ticks on the W side.
        Assert.Equal(area.MainArea.Area.Right + 16, area.VerScales[0].PointLT.X);
        Assert.Equal(Side.W, area.VerScales[0].TicksSide);
        Assert.Equal(TextBasicPoint.W, area.VerScales[0].RotationCenter);    // its numbers stay outside, though their placement is immutable

        // The plot's tuning form is opened so the test can see its vertical-scale check follow the
        // hide command; that check is the second in its list.
        area.ParametersDialog(form, null, null);
        CheckBox checkVer = Get<List<CheckBox>>(area.ParamsForm, "checks")[1];
        Assert.True(checkVer.Checked);
        Call(form, "Click_miHideScale", form, EventArgs.Empty);
        Assert.False(area.VerScales[0].Visible);
        Assert.False(checkVer.Checked);
        // The hidden scale is no longer in the mover, so the count falls from 9 to 8.
        Assert.Equal(8, mover.Count);
        area.ParamsForm.Close();
        form.Close();
    }

    [Fact]
    public void Job7_DoubleClickOnAreaOpensTuningFormThatRenewsMover()
    {
        Form_Profiles form = Shown();
        MSPlot area = Get<MSPlot>(form, "area");
        Mover mover = Get<Mover>(form, "mover");
        // A double click at (700, 50), with a click count of 2, lands on the plot and opens its
        // tuning form.
        Call(form, "OnMouseDoubleClick", form, Mouse(MouseButtons.Left, 700, 50, 2));
        Form_MSPlotParams fp = area.ParamsForm;
        Assert.NotNull(fp);
        bool bChanged = false;
        fp.Changed += delegate { bChanged = true; };
        // Unchecking the first box hides the horizontal scale, raises Changed and renews the mover
        // without the scale.
        Get<List<CheckBox>>(fp, "checks")[0].Checked = false;
        Assert.False(area.HorScales[0].Visible);
        Assert.True(bChanged);
        Assert.Equal(8, mover.Count);
        fp.Close();
        // Closing the tuning form clears the plot's reference to it.
        Assert.Null(area.ParamsForm);
        form.Close();
    }

    [Fact]
    public void Job8_DoubleClickOnScaleOpensItsFormWhoseChangesReachThePlot()
    {
        Form_Profiles form = Shown();
        MSPlot area = Get<MSPlot>(form, "area");
        NumScale scale = area.HorScales[0];
        // The double click is 10 px below the horizontal scale's LT point, on its side of the
        // plot, which opens that scale's own form.
        Call(form, "OnMouseDoubleClick", form, Mouse(MouseButtons.Left, 500, scale.PointLT.Y + 10, 2));
        Form_NumHorScaleParams fs = scale.HorParamsForm;
        Assert.NotNull(fs);
        // The scale form is owned by the profiles form, and unchecking its box changes the scale
        // at once.
        Assert.Same(form, fs.Owner);
        Get<CheckBox>(fs, "checkNumLT").Checked = false;
        Assert.False(scale.ShowNumLT);
        fs.Close();
        form.Close();
    }

    [Fact]
    public void Job9_CoversButtonShowsAndHidesCovers()
    {
        Form_Profiles form = Shown();
        // Covers are drawn in red; the pixel count is taken with covers off, then on, then off
        // again.
        int nOff = Count(form, Color.Red);
        Get<Button>(form, "buttonCovers").PerformClick();
        int nOn = Count(form, Color.Red);
        Get<Button>(form, "buttonCovers").PerformClick();
        // Covers add well over 100 red pixels, and turning them off gives back exactly the first
        // count.
        Assert.True(nOn > nOff + 100);
        Assert.Equal(nOff, Count(form, Color.Red));
        form.Close();
    }

    [Fact]
    public void ProfileKeepsValuesWhenItsAreaChangesAndInsertsOnlyOnTheLine()
    {
        // A 100 by 100 area with nodes at values (0, 0), (0.5, 1) and (1, 0); in pixels these are
        // (0, 100), (50, 0) and (100, 100).
        Profile p = new Profile(new Rectangle(0, 0, 100, 100), new ValuesOnBorders(0, 1, 1, 0),
                                new double[] { 0, 0.5, 1 }, new double[] { 0, 1, 0 }, NodeShape.Circle, 3);
        // (50, 80) is on no segment, so nothing is inserted and -1 is returned; (25, 50) is the
        // middle of the first segment, so a node is inserted as index 1.
        Assert.Equal(-1, p.InsertNewDot(new Point(50, 80)));
        Assert.Equal(1, p.InsertNewDot(new Point(25, 50)));
        // The nodes keep their values, not their pixels: the new node at (0.25, 0.5) maps to x =
        // 100 + 0.25*200 = 150 and y = 150 - 0.5*50 = 125, and the old middle node, now index 2,
        // maps to (200, 100).
        p.Area = new Rectangle(100, 100, 200, 50);
        Assert.Equal(1, p.InsideDot(new Point(150, 125)));
        Assert.Equal(2, p.InsideDot(new Point(200, 100)));
        // a node does not leave the area; the refused shift waits for the next one
        p.DefineContour();
        // Node 2 lies on the top border, so a shift of 10 px upward is refused and the node stays
        // where it was.
        Assert.False(p.MoveContourPoint(2, 0, -10, Point.Empty, MouseButtons.Left));
        Assert.Equal(2, p.InsideDot(new Point(200, 100)));
    }

    [Fact]
    public void PlotResizeKeepsMinimumSizeAndCarriesScalesOnBothSides()
    {
        // A 200 by 100 area at (100, 100) with its horizontal scale on the N side and its vertical
        // scale on the E side.
        MSPlot plot = new MSPlot(null, new Rectangle(100, 100, 200, 100), Side.N, 0, 10, GridOrigin.ByStep, 2,
                                 Side.E, 5, 0, GridOrigin.ByStep, 1);
        // Each scale stands 16 px off its border: 100 - 16 = 84 above the area and 300 + 16 = 316
        // to its right.
        Assert.Equal(new Point(100, 84), plot.HorScales[0].PointLT);
        Assert.Equal(new Point(316, 100), plot.VerScales[0].PointLT);
        // A 170 px shift of contour point 7 is refused; a shift of (-20, -10) on point 0 grows the
        // area from its top-left corner to (80, 90, 220, 110).
        Assert.False(plot.MoveContourPoint(7, 170, 0, Point.Empty, MouseButtons.Left));
        Assert.True(plot.MoveContourPoint(0, -20, -10, Point.Empty, MouseButtons.Left));
        Assert.Equal(new Rectangle(80, 90, 220, 110), plot.MainArea.Area);
        // Both scales are carried with the area: the horizontal one now spans x 80 to 300 at 90 -
        // 16 = 74, and the vertical one spans y 90 to 200 at x 316.
        Assert.Equal(new Point(80, 74), plot.HorScales[0].PointLT);
        Assert.Equal(new Point(300, 74), plot.HorScales[0].PointRB);
        Assert.Equal(new Point(316, 90), plot.VerScales[0].PointLT);
        Assert.Equal(new Point(316, 200), plot.VerScales[0].PointRB);
    }

    //---------------------------------------------------------- Form_LineParams

    private static MSPlot PlotWithPen(Pen pen)
    {
        // The plot's pens hold black at index 0 and the test's pen at index 1, which is the index
        // the line form is opened with.
        MSPlot plot = new MSPlot(new Rectangle(0, 0, 300, 200), Side.S, 0, 6, 1, Side.W, 1, -1, 0.5);
        plot.MainArea.BackColor = Color.LightYellow;
        plot.MainArea.Pens.Add(Pens.Black);
        plot.MainArea.Pens.Add(pen);
        return (plot);
    }

    /// <summary>
    /// Renders the form's sample panel into a new bitmap that the caller owns.
    /// </summary>
    private static Bitmap Sample(Form_LineParams form)
    {
        Panel panel = Get<Panel>(form, "panelSample");
        Bitmap bmp = new Bitmap(panel.Width, panel.Height);
        panel.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
        return (bmp);
    }

    // shows the form as a dialog and runs the check once it is on the screen
    private static DialogResult AsDialog(Form_LineParams form, Action check)
    {
        // A failing check is stored and the dialog is closed, so ShowDialog can return and the
        // error is thrown afterwards as the inner exception; a check that passes must close the
        // form itself.
        Exception error = null;
        form.Shown += delegate
        {
            try { check(); }
            catch (Exception e) { error = e; form.Close(); }
        };
        DialogResult res = form.ShowDialog();
        if (error != null) throw new Exception("in the dialog", error);
        return (res);
    }

    [Fact]
    public void LineParamsJob1_SampleShowsSineWithThePlotsPenOnItsBackColor()
    {
        Pen pen = new Pen(Color.Red, 3);
        Form_LineParams form = new Form_LineParams(PlotWithPen(pen), 1);
        AsDialog(form, delegate
        {
            Bitmap bmp = Sample(form);
            // More than half of the sample shows the plot's back colour, and the 3 px red pen
            // gives over 300 red pixels.
            Assert.True(Count(bmp, Color.LightYellow) > bmp.Width * bmp.Height / 2);
            Assert.True(Count(bmp, Color.Red) > 300);
            // the sample area spans -4..4 and 1.05..-1.05: sin(0) = 0 in its middle
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(bmp.Width / 2, bmp.Height / 2).ToArgb());
            // Closing here ends the modal dialog and returns control to the test.
            form.Close();
        });
    }

    [Fact]
    public void LineParamsJob2_StyleWidthAndOkGiveTheNewPenAndKeepTheSource()
    {
        Pen pen = new Pen(Color.Red, 1);
        Form_LineParams form = new Form_LineParams(PlotWithPen(pen), 1);
        DialogResult res = AsDialog(form, delegate
        {
            // The red pixel count before the change gives the base for comparing the wider line.
            int nBefore = Count(Sample(form), Color.Red);
            Panel panelWidth = Get<Panel>(form, "panelWidth");
            // right column, second row: width 7
            Call(form, "MouseDown_panelWidth", panelWidth, Mouse(MouseButtons.Left, panelWidth.Width * 3 / 4, panelWidth.Height * 3 / 10));
            // At width 7 the red line covers more than three times as many pixels as at width 1.
            Assert.True(Count(Sample(form), Color.Red) > 3 * nBefore);
            Panel panelStyle = Get<Panel>(form, "panelStyle");
            // A press near the left edge at mid-height of the style panel picks the dot style.
            Call(form, "MouseDown_panelStyle", panelStyle, Mouse(MouseButtons.Left, 10, panelStyle.Height * 5 / 10));
            Call(form, "Click_btnOK", form, EventArgs.Empty);
        });
        Assert.Equal(DialogResult.OK, res);
        // GetPen gives a new pen with the chosen width and style and the old colour, while the
        // plot's own pen keeps width 1 and a solid style.
        Assert.Equal(7, form.GetPen().Width);
        Assert.Equal(DashStyle.Dot, form.GetPen().DashStyle);
        Assert.Equal(Color.Red.ToArgb(), form.GetPen().Color.ToArgb());
        Assert.Equal(1, pen.Width);
        Assert.Equal(DashStyle.Solid, pen.DashStyle);
    }

    [Fact]
    public void StandardFunctionIsDrawnOnlyInsideTheArea()
    {
        // values from 1 to -1 on a 0.5..-0.5 plot: the tops of the sine fall outside
        MSPlot plot = new MSPlot(new Rectangle(20, 20, 200, 100), Side.S, -4, 4, 1, Side.W, 0.5, -0.5, 0.5);
        // The function is drawn in blue on a white canvas that also holds the margin outside the
        // plot area.
        using (Bitmap bmp = new Bitmap(240, 140))
        using (Graphics grfx = Graphics.FromImage(bmp))
        {
            grfx.Clear(Color.White);
            // With Partly_Inside, the parts of the sine above 0.5 and below -0.5 are expected to
            // be cut at the area border.
            Auxi_Drawing.DrawStandardFunction(plot, DemoFuncType.Sine, grfx, new Pen(Color.Blue, 1), SegmentLocation.Partly_Inside);
            int nIn = 0, nOut = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
                        if (plot.MainArea.Area.Contains(x, y)) nIn++; else nOut++;
            // Over 150 blue pixels fall inside the area and none outside it.
            Assert.True(nIn > 150);
            Assert.Equal(0, nOut);
        }
    }
}
}
