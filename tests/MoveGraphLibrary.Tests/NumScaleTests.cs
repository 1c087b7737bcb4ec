/*
 * Tests NumScale's drawing, its rules for ends and grid steps, its Immutable settings and its
 * movement by a Mover, as well as the horizontal-scale parameters dialog that it opens. The
 * dialog's controls and handlers are reached by field and method name through Get and Call, and
 * the handlers receive hand-made event arguments, so no real mouse or keyboard is needed. Drawing
 * checks render the scale into a bitmap and test whether single pixels are dark. Changes made
 * through the dialog are counted by the delegate that Dialog passes to ParametersDialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

using static MoveGraphLibrary.Tests.Hidden;

namespace MoveGraphLibrary.Tests
{
public class NumScaleTests
{
    // 0..100 by 20 on a line from (20, 50) to (420, 50): the value 10 has no tick, at x = 60
    private static NumScale HorScale()
    {
        // 0..100 spread over 400 px gives 4 px per unit, so the value 10 sits at x = 20 + 10 * 4 =
        // 60, between the ticks at 0 and 20.
        return (new NumScale(0, 100, 20, false, false, new Point(20, 50), new Point(420, 50),
                             Side.S, TextBasicPoint.N, 0, 10, 0));
    }

    private static Bitmap Drawn(NumScale scale)
    {
        // 460 x 140 holds the line from x 20 to 420 at y 50, with room around it.
        Bitmap bmp = new Bitmap(460, 140);
        using (Graphics grfx = Graphics.FromImage(bmp))
        {
            grfx.Clear(Color.White);
            scale.Draw(grfx);
        }
        return (bmp);
    }

    private static bool Dark(Bitmap bmp, int x, int y)
    {
        // A brightness below 0.5 counts a pixel as drawn on the white background.
        return (bmp.GetPixel(x, y).GetBrightness() < 0.5);
    }

    // runs the action and closes every modal window it opens; returns their types
    private static List<Type> ClosingModals(Action action)
    {
        List<Type> seen = new List<Type>();
        // A WinForms Timer ticks on the UI thread, so it also fires inside the modal loop that
        // action starts, closes the dialog and lets action return.
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            // OpenForms is copied first because closing a form changes the collection while it is
            // being enumerated.
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                forms.Add(f);
            }
            foreach (Form f in forms)
            {
                if (f.Modal)
                {
                    seen.Add(f.GetType());
                    f.Close();
                }
            }
        };
        timer.Start();
        action();
        timer.Dispose();
        return (seen);
    }

    private static Form_NumHorScaleParams Dialog(NumScale scale, Form owner, List<int> changes)
    {
        // Only the change callback is passed; the open dialog is then read back from
        // HorParamsForm.
        scale.ParametersDialog(owner, null, delegate { changes.Add(1); });
        return (scale.HorParamsForm);
    }

    [Fact]
    public void ParametersDialogOpensOnceAndIsForgottenWhenClosed()
    {
        NumScale scale = HorScale();
        Form owner = new Form();
        int nRenewed = 0;
        // The first call shows the dialog, owned by owner; by the time it is closed, the renew
        // delegate has run once.
        scale.ParametersDialog(owner, delegate { nRenewed++; }, null);
        Form_NumHorScaleParams form = scale.HorParamsForm;
        Assert.NotNull(form);
        Assert.True(form.Visible);
        Assert.Same(owner, form.Owner);

        // A second call while the dialog is open keeps the same form and opens no other.
        scale.ParametersDialog(owner, null, null);
        Assert.Same(form, scale.HorParamsForm);

        form.Close();
        // Closing clears HorParamsForm, so the next call builds a new form.
        Assert.Null(scale.HorParamsForm);
        Assert.Equal(1, nRenewed);
        scale.ParametersDialog(owner, null, null);
        Assert.NotSame(form, scale.HorParamsForm);
        scale.HorParamsForm.Close();
    }

    [Fact]
    public void ControlsChangeTheScaleRaiseChangedAndTheDrawingFollows()
    {
        NumScale scale = HorScale();
        List<int> changes = new List<int>();
        Form_NumHorScaleParams form = Dialog(scale, new Form(), changes);
        // (60, 50) lies on the main line where the value 10 has no tick, so the pixel is dark only
        // while the line itself is drawn.
        Assert.True(Dark(Drawn(scale), 60, 50));

        Get<CheckBox>(form, "checkMainLine").Checked = false;
        Assert.False(scale.ShowLine);
        // Each change in the dialog reaches the scale at once and adds one entry to changes.
        Assert.Single(changes);
        Assert.False(Dark(Drawn(scale), 60, 50));

        TextBox textLT = Get<TextBox>(form, "textLT");
        textLT.Text = "-20";
        // Text in textLT is applied on Enter, sent here as a KeyPress of '\r'.
        Call(form, "KeyPress_textLT", textLT, new KeyPressEventArgs('\r'));
        Assert.Equal(-20, scale.ValueLT);
        // Swapping exchanges both ends and rewrites both boxes, so textRB now shows -20.
        Call(form, "Click_btnSwapValues", null, EventArgs.Empty);
        Assert.Equal(100, scale.ValueLT);
        Assert.Equal(-20, scale.ValueRB);
        Assert.Equal("-20", Get<TextBox>(form, "textRB").Text);

        // With the three earlier changes these make nine, and the ticks' length adds one more,
        // giving ten.
        Get<NumericUpDown>(form, "numericSubIntervals").Value = 4;
        Get<NumericUpDown>(form, "numericDecPlaces").Value = 1;
        Get<PositiveIntTextBox>(form, "numericTicksLen").Text = "2";
        Call(form, "Click_FlipTicks", null, EventArgs.Empty);
        Get<TextBox>(form, "textLabel").Text = "Depth";
        Get<NumericUpDown>(form, "numericLabelAngle").Value = 45;
        Assert.Equal(4, scale.SubIntervals);
        Assert.Equal(1, scale.DecPlaces);
        Assert.Equal(2, scale.TicksLen);
        Assert.Equal(2, scale.SubTicksLen);     // never longer than the ticks
        Assert.Equal(Side.N, scale.TicksSide);
        Assert.Equal("Depth", scale.Label);
        Assert.Equal(45, scale.LabelAngle);
        Assert.Equal(10, changes.Count);      // the ticks' length also sets the sub-ticks' box
        form.Close();
    }

    [Fact]
    public void WrongValueInANumberBoxChangesNothing()
    {
        NumScale scale = HorScale();
        List<int> changes = new List<int>();
        Form_NumHorScaleParams form = Dialog(scale, new Form(), changes);
        TextBox textStep = Get<TextBox>(form, "textStep");
        TextBox textRB = Get<TextBox>(form, "textRB");

        // A non-number and a negative step are both refused: a modal message appears, GridStep
        // stays 20 and the box is reset to "20".
        foreach (string str in new string[] { "abc", "-5" })
        {
            textStep.Text = str;
            // ClosingModals closes the message so that the Enter handler returns.
            List<Type> shown = ClosingModals(() => Call(form, "KeyPress_Step", textStep, new KeyPressEventArgs('\r')));
            Assert.NotEmpty(shown);
            Assert.Equal(20, scale.GridStep);
            Assert.Equal("20", textStep.Text);
        }
        textRB.Text = "0";          // the same as the other end
        // Equal ends are refused the same way, which leaves ValueRB at 100.
        Assert.NotEmpty(ClosingModals(() => Call(form, "KeyPress_textRB", textRB, new KeyPressEventArgs('\r'))));
        Assert.Equal(100, scale.ValueRB);
        // No refused value reaches the change callback.
        Assert.Empty(changes);
        form.Close();
    }

    [Fact]
    public void DraggingTheSampleMovesAndRotatesTheNumbersAndTheLabelMarkMovesTheLabel()
    {
        NumScale scale = HorScale();
        scale.Label = "Label";
        List<int> changes = new List<int>();
        Form_NumHorScaleParams form = Dialog(scale, new Form(), changes);
        Panel panel = Get<Panel>(form, "panelPositions");
        Point[] ptSample = Get<Point[]>(form, "ptSample");

        // ptSample holds the sample's points indexed by TextBasicPoint. Pressing on SE and
        // dropping 7 px right and 5 px down makes SE the rotation centre.
        Point pt = ptSample[(int)TextBasicPoint.SE];
        Call(form, "MouseDown_panelPositions", panel, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
        Call(form, "MouseMove_panelPositions", panel, new MouseEventArgs(MouseButtons.Left, 1, pt.X + 7, pt.Y + 5, 0));
        Call(form, "MouseUp_panelPositions", panel, new MouseEventArgs(MouseButtons.Left, 1, pt.X + 7, pt.Y + 5, 0));
        Assert.Equal(TextBasicPoint.SE, scale.RotationCenter);
        Point ptAnchor = Get<Point>(form, "ptAnchor");
        // Both shifts are measured from ptAnchor to the point where SE was dropped.
        Assert.Equal(pt.X + 7 - ptAnchor.X, scale.RotCenterXshift);
        Assert.Equal(pt.Y + 5 - ptAnchor.Y, scale.RotCenterYshift);

        // a right press inside the sample's frame, then a quarter turn around SE
        ptSample = Get<Point[]>(form, "ptSample");
        Point ptC = ptSample[(int)TextBasicPoint.SE];
        Point ptIn = ptSample[(int)TextBasicPoint.W];
        Call(form, "MouseDown_panelPositions", panel, new MouseEventArgs(MouseButtons.Right, 1, ptIn.X, ptIn.Y, 0));
        // The end point turns the press point's offset from ptC by a quarter, with (x, y) becoming
        // (-y, x); the angle is expected within 5 degrees of -90.
        Call(form, "MouseMove_panelPositions", panel, new MouseEventArgs(MouseButtons.Right, 1, ptC.X + (ptC.Y - ptIn.Y), ptC.Y - (ptC.X - ptIn.X), 0));
        Call(form, "MouseUp_panelPositions", panel, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
        Assert.InRange(scale.TextsAngle, -95, -85);

        Point ptLabel = Get<Point>(form, "ptLabel");
        Point ptLine = Get<Point>(form, "ptLT_line");
        // Pressing on ptLabel and dropping at ptLT_line plus (-15, 25) fixes the label, giving
        // shifts of -15 along the line and 25 to the side.
        Call(form, "MouseDown_panelPositions", panel, new MouseEventArgs(MouseButtons.Left, 1, ptLabel.X, ptLabel.Y, 0));
        Call(form, "MouseMove_panelPositions", panel, new MouseEventArgs(MouseButtons.Left, 1, ptLine.X - 15, ptLine.Y + 25, 0));
        Call(form, "MouseUp_panelPositions", panel, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        Assert.Equal(LabelPositioning.Fixed, scale.LabelPositioning);
        Assert.Equal(-15, scale.LabelFixedShift);
        Assert.Equal(25, scale.LabelSideShift);
        // The three drags together must raise at least five change callbacks.
        Assert.True(changes.Count >= 5);
        form.Close();
    }

    [Fact]
    public void ImmutableParamsKeepTheirPartsAndLeaveTheRestToChange()
    {
        Font font = new Font("Microsoft Sans Serif", 14);
        // Each pass locks one group, or none, and then tries to change every group; only the
        // locked group must keep its old values.
        foreach (Immutable kept in new Immutable[] { Immutable.None, Immutable.ValuesFont, Immutable.NumbersPlacement, Immutable.Colours })
        {
            NumScale scale = HorScale();
            scale.ImmutableParams = kept;
            scale.TextsFont = font;
            // SetRotationCenter supplies the Y shift of 4, and the X shift is then set separately
            // to 5, so both ways of placing the numbers are covered.
            scale.SetRotationCenter(TextBasicPoint.SE, 3, 4);
            scale.RotCenterXshift = 5;
            scale.TextsAngle = 30;
            scale.LineColor = Color.Red;
            scale.TextsColor = Color.Red;
            scale.LabelColor = Color.Red;
            scale.DecPlaces = 2;
            Assert.Equal(kept != Immutable.ValuesFont, scale.TextsFont == font);
            Assert.Equal(kept != Immutable.NumbersPlacement,
                         scale.RotationCenter == TextBasicPoint.SE && scale.RotCenterXshift == 5 && scale.RotCenterYshift == 4 && scale.TextsAngle == 30);
            Assert.Equal(kept != Immutable.Colours, scale.LineColor == Color.Red && scale.TextsColor == Color.Red && scale.LabelColor == Color.Red);
            // DecPlaces belongs to none of the groups and changes in every pass.
            Assert.Equal(2, scale.DecPlaces);
        }
    }

    [Fact]
    public void LogoButtonOpensTheAboutBox()
    {
        NumScale scale = HorScale();
        Form_NumHorScaleParams form = Dialog(scale, new Form(), new List<int>());
        // The logo click opens the about box modally; ClosingModals closes it and returns its
        // type.
        List<Type> shown = ClosingModals(() => Call(form, "Click_logo", null, EventArgs.Empty));
        Assert.Contains(typeof(Form_AboutLibrary), shown);
        form.Close();
    }

    [Fact]
    public void MinLinesGridAndAdjustedEndsFollowTheNiceStep()
    {
        NumScale scale = new NumScale(0.3, 9.7, 1, false, false, new Point(0, 0), new Point(300, 0),
                                      Side.S, TextBasicPoint.N, 0, 0, 0);
        scale.MinGridLines = 4;
        scale.GridOrigin = GridOrigin.ByMinLines;
        // With MinGridLines 4 over the span 9.4 (0.3..9.7), the step comes out as 2 instead of the
        // given 1.
        Assert.Equal(2, scale.GridStep, 9);
        scale.AdjustLT = true;
        scale.AdjustRB = true;
        // Adjusting moves each end outwards to a multiple of the step: 0.3 down to 0 and 9.7 up to
        // 10.
        Assert.Equal(0, scale.ValueLT, 9);
        Assert.Equal(10, scale.ValueRB, 9);
        // Repeating ByMinLines over the widened 0..10 range keeps the step at 2 and the end at 10.
        scale.GridOrigin = GridOrigin.ByMinLines;       // again: the wider range must not widen the step
        Assert.Equal(2, scale.GridStep, 9);
        Assert.Equal(10, scale.ValueRB, 9);
        scale.AdjustLT = false;
        // Turning AdjustLT off restores the end as it was given.
        Assert.Equal(0.3, scale.ValueLT, 9);

        // a falling scale is adjusted outwards too
        NumScale down = new NumScale(0.9, 0.05, 0.25, true, true, new Point(0, 0), new Point(0, 300),
                                     Side.W, TextBasicPoint.E, 0, 0, 0);
        // With both true flags, 0.9 rises to 1 and 0.05 falls to 0, the multiples of 0.25 just
        // outside the given range.
        Assert.Equal(1, down.ValueLT, 9);
        Assert.Equal(0, down.ValueRB, 9);
    }

    [Fact]
    public void VerticalScaleDrawsTicksOnItsSideAndUsesTheFormatUntilDecPlacesChange()
    {
        // 1 at the top, 0 at the bottom; grid at 0.25 -> y = 85, 160, 235
        NumScale scale = new NumScale(1, 0, 0.25, false, false, new Point(200, 10), new Point(200, 310),
                                      Side.E, TextBasicPoint.W, 12, 0, 0);
        // A format with two decimals makes DecPlaces read 2.
        scale.ValuesFormat = "F2";
        Assert.Equal(2, scale.DecPlaces);
        Bitmap bmp = new Bitmap(300, 330);
        using (Graphics grfx = Graphics.FromImage(bmp))
        {
            grfx.Clear(Color.White);
            scale.Draw(grfx);
        }
        // At y = 160 (the value 0.5) Side.E puts the tick right of the line at x 200, so 204 is
        // dark and 196 is not.
        Assert.True(Dark(bmp, 204, 160));
        Assert.False(Dark(bmp, 196, 160));
        Assert.Equal(LineDir.Ver, scale.LineDirection);
        Rectangle rc = scale.Frame;
        Assert.True(rc.Left >= 198 && rc.Right > 200 + 12 + 20, "the numbers \"0.50\" stand right of the line");

        scale.DecPlaces = 1;
        // Setting DecPlaces drops the format string and prints one decimal, so the frame narrows.
        Assert.True(scale.Frame.Width < rc.Width);
        Assert.Null(scale.ValuesFormat);
    }

    [Fact]
    public void MoverMovesTheScaleByItsFrameButNotWhenHidden()
    {
        NumScale scale = HorScale();
        Mover mover = new Mover(new Form());
        mover.Insert(0, scale);
        Assert.True(mover.Catch(new Point(100, 62), MouseButtons.Left));      // on a number
        mover.Move(new Point(110, 92));
        mover.Release();
        // The catch at (100, 62) and the move to (110, 92) shift both ends by (10, 30).
        Assert.Equal(new Point(30, 80), scale.PointLT);
        Assert.Equal(new Point(430, 80), scale.PointRB);

        scale.Visible = false;
        // A hidden scale cannot be caught, even at a point on its moved frame.
        Assert.False(mover.Catch(new Point(110, 92), MouseButtons.Left));
    }
}
}
