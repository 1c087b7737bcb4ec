/*
 * Places the text of one ring sector on the radius through the sector's middle, keeping its
 * distance as a coefficient of the ring's width, so Center follows the ring on each call. Move
 * slides it only along that radius, the right button turns it, and ShownText picks which of the
 * name, value and percent appear. The contour is a polygon around the shown text, taken when
 * DefineContour runs, so it keeps the old frame until that method is called again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// The comment of one sector of a RingArea. It stays on the radius through the middle of its sector:
// PositionCoefficient places it from the inner border (0) to the outer border (1) and beyond.
public class CommentToRingSector : GraphicalObject
{
    private Form form;
    private RingArea ring;
    private int iSector;
    private string strText;
    private double fAngle = 0;
    /// <summary>
    /// 1.3 puts the text outside the ring, 30% of the ring's width beyond the outer border.
    /// </summary>
    private double fCoef = 1.3;
    private Color clr = Color.Black;
    private Font font;
    private RoundPlotTextView view = RoundPlotTextView.tvText;
    private bool bVisible = true;
    private bool bShowAngle = false;

    internal CommentToRingSector(Form frm, RingArea owner, int i, string text, Font fnt)
    {
        form = frm;
        ring = owner;
        iSector = i;
        strText = text;
        font = fnt;
    }

    public string Text
    {
        get { return (strText); }
        set { strText = value; }
    }
    public double Angle
    {
        get { return (fAngle); }
        set { fAngle = value; }
    }
    // the angle of the text along the radius, turned so that it does not stand upside down
    public double AngleToCenter
    {
        get
        {
            return (RingArea.Readable(Auxi_Common.NormalizedAngle(ring.SectorMiddleAngle(iSector) * 180 / Math.PI)));
        }
    }
    public bool Visible
    {
        get { return (bVisible); }
        set { bVisible = value; }
    }
    public RoundPlotTextView TextView
    {
        get { return (view); }
        set { view = value; }
    }
    public Color Color
    {
        get { return (clr); }
        set { clr = value; }
    }
    public Font Font
    {
        get { return (font); }
        set { font = value; }
    }
    public double PositionCoefficient
    {
        get { return (fCoef); }
        set { fCoef = value; }
    }

    public Point Center
    {
        get
        {
            // The sector angle is in radians. y is subtracted because screen y grows downwards, so
            // positive angles go counterclockwise. With radii 40 and 100 and the default 1.3, r is
            // 40 + 1.3 * 60 = 118.
            double a = ring.SectorMiddleAngle(iSector);
            double r = ring.InnerRadius + fCoef * (ring.OuterRadius - ring.InnerRadius);
            return (new Point(ring.Center.X + Convert.ToInt32(r * Math.Cos(a)), ring.Center.Y - Convert.ToInt32(r * Math.Sin(a))));
        }
    }

    public string ShownText
    {
        get
        {
            string strValue = ring.Values[iSector].ToString();
            // The percent is the sector's share of ring.Total, written with one decimal.
            string strPercent = (100 * ring.Values[iSector] / ring.Total).ToString("F1") + "%";
            switch (view)
            {
                case RoundPlotTextView.tvValue: return (strValue);
                case RoundPlotTextView.tvPercent: return (strPercent);
                case RoundPlotTextView.tvTextValue: return (strText + " " + strValue);
                case RoundPlotTextView.tvTextPercent: return (strText + " " + strPercent);
                case RoundPlotTextView.tvValuePercent: return (strValue + " " + strPercent);
                case RoundPlotTextView.tvTextValuePercent: return (strText + " " + strValue + " " + strPercent);
                default: return (strText);
            }
        }
    }

    internal Point[] Frame
    {
        get { return (Auxi_Drawing.TextFrame(form, ShownText, font, fAngle, Center)); }
    }

    public override void DefineContour()
    {
        // The false flag keeps Contour from adding a body apex, so the text frame is the only
        // sensitive area.
        contour = new Contour(new ContourApex[] { new ContourApex(0, Frame, MovementFreedom.None, Cursors.SizeAll) }, false);
    }

    // only the move along the radius counts, and not past the centre
    public override void Move(int cx, int cy)
    {
        double a = ring.SectorMiddleAngle(iSector);
        // dr is the mouse move projected onto the outward radius in screen coordinates. For a
        // sector at 0 radians, with cx 12 and a ring width of 60, the coefficient grows by 0.2.
        double dr = cx * Math.Cos(a) - cy * Math.Sin(a);
        double w = ring.OuterRadius - ring.InnerRadius;
        // The lower bound -InnerRadius / width makes r zero at the smallest, so the text stops at
        // the centre.
        fCoef = Math.Max(fCoef + dr / w, -ring.InnerRadius / w);
    }

    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        // Any other button returns false and leaves the angle as it is.
        if (mb != MouseButtons.Right)
        {
            return (false);
        }
        // Adds the angle by which the mouse turned around the text's centre since the last event,
        // keeping the result in (-180, 180].
        fAngle = Auxi_Common.NormalizedAngle(fAngle + Auxi_Geometry.TurnAngle(Center, ptM, cx, cy));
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
            Auxi_Drawing.TextWithAngle(grfx, ShownText, font, fAngle, clr, Center, bShowAngle);
        }
    }

    internal string[] ToStrings()
    {
        return (new string[] { "'" + strText, Auxi_Convert.DblToStr(fAngle), Auxi_Convert.DblToStr(fCoef), clr.ToArgb().ToString(),
                               font.Name, Auxi_Convert.DblToStr(font.SizeInPoints), ((int) font.Style).ToString(),
                               ((int) view).ToString(), bVisible.ToString() });
    }

    /// <summary>
    /// Reads, from iStart on, the nine strings in the order ToStrings writes them and overwrites
    /// this comment in place. Substring(1) drops the text mark.
    /// </summary>
    internal void FromStrings(string[] strs, int iStart)
    {
        strText = strs[iStart].Substring(1);
        fAngle = Auxi_Convert.StrToDbl(strs[iStart + 1]);
        fCoef = Auxi_Convert.StrToDbl(strs[iStart + 2]);
        clr = Color.FromArgb(Convert.ToInt32(strs[iStart + 3]));
        font = Auxi_Convert.FontFromStrs(strs, iStart + 4);
        view = (RoundPlotTextView) Convert.ToInt32(strs[iStart + 7]);
        bVisible = Convert.ToBoolean(strs[iStart + 8]);
    }
}
}
