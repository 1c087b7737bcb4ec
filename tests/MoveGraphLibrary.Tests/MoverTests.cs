/*
 * Tests drive a Mover the way a form's mouse handlers would. Objects are registered with Add or
 * Insert, and each gesture is a Catch at a point, then zero or more Move calls, then a Release.
 * The small Square subclass records what the Mover asks of it, so the tests can check its
 * rectangle, rotation count and angle flag after each step. Other cases cover plain controls,
 * clipping to the client area and the CatchMover, MovingMover and ReleaseMover calls.
 */
using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

namespace MoveGraphLibrary.Tests
{
public class MoverTests
{
    // a square body of the given size with a resize apex on its right side
    private class Square : GraphicalObject
    {
        /// <summary>
        /// Move offsets this rectangle and a left drag of apex 0 changes only its width, so the
        /// tests compare it with expected rectangles.
        /// </summary>
        public Rectangle rc;
        /// <summary>
        /// Counts right-button calls to MoveContourPoint; these stand for rotation here and leave
        /// rc untouched.
        /// </summary>
        public int nRotations;
        public bool bAngleShown;

        public Square(Rectangle r)
        {
            rc = r;
        }
        public override void DefineContour()
        {
            // Apex 0 is the middle of the right side. After the square is moved to (10, 20) it
            // sits at (110, 70), and the catch at (114, 70) in the drag test lands on it. Apex 1
            // spans the four corners with no freedom, so a catch inside moves the whole body.
            ContourApex[] apexes = new ContourApex[] {
                new ContourApex(0, new Point(rc.Right, (rc.Top + rc.Bottom) / 2), new Size(4, 0), MovementFreedom.WE, Cursors.SizeWE),
                new ContourApex(1, new Point[] { rc.Location, new Point(rc.Right, rc.Top), new Point(rc.Right, rc.Bottom), new Point(rc.Left, rc.Bottom) },
                                MovementFreedom.None, Cursors.SizeAll) };
            contour = new Contour(apexes, false);
        }
        public override void Move(int cx, int cy)
        {
            rc.Offset(cx, cy);
        }
        public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
        {
            // A right-button drag counts as a rotation and must not resize; the rotate test checks
            // this by comparing rc with the starting rectangle.
            if (mb == MouseButtons.Right)
            {
                nRotations++;
                return (true);
            }
            // The width changes by the horizontal shift only: a move from (114, 70) to (134, 90)
            // adds 20, giving a width of 120.
            rc.Width += cx;
            return (true);
        }
        public override void AngleLabel(bool bShow)
        {
            bAngleShown = bShow;
        }
    }

    [Fact]
    public void IndexZeroIsOnTopAndCoversAreAskedAtEachCatch()
    {
        Mover mover = new Mover(new Form());
        Square bottom = new Square(new Rectangle(0, 0, 100, 100));
        Square top = new Square(new Rectangle(50, 50, 100, 100));
        mover.Add(bottom);
        // Insert at 0 puts top ahead of bottom, and (60, 60) lies inside both squares, so the
        // catch must pick the one at index 0.
        mover.Insert(0, top);

        Assert.True(mover.Catch(new Point(60, 60)));
        Assert.Same(top, mover.CaughtSource);
        Assert.Equal(0, mover.CaughtObject);
        mover.Release();

        top.Move(200, 0);      // moved outside the Mover: the next catch must see it
        // With top now spanning x 250..350, (60, 60) lies only inside bottom.
        Assert.True(mover.Catch(new Point(60, 60)));
        Assert.Same(bottom, mover.CaughtSource);
        mover.Release();
        // (500, 500) is inside neither square, so Catch reports false.
        Assert.False(mover.Catch(new Point(500, 500)));
    }

    [Fact]
    public void LeftDragMovesOrResizesByTheCaughtApexAndReleaseRedrawsTheForm()
    {
        Form form = new Form();
        form.Show();
        Mover mover = new Mover(form);
        Square sq = new Square(new Rectangle(0, 0, 100, 100));
        mover.Add(sq);

        mover.Catch(new Point(50, 50), MouseButtons.Left);
        // Catching at (50, 50) inside the body and moving to (60, 70) shifts the square by (10,
        // 20).
        Assert.True(mover.Move(new Point(60, 70)));
        Assert.Equal(new Rectangle(10, 20, 100, 100), sq.rc);
        bool bRedrawn = false;
        form.Invalidated += (s, e) => bRedrawn = true;
        mover.Release();
        Assert.True(bRedrawn);          // a plain click shows what it changed at once

        mover.Catch(new Point(114, 70), MouseButtons.Left);     // the mark beside the right side
        mover.Move(new Point(134, 90));
        Assert.Equal(new Rectangle(10, 20, 120, 100), sq.rc);
        mover.Release();
        // After Release nothing is caught, so Move returns false.
        Assert.False(mover.Move(new Point(0, 0)));
        form.Close();
    }

    [Fact]
    public void RightButtonCatchesAndRotatesWithTheAngleShownUntilRelease()
    {
        Mover mover = new Mover(new Form());
        Square sq = new Square(new Rectangle(0, 0, 100, 100));
        mover.Add(sq);

        // The third argument is passed with the right button, and the next assertion shows the
        // angle label is switched on at the catch.
        Assert.True(mover.Catch(new Point(50, 50), MouseButtons.Right, true));
        Assert.True(sq.bAngleShown);
        mover.Move(new Point(60, 40));
        Assert.Equal(1, sq.nRotations);
        Assert.Equal(new Rectangle(0, 0, 100, 100), sq.rc);

        Assert.True(mover.Release());
        Assert.False(sq.bAngleShown);
        Assert.False(mover.Caught);
        // WasCaughtObject keeps the index of the last caught object after Release, and the indexer
        // returns the registered Square through Source.
        Assert.Equal(0, mover.WasCaughtObject);
        Assert.Same(sq, mover[mover.WasCaughtObject].Source);
        // A second Release with nothing caught returns false.
        Assert.False(mover.Release());
    }

    [Fact]
    public void ControlIsMovedByItsFrameAndResizedWithinItsLimits()
    {
        Form form = new Form();
        TextBox box = new TextBox();
        box.Bounds = new Rectangle(100, 100, 80, 22);
        box.MinimumSize = new Size(60, 22);
        box.MaximumSize = new Size(120, 22);
        Button fixedSize = new Button();
        fixedSize.Bounds = new Rectangle(300, 100, 28, 28);
        Mover mover = new Mover(form);
        mover.Insert(0, box);
        mover.Insert(0, fixedSize);
        // box was inserted first and then pushed to index 1 by fixedSize; a control is held with a
        // null Source.
        Assert.Null(mover[1].Source);

        mover.Catch(new Point(140, 97));              // above the box: moves it
        mover.Move(new Point(150, 107));
        mover.Release();
        // The move from (140, 97) to (150, 107) shifts the box by (10, 10) from (100, 100).
        Assert.Equal(new Rectangle(110, 110, 80, 22), box.Bounds);

        mover.Catch(new Point(193, 120));             // right side: widens it up to MaximumSize
        mover.Move(new Point(213, 120));
        // 80 plus the 20-pixel move gives 100, inside the 60..120 limits.
        Assert.Equal(100, box.Width);
        mover.Move(new Point(263, 120));
        Assert.Equal(100, box.Width);
        mover.Release();

        mover.Catch(new Point(331, 110));             // right side of a control with no limits: moves it
        mover.Move(new Point(341, 110));
        mover.Release();
        // The button has no size limits, so its side at (331, 110) moves it by (10, 0) instead of
        // resizing it.
        Assert.Equal(new Rectangle(310, 100, 28, 28), fixedSize.Bounds);
    }

    [Fact]
    public void NotOutsideClientFormKeepsTheDragInsideTheClientArea()
    {
        Form form = new Form();
        form.ClientSize = new Size(400, 300);
        Square sq = new Square(new Rectangle(0, 0, 100, 100));
        Mover mover = new Mover(form);
        // The clipping is set before the drag, so the move to (900, 900) is limited.
        mover.Clipping = Clipping.NotOutsideClientForm;
        mover.Add(sq);

        mover.Catch(new Point(50, 50));
        mover.Move(new Point(900, 900));
        // The square was caught 50 px from its corner, so the mouse held at (399, 299), the last
        // pixels of the 400 x 300 client area, puts the corner at (349, 249).
        Assert.Equal(new Point(399 - 50, 299 - 50), sq.rc.Location);
    }

    [Fact]
    public void OldApiKeepsTheCaughtIndexAfterRelease()
    {
        Mover mover = new Mover();
        mover.Add(new MovableObject(new Square(new Rectangle(0, 0, 10, 10))));
        Square second = new Square(new Rectangle(0, 20, 10, 10));
        MovableObject mo = new MovableObject(second);
        // NotResizable turns the right-side mark into a move: (16, 25) to (26, 25) shifts the
        // square by 10 and keeps its width of 10.
        mo.NotResizable();
        mover.Add(mo);

        mover.CatchMover(new Point(16, 25));          // the resize mark of a not resizable object
        Assert.True(mover.MoverCaught);
        mover.MovingMover(new Point(26, 25));
        Assert.Equal(new Rectangle(10, 20, 10, 10), second.rc);
        mover.ReleaseMover();
        Assert.False(mover.MoverCaught);
        // CaughtObject still reports index 1 after ReleaseMover.
        Assert.Equal(1, mover.CaughtObject);

        mover.CatchMover(new Point(5, 5));
        // Clearing MoverCaught ends the catch directly, so MovingMover returns false.
        mover.MoverCaught = false;
        Assert.False(mover.MovingMover(new Point(50, 50)));
    }
}
}
