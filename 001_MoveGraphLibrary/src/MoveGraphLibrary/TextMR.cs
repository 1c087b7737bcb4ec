/*
 * Holds a text's centre, font, colour and angle, and lets the mouse move or turn it. Move shifts
 * only the centre, while MoveContourPoint changes only the angle and only for the right button.
 * DefineContour builds a single apex from the four corners that Frame measures from the current
 * text, font and angle, so the contour keeps the corners as they were when it was last defined.
 * AngleLabel sets bShowAngle, which Draw passes on with the rest of the state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A text that is moved by the left button and turned around its centre by the right one
public class TextMR : GraphicalObject
{
    protected Point ptCenter;
    protected string strText;
    protected Font font;
    protected double fAngle;
    protected Color clrText;
    protected bool bShowAngle = false;

    public TextMR(Point center, string text, Font fnt, double angle, Color clr)
    {
        ptCenter = center;
        strText = text;
        font = fnt;
        fAngle = angle;
        clrText = clr;
    }

    public Point Center
    {
        get { return (ptCenter); }
        set { ptCenter = value; }
    }
    // degrees, counterclockwise
    public double Angle
    {
        get { return (fAngle); }
    }

    // the corners of the turned text
    internal virtual Point[] Frame
    {
        get
        {
            SizeF size;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics grfx = Graphics.FromImage(bmp))
            {
                size = grfx.MeasureString(strText, font);
            }
            // The text is measured on a 1x1 bitmap so no form is needed, and the angle is rounded
            // to whole degrees for TextGeometry, e.g. 30.6 becomes 31.
            Point[] pts = Auxi_Drawing.TextGeometry(size, Convert.ToInt32(fAngle), ptCenter, TextBasicPoint.M);
            // The four corners are taken in NW, NE, SE, SW order so they run round the outline
            // instead of crossing it.
            return (new Point[] { pts[(int) TextBasicPoint.NW], pts[(int) TextBasicPoint.NE],
                                  pts[(int) TextBasicPoint.SE], pts[(int) TextBasicPoint.SW] });
        }
    }

    public override void DefineContour()
    {
        contour = new Contour(new ContourApex[] { new ContourApex(0, Frame, MovementFreedom.None, Cursors.SizeAll) }, false);
    }

    public override void Move(int cx, int cy)
    {
        ptCenter.Offset(cx, cy);
    }

    // the right button turns the text by the angle that the mouse turned around the centre
    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        // Any other button returns false and leaves the angle unchanged.
        if (mb != MouseButtons.Right)
        {
            return (false);
        }
        // The turn that the mouse made around the centre is added to the current angle, and the
        // sum goes through NormalizedAngle.
        fAngle = Auxi_Common.NormalizedAngle(fAngle + Auxi_Geometry.TurnAngle(ptCenter, ptM, cx, cy));
        return (true);
    }

    public override void AngleLabel(bool bShow)
    {
        bShowAngle = bShow;
    }

    public virtual void Draw(Graphics grfx)
    {
        Auxi_Drawing.TextWithAngle(grfx, strText, font, fAngle, clrText, ptCenter, bShowAngle);
    }
}
}
