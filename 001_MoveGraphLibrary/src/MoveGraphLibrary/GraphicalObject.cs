using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// Base of every object that a Mover can catch: the object describes its sensitive area
// in DefineContour() and reacts to the moves of the whole object or of one contour point.
public abstract class GraphicalObject
{
    private static long nLastID = 0;
    private long id;
    protected Contour contour;

    protected GraphicalObject()
    {
        id = Interlocked.Increment(ref nLastID);
    }

    public long ID
    {
        get { return (id); }
    }

    internal Contour Contour
    {
        get { return (contour); }
    }

    public abstract void DefineContour();

    public abstract void Move(int cx, int cy);

    // i is the index of the caught apex; with the right button a rotatable object turns around
    public abstract bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb);

    // show or hide the angle while the object is rotated by the Mover
    public virtual void AngleLabel(bool bShow)
    {
    }
}
}
