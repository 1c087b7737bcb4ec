using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// Three axes drawn in an oblique parallel projection: the screen points of the zero and of the axes' ends
// define the projection, so a point (x, y, z) stands at zero + x/XEnd*(Xend-zero) + y/YEnd*(Yend-zero) + z/ZEnd*(Zend-zero)
public class XYZcoordinates : GraphicalObject
{
    public enum LineInView { None, DefaultView };

    private Point ptZero, ptXEnd, ptYEnd, ptZEnd;
    private double fXEnd = 1.0;
    private double fYEnd = 1.0;
    private double fZEnd = 1.0;
    private string strXText = "X";
    private string strYText = "Y";
    private string strZText = "Z";
    private LineInView lines = LineInView.DefaultView;
    private Color clrAxes = Color.DimGray;
    private Color clrPlanes = Color.LightGray;
    private Font fontAxes = new Font("Microsoft Sans Serif", 8);

    public XYZcoordinates(Point zero, Point xEnd, Point yEnd, Point zEnd)
    {
        ptZero = zero;
        ptXEnd = xEnd;
        ptYEnd = yEnd;
        ptZEnd = zEnd;
    }

    public double XEndValue
    {
        get { return (fXEnd); }
        set { fXEnd = value; }
    }
    public double YEndValue
    {
        get { return (fYEnd); }
        set { fYEnd = value; }
    }
    public double ZEndValue
    {
        get { return (fZEnd); }
        set { fZEnd = value; }
    }
    public string XText
    {
        get { return (strXText); }
        set { strXText = value; }
    }
    public string YText
    {
        get { return (strYText); }
        set { strYText = value; }
    }
    public string ZText
    {
        get { return (strZText); }
        set { strZText = value; }
    }
    public LineInView LinesInView
    {
        get { return (lines); }
        set { lines = value; }
    }
    public Point ZeroPoint
    {
        get { return (ptZero); }
    }
    // degrees below the horizontal of the X axis, which goes to the left
    public int XAxisAngle
    {
        get { return (Convert.ToInt32(Math.Atan2(ptXEnd.Y - ptZero.Y, ptZero.X - ptXEnd.X) * 180 / Math.PI)); }
    }
    // degrees below the horizontal of the Y axis, which goes to the right
    public int YAxisAngle
    {
        get { return (Convert.ToInt32(Math.Atan2(ptYEnd.Y - ptZero.Y, ptYEnd.X - ptZero.X) * 180 / Math.PI)); }
    }

    public Point OnScreen(double x, double y, double z)
    {
        double cx = x / fXEnd, cy = y / fYEnd, cz = z / fZEnd;
        return (new Point(Convert.ToInt32(ptZero.X + cx * (ptXEnd.X - ptZero.X) + cy * (ptYEnd.X - ptZero.X) + cz * (ptZEnd.X - ptZero.X)),
                          Convert.ToInt32(ptZero.Y + cx * (ptXEnd.Y - ptZero.Y) + cy * (ptYEnd.Y - ptZero.Y) + cz * (ptZEnd.Y - ptZero.Y))));
    }

    // the axes with their texts and the three coordinate planes
    public void Draw(Graphics grfx)
    {
        if (lines == LineInView.None)
        {
            return;
        }
        Point ptXY = OnScreen(fXEnd, fYEnd, 0);
        Point ptXZ = OnScreen(fXEnd, 0, fZEnd);
        Point ptYZ = OnScreen(0, fYEnd, fZEnd);
        using (Pen penPlanes = new Pen(clrPlanes))
        {
            grfx.DrawPolygon(penPlanes, new Point[] { ptZero, ptXEnd, ptXY, ptYEnd });
            grfx.DrawPolygon(penPlanes, new Point[] { ptZero, ptXEnd, ptXZ, ptZEnd });
            grfx.DrawPolygon(penPlanes, new Point[] { ptZero, ptYEnd, ptYZ, ptZEnd });
        }
        using (Pen penAxes = new Pen(clrAxes))
        {
            grfx.DrawLine(penAxes, ptZero, ptXEnd);
            grfx.DrawLine(penAxes, ptZero, ptYEnd);
            grfx.DrawLine(penAxes, ptZero, ptZEnd);
        }
        Auxi_Drawing.RotatedText(grfx, strXText, fontAxes, 0, clrAxes, ptXEnd, TextBasicPoint.NE);
        Auxi_Drawing.RotatedText(grfx, strYText, fontAxes, 0, clrAxes, ptYEnd, TextBasicPoint.NW);
        Auxi_Drawing.RotatedText(grfx, strZText, fontAxes, 0, clrAxes, ptZEnd, TextBasicPoint.SW);
    }

    // A box over [x, x+sizeX] x [y, y+sizeY] x [0, height]; its three visible sides (the top, the face at x+sizeX
    // and the side at y+sizeY) are filled and returned as screen polygons
    public void DrawColumn(Graphics grfx, double x, double y, double height, double sizeX, double sizeY,
                           Color clrTop, Color clrFace, Color clrSide, bool bEdges, Color clrEdges,
                           ref Point[] ptsTop, ref Point[] ptsFace, ref Point[] ptsSide)
    {
        double x1 = x + sizeX, y1 = y + sizeY;
        ptsTop = new Point[] { OnScreen(x, y, height), OnScreen(x1, y, height), OnScreen(x1, y1, height), OnScreen(x, y1, height) };
        ptsFace = new Point[] { OnScreen(x1, y, 0), OnScreen(x1, y1, 0), OnScreen(x1, y1, height), OnScreen(x1, y, height) };
        ptsSide = new Point[] { OnScreen(x, y1, 0), OnScreen(x1, y1, 0), OnScreen(x1, y1, height), OnScreen(x, y1, height) };
        Point[][] polygons = new Point[][] { ptsFace, ptsSide, ptsTop };
        Color[] clrs = new Color[] { clrFace, clrSide, clrTop };
        using (Pen pen = new Pen(clrEdges))
        {
            for (int i = 0; i < polygons.Length; i++)
            {
                using (SolidBrush brush = new SolidBrush(clrs[i]))
                {
                    grfx.FillPolygon(brush, polygons[i]);
                }
                if (bEdges)
                {
                    grfx.DrawPolygon(pen, polygons[i]);
                }
            }
        }
    }

    // the outline of the box that the axes span
    public override void DefineContour()
    {
        Point[] pts = new Point[] { ptZEnd, OnScreen(fXEnd, 0, fZEnd), ptXEnd, OnScreen(fXEnd, fYEnd, 0), ptYEnd, OnScreen(0, fYEnd, fZEnd) };
        contour = new Contour(new ContourApex[] { new ContourApex(0, pts, MovementFreedom.None, Cursors.SizeAll) }, false);
    }

    public override void Move(int cx, int cy)
    {
        Size shift = new Size(cx, cy);
        ptZero += shift;
        ptXEnd += shift;
        ptYEnd += shift;
        ptZEnd += shift;
    }

    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        return (false);
    }
}
}
