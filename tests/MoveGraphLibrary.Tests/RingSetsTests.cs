/*
 * Tests Form_RingSets and the RingSet class. The form keeps its sets in a registry key under the
 * current user, named from Form_Main.strRegKey; Open(true) deletes that key first, so the form
 * starts from its default set, and Job9 relies on the saving done by Close. Drags through the form
 * close any context menu a right release has set, and the ring definition dialog is answered by a
 * timer. The last tests use RingSet's Inside test, its resize limits in a Mover and FromRegistry
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;
using Test_MoveGraphLibrary;
using Xunit;

using static MoveGraphLibrary.Tests.Hidden;

namespace MoveGraphLibrary.Tests
{
// Form_RingSets driven as a user drives it: its mouse handlers and menu clicks, called by reflection
public class RingSetsTests
{
    /// <summary>
    /// The registry key read and written by the form, shared by all tests in this class.
    /// </summary>
    private static string strKey = Form_Main.strRegKey + "Form_RingSets";

    private static Form_RingSets Open(bool bClearRegistry)
    {
        // With false as its second argument, DeleteSubKeyTree does not throw when the key is
        // missing.
        if (bClearRegistry) Registry.CurrentUser.DeleteSubKeyTree(strKey, false);
        Form_RingSets form = new Form_RingSets();
        form.Show();
        Application.DoEvents();
        return (form);
    }
    private static void Click(Form_RingSets form, string handler) => Call(form, handler, form, EventArgs.Empty);
    private static void Drag(Form_RingSets form, MouseButtons mb, Point from, Point to)
    {
        Hidden.Drag(form, mb, from, to);
        // A right release may set a context menu on the form; closing it leaves the next drag free
        // of a menu.
        if (form.ContextMenuStrip != null) form.ContextMenuStrip.Close();
    }
    private static int Radius(RingArea ring, string name) => Get<int>(ring, name);
    /// <summary>
    /// The ring width is its outer radius minus its inner radius, both read from the ring by name.
    /// </summary>
    private static int Width(RingArea ring) => Radius(ring, "OuterRadius") - Radius(ring, "InnerRadius");
    private static List<RingSet> Sets(Form_RingSets form) => Get<List<RingSet>>(form, "ringsets");
    /// <summary>
    /// A point at an offset from the set's centre, so presses follow the set when it moves.
    /// </summary>
    private static Point At(RingSet rs, int dx, int dy) => new Point(rs.Center.X + dx, rs.Center.Y + dy);
    // the modal dialog gets its answer from a timer
    private static void Answer(Action<Form_DefineNewRing> fill)
    {
        // Without a set interval the timer ticks every 100 ms until the dialog is found; setting
        // DialogResult to OK closes the modal dialog after fill has set its controls.
        Timer timer = new Timer();
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is Form_DefineNewRing dlg)
                {
                    timer.Stop();
                    fill(dlg);
                    dlg.DialogResult = DialogResult.OK;
                    return;
                }
            }
        };
        timer.Start();
    }

    [Fact]
    public void Job1_FirstOpeningShowsDefaultSetAndInfo()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Assert.Single(Sets(form));
        // The default set has three rings with 5, 3 and 10 sectors.
        Assert.Equal(new int[] { 5, 3, 10 }, rs.Rings.ConvertAll(r => r.Comments.Count).ToArray());
        Assert.Equal("Friday October", rs.Rings[0].Comments[4].Text + " " + rs.Rings[2].Comments[9].Text);
        Assert.Equal(new int[] { Color.Yellow.ToArgb(), Color.Blue.ToArgb() }, new int[] { rs.Rings[2].Colors[0].ToArgb(), rs.Rings[2].Colors[9].ToArgb() });
        Mover mover = Get<Mover>(form, "mover");
        Assert.IsType<TwoColumnInfo>(mover[0].Source);
        Assert.Same(rs, mover[mover.Count - 1].Source);
        // The info block comes first, then 5 + 3 + 10 = 18 sector comments, then the set itself:
        // 20 elements.
        Assert.Equal(1 + 18 + 1, mover.Count);
        form.Close();
    }

    [Fact]
    public void Job2_LeftPressMovesResizesAndClickBringsToTop()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Sets(form)[0];
        Point ptCenter = rs.Center;
        Point ptCmnt = rs.Rings[0].Comments[0].Center;
        // 65 px right of the centre lies inside the first ring, so the drag moves the whole set
        // and its comments by (20, 10).
        Drag(form, MouseButtons.Left, At(rs, 65, 0), At(rs, 85, 10));
        Assert.Equal(new Point(ptCenter.X + 20, ptCenter.Y + 10), rs.Center);
        Assert.Equal(new Point(ptCmnt.X + 20, ptCmnt.Y + 10), rs.Rings[0].Comments[0].Center);

        // The press is on the outer border of the first ring, 90 px below the centre; the drag
        // moves that border out to 110.
        Drag(form, MouseButtons.Left, At(rs, 0, 90), At(rs, 0, 110));
        Assert.Equal(110, Radius(rs.Rings[0], "OuterRadius"));

        RingSet rsOther = new RingSet(form, new Point(100, 100), 30, 60, new double[] { 1, 2 });
        Sets(form).Add(rsOther);
        // The new set is only caught after the mover is renewed.
        Call(form, "RenewMover");
        // Pressing and releasing at (145, 100), inside the new set's ring, without moving it, puts
        // that set at index 0.
        Drag(form, MouseButtons.Left, new Point(145, 100), new Point(145, 100));
        Assert.Same(rsOther, Sets(form)[0]);
        form.Close();
    }

    [Fact]
    public void Job3_RightDragRotatesRingAndItsSectorComments()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Sets(form)[0];
        CommentToRingSector cmnt = rs.Rings[2].Comments[0];
        Point ptBefore = cmnt.Center;
        // The press is on the outer ring, 265 px right of the centre; moving it to 265 px above
        // the centre turns the ring by a quarter turn, while its comments keep angle 0.
        Drag(form, MouseButtons.Right, At(rs, 265, 0), At(rs, 0, -265));
        Assert.Equal(0, cmnt.Angle);
        Assert.InRange(ptBefore.X - rs.Center.X - (rs.Center.Y - cmnt.Center.Y), -1, 1);   // turned by 90 degrees

        // A right press and release with no move opens the ring menu, and the ring under it
        // becomes the target of the menu command that follows.
        Drag(form, MouseButtons.Right, At(rs, 265, 0), At(rs, 265, 0));
        Click(form, "Click_miFixUnfixAngles");
        Assert.False(rs.Rings[2].FixedSectorTextsAngles);
        // With angles no longer fixed, the next quarter turn also turns the comment, to 90
        // degrees.
        Drag(form, MouseButtons.Right, At(rs, 0, -265), At(rs, -265, 0));
        Assert.Equal(90, cmnt.Angle, 6);

        Drag(form, MouseButtons.Right, At(rs, 265, 0), At(rs, 265, 0));
        Click(form, "Click_miLookingToCenter");
        // After this command every comment of the ring has its angle set to its angle toward the
        // centre.
        Assert.All(rs.Rings[2].Comments, c => Assert.Equal(c.AngleToCenter, c.Angle));
        form.Close();
    }

    [Fact]
    public void Job4_RightClickOnEmptyPlaceAddsRingSetDefinedInDialog()
    {
        Form_RingSets form = Open(true);
        int nOpened = 0;
        Answer(dlg =>
        {
            nOpened++;
            NumericUpDown numeric = Get<NumericUpDown>(dlg, "numericSectors");
            Assert.Equal(2, numeric.Minimum);
            Assert.Equal(26, numeric.Maximum);
            numeric.Value = 3;
            Get<List<TextBox>>(dlg, "textTexts")[1].Text = "Two";
        });
        // A right press and release on an empty spot opens the dialog once; the new set is placed
        // at the click point, at index 0, with 3 sectors and one general comment.
        Drag(form, MouseButtons.Right, new Point(10, 10), new Point(10, 10));
        Assert.Equal(1, nOpened);
        RingSet rs = Sets(form)[0];
        Assert.Equal(2, Sets(form).Count);
        Assert.Equal(new Point(10, 10), rs.Center);
        Assert.Equal(3, rs.Rings[0].Values.Length);
        Assert.Equal("Two", rs.Rings[0].Comments[1].Text);
        Assert.Single(rs.Comments);

        // This right press moves 30 px before release, and no set is added.
        Drag(form, MouseButtons.Right, new Point(10, 600), new Point(40, 600));
        Application.DoEvents();
        Assert.Equal(2, Sets(form).Count);
        form.Close();
    }

    [Fact]
    public void Job5_RingMenuCommands()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Sets(form)[0];
        Mover mover = Get<Mover>(form, "mover");
        // 165 px right of the centre lies on the middle ring, so iRingTouched becomes 1.
        Drag(form, MouseButtons.Right, At(rs, 165, 0), At(rs, 165, 0));
        Assert.Equal(1, Get<int>(form, "iRingTouched"));
        ContextMenuStrip menu = Get<ContextMenuStrip>(form, "contextMenuOnRings");
        Call(form, "OnOpeningMenuOnRings", menu, new System.ComponentModel.CancelEventArgs());
        // With a single set on the form, the item that deletes a set is disabled.
        Assert.False(menu.Items["miDeleteRingSet"].Enabled);

        Click(form, "Click_miBordersSwitch");
        Assert.False(rs.ShowBorders);
        int nElems = mover.Count;
        Click(form, "Click_miHideSectorComments");
        // Hiding the sector comments of the middle ring removes its 3 comments from the mover.
        Assert.Equal(nElems - 3, mover.Count);
        Click(form, "Click_miZoom20");
        // Zooming by 2.0 makes the outer-most radius 580, so it was 290 before.
        Assert.Equal(580, rs.OuterMostRadius);
        Click(form, "Click_miZoom06");
        Click(form, "Click_miZoom06");
        Click(form, "Click_miZoom06");
        // After three zooms by 0.6, the 0.6 item is disabled and the 0.9 item stays enabled.
        Click(form, "DropDownOpening_miZoom");
        ToolStripMenuItem miZoom = (ToolStripMenuItem) menu.Items["miZoom"];
        Assert.False(miZoom.DropDownItems["miZoom06"].Enabled);
        Assert.True(miZoom.DropDownItems["miZoom09"].Enabled);
        Click(form, "Click_miDeleteRing");
        Assert.Equal(2, rs.Rings.Count);
        Click(form, "Click_miRingSetOnWhite");
        // the picture that goes into the clipboard: rings only, or with the comments outside them
        MethodInfo picture = typeof(RingSet).GetMethod("Picture", Any);
        // The ring picture is 2R + 3 px wide, and the picture with comments outside the rings is
        // wider.
        Bitmap bmpRings = (Bitmap) picture.Invoke(rs, new object[] { CopyPart.cpRings, Color.White });
        Bitmap bmpSet = (Bitmap) picture.Invoke(rs, new object[] { CopyPart.cpRingSet, Color.White });
        Assert.Equal(2 * rs.OuterMostRadius + 3, bmpRings.Width);
        Assert.True(bmpSet.Width > bmpRings.Width);
        // The pixel is in the middle of ring 1's width, on the right of the picture and 3 px above
        // the centre line, where its first sector colour is expected.
        Assert.Equal(rs.Rings[1].Colors[0].ToArgb(), bmpRings.GetPixel(bmpRings.Width - 2 - Width(rs.Rings[1]) / 2, bmpRings.Height / 2 - 3).ToArgb());
        form.Close();
    }

    [Fact]
    public void Job6_GeneralCommentMenuCommands()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Sets(form)[0];
        // The comment is added at the centre, so a right click on the centre hits it.
        rs.AddComment(0, 0, "Note", form.Font, 0, Color.Red);
        Call(form, "RenewMover");
        Drag(form, MouseButtons.Right, rs.Center, rs.Center);
        Assert.Same(Get<ContextMenuStrip>(form, "contextMenuOnRingComment"), form.ContextMenuStrip);
        // The modify command opens the set's tuning form with this comment selected in its list.
        Click(form, "Click_miModifyRingComment");
        CheckedListBox list = Get<CheckedListBox>(rs.ParamsForm, "listComments");
        Assert.Equal(0, list.SelectedIndex);
        Click(form, "Click_miHideRingComment");
        // Hiding the comment also unchecks it in the open tuning form.
        Assert.False(rs.Comments[0].Visible);
        Assert.False(list.GetItemChecked(0));
        Click(form, "Click_miRotationAngle");
        // The rotation angle command switches the angle display off.
        Assert.False(Get<bool>(form, "bShowAngle"));
        Click(form, "Click_miDeleteRingComment");
        Assert.Empty(rs.Comments);
        form.Close();
    }

    [Fact]
    public void Job7_SectorCommentMenuCommands()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Sets(form)[0];
        List<CommentToRingSector> cmnts = rs.Rings[2].Comments;
        // The fourth comment of the outer ring, "April", is given a 14-point font and a position
        // coefficient of 0.5, which are copied to all comments of that ring later.
        cmnts[3].Font = new Font(form.Font.FontFamily, 14);
        cmnts[3].PositionCoefficient = 0.5;
        Drag(form, MouseButtons.Right, cmnts[3].Center, cmnts[3].Center);
        Assert.Same(Get<ContextMenuStrip>(form, "contextMenuOnSectorComment"), form.ContextMenuStrip);
        Click(form, "Click_miTextPercent");
        // The comma is replaced so the check holds in cultures that write a comma as the decimal
        // separator.
        Assert.Equal("April 7.3%", cmnts[3].ShownText.Replace(',', '.'));
        Click(form, "Click_miAllParamsSample");
        Assert.All(cmnts, c => Assert.Equal("0.5 14 tvTextPercent", (c.PositionCoefficient + " " + c.Font.Size + " " + c.TextView).Replace(',', '.')));
        Click(form, "Click_miModifySectorComment");
        // The modify command opens the tuning form at ring 2, sector 3.
        Assert.Equal(2, rs.ParamsForm.CurrentRingNumber);
        Assert.Equal(3, Get<CheckedListBox>(rs.ParamsForm, "listSectors").SelectedIndex);
        form.Close();
    }

    [Fact]
    public void Job8_DoubleClickOpensTuningForm()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Sets(form)[0];
        Mover mover = Get<Mover>(form, "mover");
        // A double click inside the first ring opens the set's tuning form.
        Mouse(form, "OnMouseDoubleClick", MouseButtons.Left, At(rs, 65, 0));
        Form_RingSetParams dlg = rs.ParamsForm;
        int nChanged = 0;
        dlg.Changed += delegate { nChanged++; };
        Get<CheckBox>(dlg, "checkBorders").Checked = false;
        Assert.False(rs.ShowBorders);
        dlg.SelectRingAndSector(1, 2);
        Get<CheckBox>(dlg, "checkFixedAngles").Checked = false;
        Assert.False(rs.Rings[1].FixedSectorTextsAngles);
        int nElems = mover.Count;
        // Unchecking sector 2 of ring 1 hides its comment and removes it from the mover; three
        // edits give three Changed events.
        Get<CheckedListBox>(dlg, "listSectors").SetItemChecked(2, false);
        Assert.False(rs.Rings[1].Comments[2].Visible);
        Assert.Equal(nElems - 1, mover.Count);
        Assert.Equal(3, nChanged);
        dlg.Close();
        Assert.Null(rs.ParamsForm);
        form.Close();
    }

    [Fact]
    public void TuningFormKeepsOneCheckForEachOfEqualSectorTexts()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Sets(form)[0];
        Mouse(form, "OnMouseDoubleClick", MouseButtons.Left, At(rs, 65, 0));
        CheckedListBox list = Get<CheckedListBox>(rs.ParamsForm, "listSectors");
        List<CommentToRingSector> cmnts = rs.Rings[1].Comments;    // three sectors, all named "3"
        Drag(form, MouseButtons.Right, cmnts[2].Center, cmnts[2].Center);
        Click(form, "Click_miHideSectorComment");
        // The menu hides only the third comment, so only the third check is cleared although all
        // three texts are equal.
        Assert.Equal(new[] { true, true, false }, new[] { list.GetItemChecked(0), list.GetItemChecked(1), list.GetItemChecked(2) });
        // Unchecking the first item hides only the first comment.
        list.SetItemChecked(0, false);
        Assert.Equal(new[] { false, true, false }, cmnts.ConvertAll(c => c.Visible));
        form.Close();
    }

    [Fact]
    public void Job9_ClosingSavesAndReopeningRestores()
    {
        Form_RingSets form = Open(true);
        RingSet rs = Sets(form)[0];
        // The set is moved, a ring turned, a comment hidden, a ring's direction changed, a comment
        // and a second set added; Close must save all of it.
        Drag(form, MouseButtons.Left, At(rs, 65, 0), At(rs, 45, -20));
        Drag(form, MouseButtons.Right, At(rs, 165, 0), At(rs, 100, -100));
        rs.Rings[2].Comments[4].Visible = false;
        rs.Rings[0].ChangeDrawingDirection();
        rs.AddComment(30, 0.5, "", form.Font, 15, Color.Green);
        Sets(form).Add(new RingSet(form, new Point(90, 90), 20, 50, new double[] { 2, 1 }));
        string strSaved = Image(Sets(form));
        Point ptInfo = Get<TwoColumnInfo>(form, "info").Location;
        form.Close();

        form = Open(false);
        // The reopened form reads the saved sets and info position back, and they must give the
        // same string.
        Assert.Equal(strSaved, Image(Sets(form)));
        Assert.Equal(ptInfo, Get<TwoColumnInfo>(form, "info").Location);
        form.Close();
    }

    // everything the registry keeps, in one string
    private static string Image(List<RingSet> sets)
    {
        // Angles of sector comments are written with "R", so any loss of precision in saving makes
        // the strings differ.
        string str = "";
        foreach (RingSet rs in sets)
        {
            str += rs.Center + " " + rs.ShowBorders + " " + rs.Title + "|";
            foreach (RingArea ring in rs.Rings)
            {
                str += Radius(ring, "InnerRadius") + " " + Width(ring) + " " + ring.FixedSectorTextsAngles + " " + ring.EasyToReadOnRotation + ":";
                for (int i = 0; i < ring.Values.Length; i++)
                {
                    CommentToRingSector c = ring.Comments[i];
                    str += ring.Values[i] + " " + ring.Colors[i].ToArgb() + " " + c.Text + c.Center + c.Angle.ToString("R") + c.Visible + c.TextView + ";";
                }
            }
            foreach (CommentToRing c in rs.Comments)
            {
                str += c.Text + c.Center + c.Angle + c.Color.ToArgb() + c.Font.Size + c.Visible + ";";
            }
        }
        return (str);
    }

    [Fact]
    public void InsideTellsTheRingAndSkipsHoleAndGaps()
    {
        // Ring 0 spans radii 40 to 90 and ring 1 spans 140 to 190 around (200, 200).
        RingSet rs = new RingSet(new Form(), new Point(200, 200), 40, 90, new double[] { 1, 2 });
        rs.AddRing(140, 190, 0, new double[] { 3, 3 });
        int iRing;
        // 20 px from the centre is the hole, 160 px is ring 1, and 110 px is the gap between the
        // rings, where iRing is -1.
        Assert.False(rs.Inside(new Point(200, 220), out iRing));
        Assert.True(rs.Inside(new Point(200, 360), out iRing));
        Assert.Equal(1, iRing);
        Assert.False(rs.Inside(new Point(310, 200), out iRing));
        Assert.Equal(-1, iRing);
    }

    [Fact]
    public void RingBorderIsBoundedByNextRingAndMinimumWidth()
    {
        RingSet rs = new RingSet(new Form(), new Point(200, 200), 40, 90, new double[] { 1, 2 });
        rs.AddRing(140, 190, 0, new double[] { 3, 3 });
        Mover mover = new Mover();
        rs.IntoMover(mover, 0);
        // The catch is 1 px past ring 0's outer radius of 90, which takes its outer border.
        mover.Catch(new Point(291, 200), MouseButtons.Left);
        mover.Move(new Point(400, 200));
        // Dragging out stops at 140, the inner radius of the next ring.
        Assert.Equal(140, Radius(rs.Rings[0], "OuterRadius"));
        mover.Move(new Point(201, 200));
        // Dragging in toward the centre stops when the ring is MinimumAllowedWidth wide.
        Assert.Equal(RingSet.MinimumAllowedWidth, Width(rs.Rings[0]));
    }

    [Fact]
    public void FromRegistryGivesNullForMissingOrBrokenSet()
    {
        RegistryKey key = Registry.CurrentUser.CreateSubKey(strKey + "_test");
        // With no values for "RS_9" the result is null, and with a ring entry holding a non-number
        // it is null too.
        Assert.Null(RingSet.FromRegistry(new Form(), key, "RS_9"));
        key.SetValue("RS_9_Set", new string[] { "1", "2", "True", "-", "1", "0" }, RegistryValueKind.MultiString);
        key.SetValue("RS_9_Ring0", new string[] { "40", "x" }, RegistryValueKind.MultiString);
        Assert.Null(RingSet.FromRegistry(new Form(), key, "RS_9"));
        key.Close();
        // The test key is deleted so no broken set stays in the registry.
        Registry.CurrentUser.DeleteSubKeyTree(strKey + "_test", false);
    }
}
}
