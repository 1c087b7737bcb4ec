/*
 * Ties a TextMR text to its form so that its rotated frame can be measured, adds a visibility
 * switch that gates drawing, and saves itself as nine strings that FromStrings reads back in the
 * same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A general comment of a RingSet: it moves with the set, and can be moved and rotated by itself
public class CommentToRing : TextMR
{
    private Form form;
    private bool bVisible = true;

    public CommentToRing(Form frm, Point center, string text, Font fnt, double angle, Color color)
        : base(center, text, fnt, angle, color)
    {
        form = frm;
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
    public Color Color
    {
        get { return (clrText); }
    }
    public bool Visible
    {
        get { return (bVisible); }
        set { bVisible = value; }
    }

    internal override Point[] Frame
    {
        // The frame is measured anew on each call from the current text, font, angle and centre,
        // so a changed Text takes effect at once.
        get { return (Auxi_Drawing.TextFrame(form, strText, font, fAngle, ptCenter)); }
    }

    public override void Draw(Graphics grfx)
    {
        if (bVisible)
        {
            base.Draw(grfx);
        }
    }

    // a registry multi-string cannot hold an empty string, so each text is stored after a mark
    internal string[] ToStrings()
    {
        // Positions: 0 the marked text, 1 and 2 the centre, 3 the angle, 4 the colour as ARGB, 5
        // to 7 the font, 8 the visibility.
        return (new string[] { "'" + strText, ptCenter.X.ToString(), ptCenter.Y.ToString(), Auxi_Convert.DblToStr(fAngle),
                               clrText.ToArgb().ToString(), font.Name, Auxi_Convert.DblToStr(font.SizeInPoints), ((int) font.Style).ToString(),
                               bVisible.ToString() });
    }

    internal static CommentToRing FromStrings(Form form, string[] strs)
    {
        // Substring(1) drops the mark that ToStrings put in front of the text. Visibility is set
        // after construction because the constructor does not take it.
        CommentToRing cmnt = new CommentToRing(form, new Point(Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2])), strs[0].Substring(1),
                                               Auxi_Convert.FontFromStrs(strs, 5), Auxi_Convert.StrToDbl(strs[3]), Color.FromArgb(Convert.ToInt32(strs[4])));
        cmnt.Visible = Convert.ToBoolean(strs[8]);
        return (cmnt);
    }
}
}
