/*
 * Tests Form_RingParams, the tuning form of a Ring, mostly against a ring of four sectors with
 * values 10, 40, 25 and 15, centred at (200, 200) with radii 50 and 100. Each test opens the form
 * the way an owner would: every Changed event is counted in nChanged and redraws the ring on
 * bmpOwner. The test then sets the form's controls or calls its handlers by name and checks the
 * ring. Colour and font choices are answered by a timer that fills the next modal dialog and
 * presses its OK button, so it must be armed before the call that opens the dialog. The last test
 * moves a ring's text without any form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

using static MoveGraphLibrary.Tests.Hidden;

namespace MoveGraphLibrary.Tests
{
public class RingParamsTests
{
    /// <summary>
    /// Count of Changed events; xUnit makes a new instance for each test, so it starts at zero in
    /// every test.
    /// </summary>
    private int nChanged;
    /// <summary>
    /// The owner's canvas; 400 by 400 holds the whole ring around (200, 200).
    /// </summary>
    private Bitmap bmpOwner = new Bitmap(400, 400);

    private static Ring NewRing()
    {
        // The values add up to 100, so each value is also its sector's percentage.
        return (new Ring(new Point(200, 200), 50, 100, new double[] { 10, 40, 25, 15 }));
    }
    // the form as an owner opens it: Changed redraws the ring, and the ring's Draw refreshes the sketch
    private Form_RingParams Open(Ring ring)
    {
        Form_RingParams form = new Form_RingParams();
        form.InitParams(ring, "Ring");
        form.Changed += delegate
        {
            nChanged++;
            using (Graphics grfx = Graphics.FromImage(bmpOwner))
            {
                ring.Draw(grfx);
            }
        };
        form.Show();
        Application.DoEvents();
        return (form);
    }
    // answers the next modal Color/FontDialog through Mono's dialog internals, then presses OK
    private static void Answer(Action<CommonDialog> act)
    {
        // A Windows Forms timer ticks on the UI thread, so it keeps running inside the modal loop
        // of the dialog it waits for.
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            // The dialog is recognised as the open form that has a field named "owner"; that field
            // holds the CommonDialog whose controls are set.
            Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().GetField("owner", Any) != null);
            if (dlg != null)
            {
                timer.Stop();
                CommonDialog cd = (CommonDialog) dlg.GetType().GetField("owner", Any).GetValue(dlg);
                act(cd);
                // Pressing OK closes the dialog, and the call that opened it goes on with the
                // answer.
                Get<Button>(cd, "okButton").PerformClick();
            }
        };
        timer.Start();
    }
    /// <summary>
    /// The colour is put into the dialog's selected-colour panel before OK is pressed.
    /// </summary>
    private static void PickColor(Color clr) { Answer(cd => Get<Panel>(cd, "selectedColorPanel").BackColor = clr); }
    private static void PickFont(Font font) { Answer(cd => typeof(FontDialog).GetField("font", Any).SetValue(cd, font)); }
    /// <summary>
    /// Passes when each coordinate is within d px of the expected one.
    /// </summary>
    private static void AssertNear(Point ptExpected, Point pt, int d)
    {
        Assert.InRange(pt.X - ptExpected.X, -d, d);
        Assert.InRange(pt.Y - ptExpected.Y, -d, d);
    }

    [Fact]
    public void SelectedTextIsShownWithItsAngleAndEnterRenamesIt()
    {
        Ring ring = NewRing();
        // The angle is set before the form opens, so the label shows it when sector 2 is selected.
        ring.SetTextAngle(1, 30);
        Form_RingParams form = Open(ring);
        ListView list = Get<ListView>(form, "listTexts");
        list.Items[1].Selected = true;

        Assert.Equal("30", Get<Label>(form, "labelTextAngle").Text);
        TextBox textNew = Get<TextBox>(form, "textNewText");
        Assert.Equal("Sector 2", textNew.Text);
        // the sample stands in the middle of the ring, at the middle angle of sector 2
        Point ptCenter = Get<Point>(form, "ptCenter_Sketch");
        // The sketch has its own centre and radii, so the expected sample point is taken at the
        // middle radius (nIn + nOut) / 2 and at the middle angle of sector 2.
        int nIn = Get<int>(form, "nInRadius_Sketch"), nOut = Get<int>(form, "nOutRadius_Sketch");
        double fMiddle = ring.StartingAngles[1] + ring.SweepingAngles[1] / 2;
        AssertNear(Auxi_Geometry.EllipseBorder(ptCenter, (nIn + nOut) / 2, (nIn + nOut) / 2, fMiddle, 1), Get<Point[]>(form, "ptSample")[4], 2);

        // The trailing space is dropped when Enter renames the text, and the list item follows the
        // ring.
        textNew.Text = "North ";
        Call(form, "KeyPress_textNewText", textNew, new KeyPressEventArgs('\r'));
        Assert.Equal("North", ring.Texts[1]);
        Assert.Equal("North", list.Items[1].Text);
        Assert.True(nChanged > 0);
        form.Close();
    }

    [Fact]
    public void TextsGroupBordersAndValuesInOrderChangeTheRing()
    {
        Ring ring = NewRing();
        Form_RingParams form = Open(ring);
        // Item 4 of the combo box is the view with text and percent.
        Get<ComboBox>(form, "comboTextsView").SelectedIndex = 4;
        Assert.Equal(RoundPlotTextView.tvTextPercent, ring.TextsView);
        Get<CheckBox>(form, "checkTextsView").Checked = false;
        Assert.False(ring.ShowTexts);
        Get<CheckBox>(form, "checkFixedTextsAngles").Checked = false;
        Assert.False(ring.FixedAngleTexts);
        Get<CheckBox>(form, "checkBorders").Checked = false;
        Assert.False(ring.ShowBorders);

        // The answer is armed before the click that opens the font dialog.
        PickFont(new Font("Arial", 20));
        Call(form, "Click_btnTextFont", null, EventArgs.Empty);
        Assert.Equal(20, ring.TextsFont.Size);
        PickColor(Color.FromArgb(10, 20, 30));
        Call(form, "Click_btnAllTextsClr", null, EventArgs.Empty);
        // One colour choice is applied to the texts of all four sectors.
        Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(Color.FromArgb(10, 20, 30), ring.GetTextColor(i)));
        PickColor(Color.FromArgb(40, 50, 60));
        Call(form, "Click_btnBorderClr", null, EventArgs.Empty);
        Assert.Equal(Color.FromArgb(40, 50, 60), ring.BorderColor);

        // The counter is reset so that the reordering alone is seen to raise one Changed.
        nChanged = 0;
        CheckBox checkOrder = Get<CheckBox>(form, "checkValuesInOrder");
        checkOrder.Checked = true;
        // Sorting by value moves the texts and colours with their values; Gold, now first, goes
        // with the value 40.
        Assert.Equal(new double[] { 40, 25, 15, 10 }, ring.Values);
        Assert.Equal(new string[] { "Sector 2", "Sector 3", "Sector 4", "Sector 1" }, ring.Texts);
        Assert.Equal(Color.Gold, ring.Colors[0]);
        Assert.Equal("40", Get<List<ColorRect>>(form, "crSample")[0].Text);
        // Once the values are in order the box is disabled.
        Assert.False(checkOrder.Enabled);
        Assert.Equal(1, nChanged);
        form.Close();
    }

    [Fact]
    public void SketchDragsPlaceAndTurnTheTextAndMoveTheTitle()
    {
        Ring ring = NewRing();
        ring.ShowTitle = true;
        ring.Title.Text = "Title";
        Form_RingParams form = Open(ring);
        Panel panel = Get<Panel>(form, "panelSketch");
        panel.Refresh();
        Get<ListView>(form, "listTexts").Items[0].Selected = true;
        Point ptCenter = Get<Point>(form, "ptCenter_Sketch");
        int nOut = Get<int>(form, "nOutRadius_Sketch");

        // ptSample[4] is the point of the selected text in the sketch; a left press there catches
        // the text.
        Point ptText = Get<Point[]>(form, "ptSample")[4];
        Call(form, "MouseDown_panelSketch", panel, Mouse(MouseButtons.Left, ptText));
        // Moving 5 px right of the centre puts the text inside the ring; moving 30 px above the
        // outer radius puts it outside with a shift of 30.
        Call(form, "MouseMove_panelSketch", panel, Mouse(MouseButtons.Left, new Point(ptCenter.X + 5, ptCenter.Y)));
        Assert.Equal(PosToRing.Inside, ring.GetTextPositioning(0));
        Call(form, "MouseMove_panelSketch", panel, Mouse(MouseButtons.Left, new Point(ptCenter.X, ptCenter.Y - nOut - 30)));
        Call(form, "MouseUp_panelSketch", panel, Mouse(MouseButtons.Left, Point.Empty));
        Assert.Equal(PosToRing.Outside, ring.GetTextPositioning(0));
        Assert.Equal(30, ring.TextOutsideShift(0));

        // right drag from the right of the text up above it turns the text by 90 degrees
        panel.Refresh();
        // The point is read again after the repaint, because the text now stands elsewhere.
        ptText = Get<Point[]>(form, "ptSample")[4];
        // The press is 40 px right of the text and the move 40 px above it, so the direction from
        // the text turns by a quarter turn, giving 90 degrees.
        Call(form, "MouseDown_panelSketch", panel, Mouse(MouseButtons.Right, new Point(ptText.X + 40, ptText.Y)));
        Call(form, "MouseMove_panelSketch", panel, Mouse(MouseButtons.Right, new Point(ptText.X, ptText.Y - 40)));
        Call(form, "MouseUp_panelSketch", panel, Mouse(MouseButtons.Right, Point.Empty));
        Assert.Equal(90, ring.TextAngle(0));
        Assert.Equal("90", Get<Label>(form, "labelTextAngle").Text);

        // The selected text's position, shift and angle are copied to all four texts.
        Call(form, "Click_btnUseAsDefault", null, EventArgs.Empty);
        Assert.All(Enumerable.Range(0, 4), i =>
        {
            Assert.Equal(PosToRing.Outside, ring.GetTextPositioning(i));
            Assert.Equal(30, ring.TextOutsideShift(i));
            Assert.Equal(90, ring.TextAngle(i));
        });

        panel.Refresh();
        // The title mark is dragged to 10 px left of the centre, which puts the title inside, with
        // its mark at 180 or -180 degrees.
        Call(form, "MouseDown_panelSketch", panel, Mouse(MouseButtons.Left, Get<Point>(form, "ptTitleMark")));
        Call(form, "MouseMove_panelSketch", panel, Mouse(MouseButtons.Left, new Point(ptCenter.X - 10, ptCenter.Y)));
        Call(form, "MouseUp_panelSketch", panel, Mouse(MouseButtons.Left, Point.Empty));
        Assert.Equal(PosToRing.Inside, ring.TitlePositionType);
        Assert.Equal(180, Math.Abs(ring.TitleMarkAngle));
        form.Close();
    }

    [Fact]
    public void ColourSamplesAreReorderedByDragAndRecolouredByDoubleClicks()
    {
        Ring ring = NewRing();
        Form_RingParams form = Open(ring);
        Panel panel = Get<Panel>(form, "panelColors");
        ColorRect crFirst = Get<List<ColorRect>>(form, "crSample")[0];
        Point pt = new Point(5, crFirst.Y + 5);

        // samples stand 30 px apart: 65 px down puts the first one between the third and the fourth
        Call(form, "MouseDown_panelColors", panel, Mouse(MouseButtons.Left, pt));
        // Sample 0 at offset 0 moved 65 px down passes sample 2 at 60 but not sample 3 at 90, so
        // the colour order becomes Gold, LimeGreen, Red, DodgerBlue with one Changed.
        Call(form, "MouseMove_panelColors", panel, Mouse(MouseButtons.Left, new Point(pt.X, pt.Y + 65)));
        Call(form, "MouseUp_panelColors", panel, Mouse(MouseButtons.Left, new Point(pt.X, pt.Y + 65)));
        Assert.Equal(new Color[] { Color.Gold, Color.LimeGreen, Color.Red, Color.DodgerBlue }, ring.Colors);
        Assert.Equal(1, nChanged);
        // the owner's drawing shows it: red in sector 3, beside its text
        double fAngle = ring.StartingAngles[2] + ring.SweepingAngles[2] / 5;
        Point ptOnRing = Auxi_Geometry.EllipseBorder(new Point(200, 200), 75, 75, fAngle, 1);
        Assert.Equal(Color.Red.ToArgb(), bmpOwner.GetPixel(ptOnRing.X, ptOnRing.Y).ToArgb());

        ColorRect crSecond = Get<List<ColorRect>>(form, "crSample")[1];
        PickColor(Color.FromArgb(1, 2, 3));
        // A left double click on a sample changes its sector colour, and a right double click
        // changes the colour of its text.
        Call(form, "MouseDoubleClick_panelCollors", panel, Mouse(MouseButtons.Left, new Point(5, crSecond.Y + 5), 2));
        Assert.Equal(Color.FromArgb(1, 2, 3), ring.Colors[1]);
        PickColor(Color.FromArgb(4, 5, 6));
        Call(form, "MouseDoubleClick_panelCollors", panel, Mouse(MouseButtons.Right, new Point(5, crSecond.Y + 5), 2));
        Assert.Equal(Color.FromArgb(4, 5, 6), ring.GetTextColor(1));
        form.Close();
    }

    [Fact]
    public void TitleGroupSetsTheTitle()
    {
        Ring ring = NewRing();
        Form_RingParams form = Open(ring);
        Get<CheckBox>(form, "checkTitle").Checked = true;
        Assert.True(ring.ShowTitle);
        Get<TextBox>(form, "textTitle").Text = "Sales";
        Assert.Equal("Sales", ring.Title.Text);
        Get<NumericUpDown>(form, "numericTitleAngle").Value = -45;
        Assert.Equal(-45, ring.Title.Angle);
        PickColor(Color.FromArgb(7, 8, 9));
        Call(form, "Click_btnTitleClr", null, EventArgs.Empty);
        Assert.Equal(Color.FromArgb(7, 8, 9), ring.Title.Color);
        PickFont(new Font("Arial", 18));
        Call(form, "Click_btnTitleFont", null, EventArgs.Empty);
        Assert.Equal(18, ring.Title.Font.Size);
        // Five edits on the title group give at least five Changed events.
        Assert.True(nChanged >= 5);
        form.Close();
    }

    [Fact]
    public void MinimumsInflateTheRingMinimizeAndFlowFlipsTheDirection()
    {
        Ring ring = NewRing();
        Form_RingParams form = Open(ring);
        TextBox textRadius = Get<TextBox>(form, "positiveMinInRadius");
        // Setting the text to "7" changes nothing, since only one Changed is counted; 70 then
        // becomes the inner radius and the width of 50 is kept, so the outer radius is 120.
        textRadius.Text = "7";
        textRadius.Text = "70";
        Assert.Equal(70, ring.InnerRadius);
        Assert.Equal(120, ring.OuterRadius);
        Assert.Equal(1, nChanged);
        // typed one key at a time: the first key is below the allowed minimum
        textRadius.Text = "";
        // Typed one digit at a time, "30" is accepted as the minimum, and the inner radius of 70,
        // already above it, stays.
        textRadius.AppendText("3");
        textRadius.AppendText("0");
        Assert.Equal("30", textRadius.Text);
        Assert.Equal(30, ring.MinimumInsideRadius);
        Assert.Equal(70, ring.InnerRadius);
        // A minimum width of 60 widens the ring while the inner radius stays at 70.
        Get<TextBox>(form, "positiveMinRingWidth").Text = "60";
        Assert.Equal(60, ring.Width);
        Assert.Equal(70, ring.InnerRadius);

        // Minimize shrinks the ring to its minimums: inner radius 30 and width 60.
        Call(form, "Click_btnMinimize", null, EventArgs.Empty);
        Assert.Equal(30, ring.InnerRadius);
        Assert.Equal(60, ring.Width);

        // The sectors of the new ring sweep with negative angles; Flow makes them all positive.
        Assert.True(ring.SweepingAngles.All(f => f < 0));
        Call(form, "Click_buttonFlow", null, EventArgs.Empty);
        Assert.True(ring.SweepingAngles.All(f => f > 0));
        Assert.Equal(ring.StartingAngles[0] + 40, ring.StartingAngles[1], 6);
        form.Close();
    }

    [Fact]
    public void ClosingTheFormClearsParamsForm()
    {
        Ring ring = NewRing();
        Form_RingParams form = Open(ring);
        // Opening the form with InitParams makes it the ring's ParamsForm, and closing it clears
        // that link.
        Assert.Same(form, ring.ParamsForm);
        form.Close();
        Assert.Null(ring.ParamsForm);
    }

    [Fact]
    public void SortedRingOpensWithValuesInOrderDoneAndKeepsItsSectors()
    {
        // The values are already in descending order, so the box opens checked and disabled and
        // the values are not moved.
        Ring ring = new Ring(new Point(200, 200), 50, 100, new double[] { 3, 2, 1 });
        Form_RingParams form = Open(ring);
        CheckBox checkOrder = Get<CheckBox>(form, "checkValuesInOrder");
        Assert.True(checkOrder.Checked);
        Assert.False(checkOrder.Enabled);
        Assert.Equal(new double[] { 3, 2, 1 }, ring.Values);
        form.Close();
    }

    [Fact]
    public void UnfixedTextTurnsWithItsPositionAndFollowsItsSector()
    {
        Ring ring = NewRing();
        int nPos, nShift, nAngle;
        PosToRing pos;
        double fIn, fInRing;
        ring.TextParams(0, out nPos, out pos, out fIn, out fInRing, out nShift, out nAngle);
        // With fixed angles, a change of position leaves the text angle at 0.
        ring.SetTextPosition(0, nPos + 20, PosToRing.InRing, 0.5);
        Assert.Equal(0, ring.TextAngle(0));
        ring.FixedAngleTexts = false;
        // Without fixed angles the text turns by the change of its position: 50 - 20 = 30 degrees.
        ring.SetTextPosition(0, nPos + 50, PosToRing.InRing, 0.5);
        Assert.Equal(30, ring.TextAngle(0));
        // after the flip the text stays 50 degrees past its sector's middle
        ring.ChangeRotation();
        // The position is read again after the flip.
        ring.TextParams(0, out nPos, out pos, out fIn, out fInRing, out nShift, out nAngle);
        Assert.Equal(90 + 20 + 50, nPos);
    }
}
}
