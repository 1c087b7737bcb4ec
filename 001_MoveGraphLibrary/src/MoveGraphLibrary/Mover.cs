/*
 * Runs a mouse drag over a list of MovableObject wrappers. Catch scans the list from index 0 and
 * takes the first element whose cover has an apex under the point, recording that apex, the button
 * and the point. Move turns each later position into an offset from the last accepted point and
 * hands it to the element's Moved object, either as a whole move or as a move of one contour
 * point. Release ends the drag. Catch always releases first, so at most one element is caught at a
 * time. An optional form supplies the cursor, the clipping rectangle and the repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// Catches, moves, resizes and rotates the registered objects. Index 0 is on top.
// The cover of each object is asked anew at every catch.
public class Mover
{
    private Form form;
    private List<MovableObject> elems = new List<MovableObject>();
    /// <summary>
    /// Free by default; only NotOutsideClientForm, together with a form, changes what Move does.
    /// </summary>
    private Clipping clipping = Clipping.Free;
    private bool bCaught;
    private int iCaught = -1;
    private int iWasCaught = -1;
    /// <summary>
    /// The apex found at the catch; its Index and Freedom steer every Move until Release.
    /// </summary>
    private ContourApex apexCaught;
    private MouseButtons btnCaught;
    /// <summary>
    /// The last point whose offset the object accepted; the next offset is measured from it.
    /// </summary>
    private Point ptLast;
    /// <summary>
    /// The form's cursor before the catch, put back by Release.
    /// </summary>
    private Cursor cursorBefore;

    public Mover()
    {
    }
    public Mover(Form frm)
    {
        form = frm;
    }

    public Clipping Clipping
    {
        get { return (clipping); }
        set { clipping = value; }
    }
    public int Count
    {
        get { return (elems.Count); }
    }
    public MovableObject this[int i]
    {
        get { return (elems[i]); }
    }
    public bool Caught
    {
        get { return (bCaught); }
    }
    public GraphicalObject CaughtSource
    {
        // Gives null while nothing is caught, even though iCaught may still hold an index.
        get { return (bCaught ? elems[iCaught].Source : null); }
    }
    // index of the last caught element; it stays after the release
    public int CaughtObject
    {
        get { return (iCaught); }
    }
    // index of the element that the last Release freed
    public int WasCaughtObject
    {
        get { return (iWasCaught); }
    }

    public void Clear()
    {
        // Releasing first restores the cursor and clears the angle label while the caught index
        // still points into the list.
        Release();
        elems.Clear();
    }
    public void Insert(int pos, GraphicalObject obj)
    {
        elems.Insert(pos, new MovableObject(obj));
    }
    public void Insert(int pos, Control ctrl)
    {
        elems.Insert(pos, new MovableObject(ctrl));
    }
    public void Add(GraphicalObject obj)
    {
        elems.Add(new MovableObject(obj));
    }
    public void Add(MovableObject mo)
    {
        elems.Add(mo);
    }

    public bool Catch(Point pt)
    {
        return (Catch(pt, MouseButtons.Left));
    }
    public bool Catch(Point pt, MouseButtons mb)
    {
        return (Catch(pt, mb, false));
    }
    public bool Catch(Point pt, MouseButtons mb, bool bAngle)
    {
        // Any earlier catch is ended, so its cursor and angle label are restored before the new
        // search.
        Release();
        for (int i = 0; i < elems.Count; i++)
        {
            // Because the scan starts at 0, an element earlier in the list wins where covers
            // overlap.
            Contour cover = elems[i].Cover();
            int iApex = cover.ApexAt(pt);
            if (iApex >= 0)
            {
                bCaught = true;
                iCaught = i;
                apexCaught = cover.Apexes[iApex];
                btnCaught = mb;
                ptLast = pt;
                // The angle label is turned on only when asked for and the right button is used.
                // Release turns it off for any right-button catch.
                if (bAngle && mb == MouseButtons.Right)
                {
                    elems[i].Moved.AngleLabel(true);
                }
                if (form != null)
                {
                    cursorBefore = form.Cursor;
                    form.Cursor = apexCaught.Cursor;
                }
                return (true);
            }
        }
        // A miss also clears the index, so CaughtObject reads -1.
        iCaught = -1;
        return (false);
    }

    public bool Move(Point pt)
    {
        if (!bCaught)
        {
            return (false);
        }
        if (clipping == Clipping.NotOutsideClientForm && form != null)
        {
            // Clamps the point into the client area; with rc (0,0,200,100), a point (250,-5)
            // becomes (199,0).
            Rectangle rc = form.ClientRectangle;
            pt = new Point(Math.Min(Math.Max(pt.X, rc.Left), rc.Right - 1), Math.Min(Math.Max(pt.Y, rc.Top), rc.Bottom - 1));
        }
        MovableObject mo = elems[iCaught];
        // The offset counts from the last accepted point: if ptLast is (10,10) and a move to
        // (13,10) is refused, a move to (15,10) sends cx 5.
        int cx = pt.X - ptLast.X;
        int cy = pt.Y - ptLast.Y;
        bool bMoved;
        // The right button always goes to MoveContourPoint with the apex index, whatever the
        // apex's freedom or Resizable says.
        if (btnCaught == MouseButtons.Right)
        {
            bMoved = mo.Moved.MoveContourPoint(apexCaught.Index, cx, cy, pt, MouseButtons.Right);
        }
        else if (apexCaught.Freedom == MovementFreedom.None || !mo.Resizable)
        {
            mo.Moved.Move(cx, cy);
            bMoved = true;
        }
        else
        {
            // WE keeps only the horizontal part of the offset and NS only the vertical part.
            if (apexCaught.Freedom == MovementFreedom.WE) cy = 0;
            if (apexCaught.Freedom == MovementFreedom.NS) cx = 0;
            bMoved = mo.Moved.MoveContourPoint(apexCaught.Index, cx, cy, pt, MouseButtons.Left);
        }
        if (bMoved)
        {
            ptLast = pt;
        }
        // True means only that something is caught, not that the object accepted the move.
        return (true);
    }

    public bool Release()
    {
        // The result tells the caller whether a drag was actually ended.
        bool bWasCaught = bCaught;
        if (bCaught)
        {
            iWasCaught = iCaught;
            if (btnCaught == MouseButtons.Right)
            {
                elems[iCaught].Moved.AngleLabel(false);
            }
            if (form != null)
            {
                form.Cursor = cursorBefore;
                form.Invalidate();
            }
        }
        bCaught = false;
        return (bWasCaught);
    }

    public void DrawCovers(Graphics grfx)
    {
        // Each element's cover is asked anew here too, so the red outlines match what Catch would
        // test right now.
        Pen pen = new Pen(Color.Red);
        foreach (MovableObject mo in elems)
        {
            mo.Cover().Draw(grfx, pen);
        }
        pen.Dispose();
    }

    // the older names
    public bool MoverCaught
    {
        get { return (bCaught); }
        set
        {
            // Assigning true does nothing; only false ends a drag.
            if (!value) Release();
        }
    }
    public bool CatchMover(Point pt)
    {
        return (Catch(pt, MouseButtons.Left));
    }
    public bool MovingMover(Point pt)
    {
        return (Move(pt));
    }
    public bool ReleaseMover()
    {
        return (Release());
    }
}
}
