/*
 * Draws a titled border around a group of commented controls and moves them together. The frame
 * keeps no rectangle of its own: Frame is the union of the elements' bounds widened by the spaces,
 * computed again on every call, so it follows any control that is moved or resized on its own.
 * Dragging the frame shifts each control, and each comment follows because its centre is derived
 * from its control's bounds. The contour has only a body, so the frame can be moved but never
 * resized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A titled frame around a group of elements. It has no place of its own: it is formed anew around
// the elements each time it is drawn or its contour is asked. Moving the frame moves all its elements.
public class DependentFrame : GraphicalObject
{
    private Form form;
    private List<ElementInsideDependentFrame> elems;
    private Spaces spaces;
    private string strTitle;
    private StringAlignment alignTitle;
    private int nTitleGap;      // the break of the top line on each side of the title

    public DependentFrame(Form frm, List<ElementInsideDependentFrame> elements, Spaces spcs, string title,
                          StringAlignment titleAlignment, int titleGap)
    {
        form = frm;
        elems = elements;
        spaces = spcs;
        strTitle = title;
        alignTitle = titleAlignment;
        nTitleGap = titleGap;
    }

    // ctrls in the order of the elements in the data
    public static DependentFrame FromData(Form frm, Control[] ctrls, DependentFrame_Data data)
    {
        List<ElementInsideDependentFrame> list = new List<ElementInsideDependentFrame>();
        // Pairs ctrls[i] with data.Elements[i] up to the shorter of the two lists; each control
        // first takes the bounds saved in the data.
        for (int i = 0; i < ctrls.Length && i < data.Elements.Length; i++)
        {
            list.Add(new ElementInsideDependentFrame(CommentedControl.FromData(frm, ctrls[i], data.Elements[i])));
        }
        return (new DependentFrame(frm, list, new Spaces(data.TextHeight), data.Title, data.TitleAlignment, data.TitleGap));
    }

    public StringAlignment TitleAlignment
    {
        get { return (alignTitle); }
        set { alignTitle = value; }
    }
    internal List<ElementInsideDependentFrame> Elements
    {
        get { return (elems); }
    }
    internal Spaces Spaces
    {
        get { return (spaces); }
    }
    internal string Title
    {
        get { return (strTitle); }
    }
    internal int TitleGap
    {
        get { return (nTitleGap); }
    }

    public Rectangle Frame
    {
        get
        {
            if (elems.Count == 0)
            {
                return (Rectangle.Empty);
            }
            Rectangle rc = elems[0].Bounds;
            for (int i = 1; i < elems.Count; i++)
            {
                rc = Rectangle.Union(rc, elems[i].Bounds);
            }
            return (Rectangle.FromLTRB(rc.Left - spaces.Left_inFrame, rc.Top - spaces.Top_inFrame,
                                       rc.Right + spaces.Right_inFrame, rc.Bottom + spaces.Btm_inFrame));
        }
    }

    public override void DefineContour()
    {
        // ContourResize.None gives a body apex only, so a hit anywhere inside the frame moves it.
        contour = new Contour(Frame, ContourResize.None, 0);
    }

    public override void Move(int cx, int cy)
    {
        foreach (ElementInsideDependentFrame elem in elems)
        {
            Control ctrl = elem.CommentedControl.Control;
            ctrl.Location = new Point(ctrl.Left + cx, ctrl.Top + cy);
        }
    }

    public override bool MoveContourPoint(int i, int cx, int cy, Point ptM, MouseButtons mb)
    {
        // There are no resize apexes, so there is no point to move.
        return (false);
    }

    // the elements first, then the frame
    public void IntoMover(Mover mover, int pos)
    {
        for (int i = 0; i < elems.Count; i++)
        {
            // Each CommentedControl takes two places, its comment and then its control, so element
            // i starts at pos + 2i and the frame lands after all of them.
            elems[i].CommentedControl.IntoMover(mover, pos + 2 * i);
        }
        mover.Insert(pos + 2 * elems.Count, this);
    }

    public void Draw(Graphics grfx)
    {
        Rectangle rc = Frame;
        SizeF size = grfx.MeasureString(strTitle, form.Font);
        int wTitle = Convert.ToInt32(Math.Ceiling(size.Width));
        int xTitle;
        switch (alignTitle)
        {
            case StringAlignment.Center:
                xTitle = (rc.Left + rc.Right - wTitle) / 2;
                break;
            // Far and the default keep HorMin plus the gap from the frame's side. With Left 10,
            // HorMin 6, gap 4 and a 50-pixel title, xTitle is 20.
            case StringAlignment.Far:
                xTitle = rc.Right - spaces.HorMin - nTitleGap - wTitle;
                break;
            default:
                xTitle = rc.Left + spaces.HorMin + nTitleGap;
                break;
        }
        using (Pen pen = new Pen(Auxi_Colours.FrameColor))
        {
            // The top line breaks nTitleGap pixels before and after the title; in that example it
            // runs from 10 to 16, then from 74 to the right side. Max and Min keep both pieces
            // within the corners.
            grfx.DrawLine(pen, rc.Left, rc.Top, Math.Max(rc.Left, xTitle - nTitleGap), rc.Top);
            grfx.DrawLine(pen, Math.Min(rc.Right, xTitle + wTitle + nTitleGap), rc.Top, rc.Right, rc.Top);
            grfx.DrawLine(pen, rc.Right, rc.Top, rc.Right, rc.Bottom);
            grfx.DrawLine(pen, rc.Right, rc.Bottom, rc.Left, rc.Bottom);
            grfx.DrawLine(pen, rc.Left, rc.Bottom, rc.Left, rc.Top);
        }
        using (SolidBrush brush = new SolidBrush(form.ForeColor))
        {
            // Drawing the text half its height above the top puts the title across the line.
            grfx.DrawString(strTitle, form.Font, brush, xTitle, rc.Top - size.Height / 2);
        }
        foreach (ElementInsideDependentFrame elem in elems)
        {
            elem.CommentedControl.Draw(grfx);
        }
    }
}
}
