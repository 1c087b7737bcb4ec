using System;
using System.Drawing;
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
    }
    public double Angle
    {
        get { return (fAngle); }
    }
    public Color Color
    {
        get { return (clr); }
    }
    public bool Visible
    {
        get { return (bVisible); }
        set { bVisible = value; }
    }

    internal Point[] Frame
    {
        get { return (Auxi_Drawing.TextFrame(form, strText, font, fAngle, ptCenter)); }
    }

    public override void DefineContour()
    {
        contour = new Contour(new ContourApex[] { new ContourApex(0, Frame, MovementFreedom.None, Cursors.SizeAll) }, false);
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
        fAngle = Auxi_Common.NormalizedAngle(fAngle + Auxi_Geometry.TurnAngle(ptCenter, ptM, cx, cy));
        return (true);
    }

    public override void AngleLabel(bool bShow)
    {
        bShowAngle = bShow;
    }

    public void Draw(Graphics grfx)
    {
        if (bVisible)
        {
            Auxi_Drawing.TextWithAngle(grfx, strText, font, fAngle, clr, ptCenter, bShowAngle);
        }
    }

    // a registry multi-string cannot hold an empty string, so each text is stored after a mark
    internal string[] ToStrings()
    {
        return (new string[] { "'" + strText, ptCenter.X.ToString(), ptCenter.Y.ToString(), Auxi_Convert.DblToStr(fAngle),
                               clr.ToArgb().ToString(), font.Name, Auxi_Convert.DblToStr(font.SizeInPoints), ((int) font.Style).ToString(),
                               bVisible.ToString() });
    }

    internal static CommentToRing FromStrings(Form form, string[] strs)
    {
        CommentToRing cmnt = new CommentToRing(form, new Point(Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2])), strs[0].Substring(1),
                                               Auxi_Convert.FontFromStrs(strs, 5), Auxi_Convert.StrToDbl(strs[3]), Color.FromArgb(Convert.ToInt32(strs[4])));
        cmnt.Visible = Convert.ToBoolean(strs[8]);
        return (cmnt);
    }
}
}
