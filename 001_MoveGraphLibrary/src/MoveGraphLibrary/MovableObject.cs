/*
 * Presents each element of a Mover as one GraphicalObject. A GraphicalObject is used as it is,
 * while a Control is wrapped in the nested ControlFrame. Source gives the registered object, which
 * is null for a Control, and Moved gives the object that is actually moved. Cover rebuilds the
 * contour from the object's current state before returning it, so the sensitive area follows every
 * move and resize. ControlFrame's contour has five apexes: four strips outside the control's sides
 * that resize it, and one rectangle around them all that moves it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// One element of a Mover: a GraphicalObject, or a Control that is moved by a frame around it
public class MovableObject
{
    /// <summary>
    /// Stays null for a Control, which has no object of its own to report.
    /// </summary>
    private GraphicalObject source;
    private GraphicalObject grobj;
    /// <summary>
    /// True by default; NotResizable turns it off, and no method here turns it back on.
    /// </summary>
    private bool bResizable = true;

    public MovableObject(GraphicalObject obj)
    {
        source = obj;
        grobj = obj;
    }
    public MovableObject(Control ctrl)
    {
        grobj = new ControlFrame(ctrl);
    }

    // the registered object; null for a Control
    public GraphicalObject Source
    {
        get { return (source); }
    }

    internal bool Resizable
    {
        get { return (bResizable); }
    }

    public void NotResizable()
    {
        bResizable = false;
    }

    internal GraphicalObject Moved
    {
        get { return (grobj); }
    }

    internal Contour Cover()
    {
        // The contour is defined again on each call, so it matches the object's current position
        // and size.
        grobj.DefineContour();
        return (grobj.Contour);
    }

    // A Control gets mouse events itself, so its sensitive area is the frame around it:
    // the sides resize it where MinimumSize and MaximumSize leave room, the rest moves it.
    private class ControlFrame : GraphicalObject
    {
        /// <summary>
        /// Width in pixels of the strips outside the control.
        /// </summary>
        private static int nFrame = 6;
        private Control control;

        public ControlFrame(Control ctrl)
        {
            control = ctrl;
        }

        private bool WidthResizable
        {
            // Needs MaximumSize.Width above MinimumSize.Width; both default to 0, so a control
            // with no maximum width set cannot be resized in width.
            get { return (control.MaximumSize.Width > control.MinimumSize.Width); }
        }
        private bool HeightResizable
        {
            get { return (control.MaximumSize.Height > control.MinimumSize.Height); }
        }

        public override void DefineContour()
        {
            Rectangle rc = control.Bounds;
            int d = nFrame;
            // On a side that cannot be resized, the strips get no freedom and the SizeAll cursor,
            // like the outer frame.
            MovementFreedom freeWE = WidthResizable ? MovementFreedom.WE : MovementFreedom.None;
            MovementFreedom freeNS = HeightResizable ? MovementFreedom.NS : MovementFreedom.None;
            Cursor curWE = WidthResizable ? Cursors.SizeWE : Cursors.SizeAll;
            Cursor curNS = HeightResizable ? Cursors.SizeNS : Cursors.SizeAll;
            // Apex 0 is the left strip, 1 the right, 2 the top and 3 the bottom; 4 is the whole
            // ring, d wider on each side. For a control at (10, 10) of size 100 x 20 with d = 6,
            // apex 0 covers x 4 to 10 and apex 4 covers (4, 4) to (116, 36).
            ContourApex[] apexes = new ContourApex[]
            {
                new ContourApex(0, Strip(rc.Left - d, rc.Top, d, rc.Height), freeWE, curWE),
                new ContourApex(1, Strip(rc.Right, rc.Top, d, rc.Height), freeWE, curWE),
                new ContourApex(2, Strip(rc.Left, rc.Top - d, rc.Width, d), freeNS, curNS),
                new ContourApex(3, Strip(rc.Left, rc.Bottom, rc.Width, d), freeNS, curNS),
                new ContourApex(4, Strip(rc.Left - d, rc.Top - d, rc.Width + 2 * d, rc.Height + 2 * d), MovementFreedom.None, Cursors.SizeAll)
            };
            contour = new Contour(apexes, false);
        }

        private static Point[] Strip(int x, int y, int w, int h)
        {
            // The four corners run clockwise from the top left.
            return (new Point[] { new Point(x, y), new Point(x + w, y), new Point(x + w, y + h), new Point(x, y + h) });
        }

        public override void Move(int cx, int cy)
        {
            control.Location = new Point(control.Left + cx, control.Top + cy);
        }

        public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
        {
            if (mb != MouseButtons.Left)
            {
                return (false);
            }
            Rectangle rc = control.Bounds;
            Size szMin = control.MinimumSize;
            Size szMax = control.MaximumSize;
            switch (i)
            {
                case 0:
                    // Dragging the left edge by cx changes the width by -cx: width 100 with cx 5
                    // gives 95. A result outside MinimumSize and MaximumSize is refused and the
                    // control is left unchanged.
                    if (!WidthResizable || rc.Width - cx < szMin.Width || rc.Width - cx > szMax.Width) return (false);
                    control.Bounds = new Rectangle(rc.Left + cx, rc.Top, rc.Width - cx, rc.Height);
                    break;
                case 1:
                    if (!WidthResizable || rc.Width + cx < szMin.Width || rc.Width + cx > szMax.Width) return (false);
                    // For the right edge only the width changes; Left stays where it is.
                    control.Width = rc.Width + cx;
                    break;
                case 2:
                    if (!HeightResizable || rc.Height - cy < szMin.Height || rc.Height - cy > szMax.Height) return (false);
                    control.Bounds = new Rectangle(rc.Left, rc.Top + cy, rc.Width, rc.Height - cy);
                    break;
                case 3:
                    if (!HeightResizable || rc.Height + cy < szMin.Height || rc.Height + cy > szMax.Height) return (false);
                    control.Height = rc.Height + cy;
                    break;
                // Apex 4 and any other index never resize; moving the whole control goes through
                // Move.
                default:
                    return (false);
            }
            return (true);
        }
    }
}
}
