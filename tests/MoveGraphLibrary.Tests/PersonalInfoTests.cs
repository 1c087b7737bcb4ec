/*
 * Tests the form Form_PersonalInfo_DependentFrame, which places text boxes with their comments
 * inside dependent frames. Each test opens the form, drives it through its mouse and menu handlers
 * with Drag, Mouse and Call, and reads its fields by name with Get. The constructor and Dispose
 * point Form_Main.strRegKey at a test key under the current user's hive and delete that key before
 * and after each test, so the layouts and views one test saves are never read by another. The
 * collection attribute keeps these tests from running in parallel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Test_MoveGraphLibrary;
using Xunit;

using static MoveGraphLibrary.Tests.Hidden;

namespace MoveGraphLibrary.Tests
{
// Mono's WinForms crashes now and then when forms live on two test threads at once: these run alone
[CollectionDefinition("PersonalInfo", DisableParallelization = true)]
public class PersonalInfoCollection
{
}

// Form_PersonalInfo_DependentFrame driven through its own handlers, as the mouse drives it
[Collection("PersonalInfo")]
public class PersonalInfoTests : IDisposable
{
    /// <summary>
    /// The key in use before the test, put back in Dispose.
    /// </summary>
    private string strRegKeyWas;
    private string strTestKey = "Software\\MoveGraphLibrary\\Tests_PersonalInfo\\";

    public PersonalInfoTests()
    {
        strRegKeyWas = Form_Main.strRegKey;
        Form_Main.strRegKey = strTestKey;
        // With false, a missing key is not an error; deleting it first means nothing saved by an
        // earlier run is read back.
        Registry.CurrentUser.DeleteSubKeyTree(strTestKey, false);
    }

    public void Dispose()
    {
        Form_Main.strRegKey = strRegKeyWas;
        Registry.CurrentUser.DeleteSubKeyTree(strTestKey, false);
    }

    private static Form_PersonalInfo_DependentFrame Open()
    {
        Form_PersonalInfo_DependentFrame form = new Form_PersonalInfo_DependentFrame();
        form.Show();
        // Processes the messages queued by Show before the test goes on.
        Application.DoEvents();
        return (form);
    }
    private static TextBox Box(Form form, string name) => Get<TextBox>(form, name);
    private static Point Mid(Rectangle rc) => Auxi_Geometry.Middle(rc);

    [Fact]
    public void Job1_OpensFromMainWithCommentsFramesAndInfo()
    {
        Form_Main main = new Form_Main();
        main.Show();
        // The form is opened from the main form's button whose text contains "Personal", and the
        // newest such form is taken.
        main.Controls.OfType<Button>().First(b => b.Text.Contains("Personal")).PerformClick();
        var form = Application.OpenForms.OfType<Form_PersonalInfo_DependentFrame>().Last();
        Mover mover = Get<Mover>(form, "mover");
        var sources = Enumerable.Range(0, mover.Count).Select(i => mover[i].Source).ToList();
        Assert.Equal(14, form.Controls.OfType<TextBox>().Count());
        // Each text box is held by the Mover once as a control with a null Source and once inside
        // one of 14 CommentedControl entries; the last entry is the TextM info.
        Assert.Equal(14, sources.Count(s => s == null));                // the text boxes
        Assert.Equal(14, sources.Count(s => s is CommentedControl));
        Assert.Equal(3, sources.Count(s => s is DependentFrame));
        Assert.IsType<TextM>(sources.Last());
        Assert.Equal(new[] { "Birth", "Phones", "Address" },
                     new[] { "dfBirth", "dfPhones", "dfAddress" }.Select(f => Get<string>(Get<DependentFrame>(form, f), "Title")));
        form.Close();
        main.Close();
    }

    [Fact]
    public void Job2_TextBoxMovedByFrameTakesCommentAndFrame_ResizedBySide()
    {
        var form = Open();
        TextBox mobile = Box(form, "textMobilePhone");
        DependentFrame phones = Get<DependentFrame>(form, "dfPhones");
        // Element 2 of the phones frame is the mobile box's commented control.
        CommentedControl ccMobile = Get<List<ElementInsideDependentFrame>>(phones, "Elements")[2].CommentedControl;
        Point ptComment = Get<Point>(ccMobile, "CommentCenter");
        Rectangle rcFrame = phones.Frame;
        // A point 3 px below the box's bottom edge catches the box to move it.
        Point ptBelow = new Point(Mid(mobile.Bounds).X, mobile.Bottom + 3);
        Drag(form, MouseButtons.Left, ptBelow, ptBelow + new Size(20, 60));
        Assert.Equal(ptComment + new Size(20, 60), Get<Point>(ccMobile, "CommentCenter"));
        // The comment moves with the box by (20, 60), and the phones frame's bottom goes down 60
        // to keep the box inside.
        Assert.Equal(rcFrame.Bottom + 60, phones.Frame.Bottom);

        // Home: MinimumSize.Width 100 < MaximumSize.Width 200, so its right side resizes it
        TextBox home = Box(form, "textHomePhone");
        Rectangle rcHome = home.Bounds;
        // Catching 3 px right of the right side and dragging back by 30 narrows the box by 30.
        Drag(form, MouseButtons.Left, new Point(home.Right + 3, Mid(home.Bounds).Y), new Point(home.Right - 27, Mid(home.Bounds).Y));
        Assert.Equal(new Rectangle(rcHome.X, rcHome.Y, rcHome.Width - 30, rcHome.Height), home.Bounds);

        // Month has no sizes to resize between: its side moves it
        TextBox month = Box(form, "textMonth");
        Rectangle rcMonth = month.Bounds;
        // Caught 3 px left of the left side and dragged 10 px left, the box shifts by 10 and keeps
        // its size.
        Drag(form, MouseButtons.Left, new Point(month.Left - 3, Mid(month.Bounds).Y), new Point(month.Left - 13, Mid(month.Bounds).Y));
        Assert.Equal(new Rectangle(rcMonth.X - 10, rcMonth.Y, rcMonth.Width, rcMonth.Height), month.Bounds);
        form.Close();
    }

    [Fact]
    public void Job3_CommentDraggedAndRotatedApartFromItsControl()
    {
        var form = Open();
        TextBox name = Box(form, "textName");
        CommentedControl ccName = Get<CommentedControl>(form, "ccName");
        Rectangle rcName = name.Bounds;
        Point ptC = Get<Point>(ccName, "CommentCenter");

        // Dragging the comment's centre moves only the comment; the text box keeps its bounds.
        Drag(form, MouseButtons.Left, ptC, ptC + new Size(-10, 40));
        Assert.Equal(ptC + new Size(-10, 40), Get<Point>(ccName, "CommentCenter"));
        Assert.Equal(rcName, name.Bounds);

        // a quarter turn of the mouse around the centre turns the comment by 90 degrees counterclockwise
        ptC = Get<Point>(ccName, "CommentCenter");
        // The press at offset (10, 0) from the centre ends at (0, -10), with screen y growing
        // downwards; the angle flag is on only while the button is held.
        Mouse(form, "OnMouseDown", MouseButtons.Right, ptC + new Size(10, 0));
        Mouse(form, "OnMouseMove", MouseButtons.Right, ptC + new Size(10, -10));
        Mouse(form, "OnMouseMove", MouseButtons.Right, ptC + new Size(0, -10));
        Assert.True(Get<bool>(ccName, "bShowAngle"));
        Mouse(form, "OnMouseUp", MouseButtons.Right, ptC + new Size(0, -10));
        Assert.Equal(90.0, Get<double>(ccName, "fAngle"), 6);
        Assert.False(Get<bool>(ccName, "bShowAngle"));
        // A right drag on a comment sets no context menu.
        Assert.Null(form.ContextMenuStrip);
        Assert.Equal(rcName, name.Bounds);

        // the comment keeps its place relative to the control when the control moves
        Drag(form, MouseButtons.Left, new Point(name.Left + 20, name.Top - 3), new Point(name.Left + 50, name.Top + 7));
        Assert.Equal(ptC + new Size(30, 10), Get<Point>(ccName, "CommentCenter"));
        form.Close();
    }

    [Fact]
    public void Job4_InfoMoves()
    {
        var form = Open();
        TextM info = Get<TextM>(form, "info");
        Point pt = info.Location;
        // The info is caught at (200, 10) from its location and moved by (-50, -30).
        Drag(form, MouseButtons.Left, info.Location + new Size(200, 10), info.Location + new Size(150, -20));
        Assert.Equal(pt + new Size(-50, -30), info.Location);
        form.Close();
    }

    [Fact]
    public void Job5_RightClickOnFrameOpensAlignmentMenu()
    {
        var form = Open();
        DependentFrame phones = Get<DependentFrame>(form, "dfPhones");
        ContextMenuStrip menu = Get<ContextMenuStrip>(form, "menuOnFrame");
        // A point just inside the phones frame's lower-left corner.
        Point pt = new Point(phones.Frame.Left + 2, phones.Frame.Bottom - 2);
        Mouse(form, "OnMouseDown", MouseButtons.Right, pt);
        Mouse(form, "OnMouseUp", MouseButtons.Right, pt);
        // The right click sets the form's menu to menuOnFrame and keeps the frame in dfTouched,
        // which the alignment click below then changes.
        Assert.Same(menu, form.ContextMenuStrip);
        Assert.Same(phones, Get<DependentFrame>(form, "dfTouched"));
        menu.Close();

        // The Opening handler is called directly, and it ticks the item matching the touched
        // frame's alignment, which starts as Near.
        Call(form, "OnOpening_menuOnFrame", menu, new CancelEventArgs());
        Func<bool[]> check = () => new[] { "miAlignmentNear", "miAlignmentCenter", "miAlignmentFar" }
                                   .Select(s => (menu.Items[s] as ToolStripMenuItem).Checked).ToArray();
        Assert.Equal(new[] { true, false, false }, check());
        Call(form, "Click_miAlignmentFar", menu.Items["miAlignmentFar"], EventArgs.Empty);
        Assert.Equal(StringAlignment.Far, phones.TitleAlignment);
        Call(form, "OnOpening_menuOnFrame", menu, new CancelEventArgs());
        Assert.Equal(new[] { false, false, true }, check());
        form.Close();
    }

    // answers the modal Form_NameView_DepFr as soon as it shows
    private static void NameView(Form_PersonalInfo_DependentFrame form, string name)
    {
        // Click_miNameView blocks in the modal dialog until it closes, so the timer answers the
        // dialog from inside that modal loop.
        Timer timer = new Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            var dlg = Application.OpenForms.OfType<Form_NameView_DepFr>().FirstOrDefault();
            if (dlg != null)
            {
                // Stopped first so that the dialog is answered once.
                timer.Stop();
                // null closes the dialog without an answer; otherwise the name goes into its first
                // text box and the accept button is pressed.
                if (name == null)
                {
                    dlg.Close();
                }
                else
                {
                    dlg.Controls.OfType<TextBox>().First().Text = name;
                    (dlg.AcceptButton as Button).PerformClick();
                }
            }
        };
        timer.Start();
        Call(form, "Click_miNameView", null, EventArgs.Empty);
        timer.Dispose();
    }

    [Fact]
    public void Job6_ViewMenuNamesRestoresAndDefaults()
    {
        var form = Open();
        // A right click at (300, 160) sets menuOnEmpty, so that point lies on no object.
        Mouse(form, "OnMouseDown", MouseButtons.Right, new Point(300, 160));
        Mouse(form, "OnMouseUp", MouseButtons.Right, new Point(300, 160));
        ContextMenuStrip menu = Get<ContextMenuStrip>(form, "menuOnEmpty");
        Assert.Same(menu, form.ContextMenuStrip);
        menu.Close();

        TextBox street = Box(form, "textStreet");
        Rectangle rcDefault = street.Bounds;
        // The street box is caught 3 px above its top and moved by (50, 20).
        Drag(form, MouseButtons.Left, new Point(street.Left + 10, street.Top - 3), new Point(street.Left + 60, street.Top + 17));
        Rectangle rcNamed = street.Bounds;
        // A named save, then an empty name, then a closed dialog leave only the one view named
        // "Moved".
        NameView(form, "Moved");
        NameView(form, "");
        NameView(form, null);
        List<ViewOnDependentFrames> views = Get<List<ViewOnDependentFrames>>(form, "views");
        Assert.Equal(new[] { "Moved" }, views.Select(v => v.ViewName));

        // The default view puts the box back where it opened.
        Call(form, "Click_miSetDefaultView", null, EventArgs.Empty);
        Assert.Equal(rcDefault, street.Bounds);

        Call(form, "OnOpening_menuOnEmpty", menu, new CancelEventArgs());
        // After Opening, the last item is the saved view, and clicking it restores the named
        // bounds.
        ToolStripItem item = menu.Items[menu.Items.Count - 1];
        Assert.Equal("Moved", item.Text);
        item.PerformClick();
        Assert.Equal(rcNamed, street.Bounds);
        // The address frame is rebuilt around the restored box: its top is the box's top less the
        // frame's inner top space.
        Assert.Equal(street.Top - Get<Spaces>(Get<DependentFrame>(form, "dfAddress"), "Spaces").Top_inFrame,
                     Get<DependentFrame>(form, "dfAddress").Frame.Top);
        form.Close();
    }

    [Fact]
    public void NameView_TakenNameReplacesTheOldView()
    {
        var form = Open();
        // A and B are saved with the same layout; the zip box is then moved 20 px and A is saved
        // again.
        NameView(form, "A");
        NameView(form, "B");
        TextBox zip = Box(form, "textZipCode");
        Drag(form, MouseButtons.Left, new Point(zip.Left + 10, zip.Bottom + 3), new Point(zip.Left + 30, zip.Bottom + 3));
        NameView(form, "A");
        List<ViewOnDependentFrames> views = Get<List<ViewOnDependentFrames>>(form, "views");
        // Saving under a taken name replaces that view in place, so the order stays A, B; view A
        // now holds the zip box's new bounds as element 4 of the address frame.
        Assert.Equal(new[] { "A", "B" }, views.Select(v => v.ViewName));
        Assert.Equal(zip.Bounds, Get<Rectangle>(Get<CommentedControl_Data[]>(views[0].DF_Address, "Elements")[4], "ControlBounds"));
        form.Close();
    }

    [Fact]
    public void Job7_ReopeningRestoresLayoutAsClosedAndViews()
    {
        var form = Open();
        NameView(form, "First");
        TextBox town = Box(form, "textTown");
        // Before closing, the town box is widened by 40 through its right side, the surname
        // comment is moved by (5, 25) and the birth title is centred.
        Drag(form, MouseButtons.Left, new Point(town.Right + 3, Mid(town.Bounds).Y), new Point(town.Right + 43, Mid(town.Bounds).Y));
        Point ptC = Get<Point>(Get<CommentedControl>(form, "ccSurname"), "CommentCenter");
        Drag(form, MouseButtons.Left, ptC, ptC + new Size(5, 25));
        Get<DependentFrame>(form, "dfBirth").TitleAlignment = StringAlignment.Center;
        Rectangle rcTown = town.Bounds;
        form.Close();

        // A new form reads back the layout saved when the last one closed, together with the saved
        // views.
        form = Open();
        Assert.Equal(rcTown, Box(form, "textTown").Bounds);
        Assert.Equal(ptC + new Size(5, 25), Get<Point>(Get<CommentedControl>(form, "ccSurname"), "CommentCenter"));
        Assert.Equal(StringAlignment.Center, Get<DependentFrame>(form, "dfBirth").TitleAlignment);
        Assert.Equal(new[] { "First" }, Get<List<ViewOnDependentFrames>>(form, "views").Select(v => v.ViewName));
        form.Close();
    }

    [Fact]
    public void ViewRegistryRoundTrip_EveryValueCarriesItsOwnPrefix()
    {
        var form = Open();
        Control[] ctrls = Get<Control[]>(form, "ctrls");
        // Moving textYear by 7 px gives the round trip bounds that differ from the opening ones.
        Box(form, "textYear").Left += 7;
        Func<string, CommentedControl_Data> cc = f => new CommentedControl_Data(Get<CommentedControl>(form, f));
        Func<string, DependentFrame_Data> df = f => new DependentFrame_Data(Get<DependentFrame>(form, f));
        Func<string, ViewOnDependentFrames> view = name => new ViewOnDependentFrames(name, form.ClientSize, new Point(5, 6),
            cc("ccName"), cc("ccSurname"), cc("ccProfession"), df("dfBirth"), df("dfPhones"), df("dfAddress"));
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(strTestKey + "RoundTrip"))
        {
            // Views saved under prefixes 1 and 10 must not mix, even though one prefix begins the
            // other.
            view("one").IntoRegistry(key, "1");
            view("ten").IntoRegistry(key, "10");
            Assert.All(key.GetValueNames(), s => Assert.True(s.StartsWith("1_") || s.StartsWith("10_"), s));
            // Both views write the same number of values, so half of the names start with "1_".
            Assert.Equal(2 * key.GetValueNames().Count(s => s.StartsWith("1_")), key.GetValueNames().Length);

            ViewOnDependentFrames back = ViewOnDependentFrames.FromRegistry(form, ctrls, key, "1");
            Assert.Equal("one", back.ViewName);
            Assert.Equal(new Point(5, 6), back.InfoLocation);
            Assert.Equal(Box(form, "textYear").Bounds, Get<Rectangle>(Get<CommentedControl_Data[]>(back.DF_Birth, "Elements")[2], "ControlBounds"));
            // A prefix with no values gives null, and so does a control array cut to its first 13
            // entries.
            Assert.Null(ViewOnDependentFrames.FromRegistry(form, ctrls, key, "2"));
            Assert.Null(ViewOnDependentFrames.FromRegistry(form, ctrls.Take(13).ToArray(), key, "1"));
            // Removing one value makes the whole view under prefix 10 unreadable.
            key.DeleteValue("10_Address_4");
            Assert.Null(ViewOnDependentFrames.FromRegistry(form, ctrls, key, "10"));
        }
        form.Close();
    }

    [Fact]
    public void FrameMovesItsElementsAndIsFormedAroundThem()
    {
        var form = Open();
        DependentFrame birth = Get<DependentFrame>(form, "dfBirth");
        TextBox year = Box(form, "textYear");
        Rectangle rcFrame = birth.Frame;
        Point pt = new Point(rcFrame.Right - 1, rcFrame.Bottom - 1);
        // A drag at the frame's inner lower-right corner moves the frame by (15, 5) and keeps its
        // size.
        Drag(form, MouseButtons.Left, pt, pt + new Size(15, 5));
        Assert.Equal(new Rectangle(rcFrame.X + 15, rcFrame.Y + 5, rcFrame.Width, rcFrame.Height), birth.Frame);

        // Moving a box inside the frame 40 px to the right widens the frame by 40 on that side.
        year.Left += 40;
        Assert.Equal(rcFrame.Right + 15 + 40, birth.Frame.Right);
        form.Close();
    }
}
}
