/*
 * Wraps one CommentedControl for a DependentFrame; Bounds reads the control's bounds on every
 * call, so it follows the control as it moves.
 */
using System;
using System.Drawing;

namespace MoveGraphLibrary
{
// One element that a DependentFrame is drawn around
public class ElementInsideDependentFrame
{
    private CommentedControl cc;

    public ElementInsideDependentFrame(CommentedControl commented)
    {
        cc = commented;
    }

    public CommentedControl CommentedControl
    {
        get { return (cc); }
    }

    public Rectangle Bounds
    {
        get { return (cc.Bounds); }
    }
}
}
