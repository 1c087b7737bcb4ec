using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A text that is moved by the left button and turned around its centre by the right one
public class TextMR : GraphicalObject
{
    private Point ptCenter;
    private string strText;
    private Font font;
    private double fAngle;
    private Color clrText;
    private bool bShowAngle = false;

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

    private Point[] Corners
    {
        get
        {
            SizeF size;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics grfx = Graphics.FromImage(bmp))
            {
                size = grfx.MeasureString(strText, font);
            }
            Point[] pts = Auxi_Drawing.TextGeometry(size, Convert.ToInt32(fAngle), ptCenter, TextBasicPoint.M);
            return (new Point[] { pts[(int) TextBasicPoint.NW], pts[(int) TextBasicPoint.NE],
                                  pts[(int) TextBasicPoint.SE], pts[(int) TextBasicPoint.SW] });
        }
    }

    public override void DefineContour()
    {
        contour = new Contour(new ContourApex[] { new ContourApex(0, Corners, MovementFreedom.None, Cursors.SizeAll) }, false);
    }

    public override void Move(int cx, int cy)
    {
        ptCenter.Offset(cx, cy);
    }

    // the right button turns the text by the angle that the mouse turned around the centre
    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        if (mb != MouseButtons.Right)
        {
            return (false);
        }
        fAngle = Auxi_Common.NormalizedAngle(fAngle + Auxi_Geometry.TurnAngle(ptCenter, ptM, cx, cy));
        return (true);
    }

    public override void AngleLabel(bool bShow)
    {
        bShowAngle = bShow;
    }

    public void Draw(Graphics grfx)
    {
        Auxi_Drawing.TextWithAngle(grfx, strText, font, fAngle, clrText, ptCenter, bShowAngle);
    }
}
}
