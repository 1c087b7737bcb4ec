using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A general comment of a RingSet: it moves with the set, and can be moved and rotated by itself
public class CommentToRing : GraphicalObject
{
    private Form form;
    private Point ptCenter;
    private string strText;
    private Font font;
    private double fAngle;
    private Color clr;
    private bool bVisible = true;
    private bool bShowAngle = false;

    public CommentToRing(Form frm, Point center, string text, Font fnt, double angle, Color color)
    {
        form = frm;
        ptCenter = center;
        strText = text;
        font = fnt;
        fAngle = angle;
        clr = color;
    }

    public Point Center
    {
        get { return (ptCenter); }
        set { ptCenter = value; }
    }
    public string Text
    {
        get { return (strText); }
        set { strText = value; }
    }
    public Font Font
    {
        get { return (font); }
        set { font = value; }
    }
    public double Angle
    {
        get { return (fAngle); }
        set { fAngle = value; }
    }
    public Color Color
    {
        get { return (clr); }
        set { clr = value; }
    }
    public bool Visible
    {
        get { return (bVisible); }
        set { bVisible = value; }
    }

    public override void DefineContour()
    {
        contour = new Contour(new ContourApex[] { new ContourApex(0, Frame(form, strText, font, fAngle, ptCenter),
                                                                  MovementFreedom.None, Cursors.SizeAll) }, false);
    }

    public override void Move(int cx, int cy)
    {
        ptCenter.X += cx;
        ptCenter.Y += cy;
    }

    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        if (mb != MouseButtons.Right)
        {
            return (false);
        }
        fAngle = TurnedAngle(fAngle, ptCenter, ptM, cx, cy);
        return (true);
    }

    // the form is not repainted on the release, so the label asks for it
    public override void AngleLabel(bool bShow)
    {
        bShowAngle = bShow;
        form.Invalidate();
    }

    public void Draw(Graphics grfx)
    {
        if (bVisible)
        {
            DrawText(grfx, strText, font, fAngle, clr, ptCenter, bShowAngle);
        }
    }

    // a registry multi-string cannot hold an empty string, so each text is stored after a mark
    internal string[] ToStrings()
    {
        return (new string[] { "'" + strText, ptCenter.X.ToString(), ptCenter.Y.ToString(), DblToStr(fAngle),
                               clr.ToArgb().ToString(), font.Name, DblToStr(font.SizeInPoints), ((int) font.Style).ToString(),
                               bVisible.ToString() });
    }

    internal static CommentToRing FromStrings(Form form, string[] strs)
    {
        CommentToRing cmnt = new CommentToRing(form, new Point(Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2])), strs[0].Substring(1),
                                               FontFromStrs(strs, 5), StrToDbl(strs[3]), Color.FromArgb(Convert.ToInt32(strs[4])));
        cmnt.Visible = Convert.ToBoolean(strs[8]);
        return (cmnt);
    }

    // the four corners of the text turned by angle degrees around its centre
    internal static Point[] Frame(Form form, string str, Font font, double angle, Point ptCenter)
    {
        SizeF size;
        Auxi_Drawing.MeasureString(form, str, font, out size);
        Point[] pts = Auxi_Drawing.TextGeometry(size, Convert.ToInt32(angle), ptCenter, TextBasicPoint.M);
        return (new Point[] { pts[0], pts[2], pts[8], pts[6] });
    }

    // the angle increased by the turn of the mouse around ptCenter from ptM - (cx, cy) to ptM
    internal static double TurnedAngle(double angle, Point ptCenter, Point ptM, int cx, int cy)
    {
        double a0 = Math.Atan2(ptCenter.Y - (ptM.Y - cy), (ptM.X - cx) - ptCenter.X);
        double a1 = Math.Atan2(ptCenter.Y - ptM.Y, ptM.X - ptCenter.X);
        return (NormalizedAngle(angle + (a1 - a0) * 180 / Math.PI));
    }

    // into (-180, 180]
    internal static double NormalizedAngle(double angle)
    {
        angle %= 360;
        if (angle > 180) angle -= 360;
        else if (angle <= -180) angle += 360;
        return (angle);
    }

    internal static void DrawText(Graphics grfx, string str, Font font, double angle, Color clr, Point ptCenter, bool bShowAngle)
    {
        Rectangle rc = Auxi_Drawing.RotatedText(grfx, str, font, Convert.ToInt32(angle), clr, ptCenter, TextBasicPoint.M);
        if (bShowAngle)
        {
            grfx.DrawString(Convert.ToInt32(angle) + "°", SystemFonts.DefaultFont, Brushes.Red, rc.Right + 2, rc.Bottom + 2);
        }
    }

    internal static string DblToStr(double d)
    {
        return (d.ToString("R", CultureInfo.InvariantCulture));
    }

    internal static double StrToDbl(string str)
    {
        return (double.Parse(str, CultureInfo.InvariantCulture));
    }

    internal static Font FontFromStrs(string[] strs, int iStart)
    {
        return (new Font(strs[iStart], (float) StrToDbl(strs[iStart + 1]), (FontStyle) Convert.ToInt32(strs[iStart + 2])));
    }
}
}
