using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A control with a comment beside it. The comment is moved by the left button and turned by the right one,
// apart from its control; it keeps its place relative to the control when the control is moved or resized.
// Its centre stands at (Left + fCoefX * Width + fShiftX, Top + fCoefY * Height + fShiftY) of the control.
public class CommentedControl : GraphicalObject
{
    private Form form;
    private Control control;
    private string strText;
    private double fCoefX, fShiftX, fCoefY, fShiftY;
    private double fAngle = 0;
    private bool bShowAngle = false;

    // x, y: in [0, 1] a coefficient along the control's width or height; below 0 the pixels to the left of
    // (above) the control's left (top) side; above 1 the pixels to the right of (below) its right (bottom) side
    public CommentedControl(Form frm, Control ctrl, double x, double y, string text)
    {
        form = frm;
        control = ctrl;
        strText = text;
        SplitPosition(x, out fCoefX, out fShiftX);
        SplitPosition(y, out fCoefY, out fShiftY);
    }
    // a copy of cc's comment on ctrl
    internal CommentedControl(Form frm, Control ctrl, CommentedControl cc)
    {
        form = frm;
        control = ctrl;
        strText = cc.strText;
        fCoefX = cc.fCoefX;
        fShiftX = cc.fShiftX;
        fCoefY = cc.fCoefY;
        fShiftY = cc.fShiftY;
        fAngle = cc.fAngle;
    }

    public static CommentedControl FromData(Form frm, Control ctrl, CommentedControl_Data data)
    {
        ctrl.Bounds = data.ControlBounds;
        return (new CommentedControl(frm, ctrl, data.Comment));
    }

    // the strings of the registry value: the text, the control's bounds, the coefficients and shifts, the angle
    internal string[] ToStrings(Rectangle rcControl)
    {
        return (new string[] { strText, rcControl.X.ToString(), rcControl.Y.ToString(), rcControl.Width.ToString(), rcControl.Height.ToString(),
                               Auxi_Convert.DblToStr(fCoefX), Auxi_Convert.DblToStr(fShiftX), Auxi_Convert.DblToStr(fCoefY),
                               Auxi_Convert.DblToStr(fShiftY), Auxi_Convert.DblToStr(fAngle) });
    }
    // a comment on no form and no control
    internal static CommentedControl FromStrings(string[] str, out Rectangle rcControl)
    {
        rcControl = new Rectangle(Convert.ToInt32(str[1]), Convert.ToInt32(str[2]), Convert.ToInt32(str[3]), Convert.ToInt32(str[4]));
        CommentedControl cc = new CommentedControl(null, null, 0, 0, str[0]);
        cc.fCoefX = Auxi_Convert.StrToDbl(str[5]);
        cc.fShiftX = Auxi_Convert.StrToDbl(str[6]);
        cc.fCoefY = Auxi_Convert.StrToDbl(str[7]);
        cc.fShiftY = Auxi_Convert.StrToDbl(str[8]);
        cc.fAngle = Auxi_Convert.StrToDbl(str[9]);
        return (cc);
    }

    private static void SplitPosition(double val, out double coef, out double shift)
    {
        if (val < 0)
        {
            coef = 0;
            shift = val;
        }
        else if (val > 1)
        {
            coef = 1;
            shift = val;
        }
        else
        {
            coef = val;
            shift = 0;
        }
    }

    internal Control Control
    {
        get { return (control); }
    }
    internal Point CommentCenter
    {
        get
        {
            Rectangle rc = control.Bounds;
            return (new Point(Convert.ToInt32(rc.Left + fCoefX * rc.Width + fShiftX),
                              Convert.ToInt32(rc.Top + fCoefY * rc.Height + fShiftY)));
        }
    }

    private Point[] CommentCorners()
    {
        return (Auxi_Drawing.TextFrame(form, strText, form.Font, fAngle, CommentCenter));
    }

    // the control and its comment
    public Rectangle Bounds
    {
        get
        {
            Rectangle rc = control.Bounds;
            foreach (Point pt in CommentCorners())
            {
                rc = Rectangle.Union(rc, new Rectangle(pt, new Size(1, 1)));
            }
            return (rc);
        }
    }

    public override void DefineContour()
    {
        contour = new Contour(new ContourApex[] { new ContourApex(0, CommentCorners(), MovementFreedom.None, Cursors.SizeAll) }, false);
    }

    public override void Move(int cx, int cy)
    {
        fShiftX += cx;
        fShiftY += cy;
    }

    // the right button turns the comment by the angle that the mouse turned around its centre since the last move
    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        if (mb != MouseButtons.Right)
        {
            return (false);
        }
        Point ptC = CommentCenter;
        Point ptWas = new Point(ptM.X - cx, ptM.Y - cy);
        if (ptM == ptC || ptWas == ptC)
        {
            return (false);
        }
        fAngle = (fAngle + Auxi_Geometry.TurnAngle(ptC, ptM, cx, cy)) % 360;
        if (fAngle < 0) fAngle += 360;
        return (true);
    }

    public override void AngleLabel(bool bShow)
    {
        bShowAngle = bShow;
    }

    public void IntoMover(Mover mover, int pos)
    {
        mover.Insert(pos, this);
        mover.Insert(pos + 1, control);
    }

    public void Draw(Graphics grfx)
    {
        Auxi_Drawing.TextWithAngle(grfx, strText, form.Font, fAngle, form.ForeColor, CommentCenter, bShowAngle);
    }
}
}
