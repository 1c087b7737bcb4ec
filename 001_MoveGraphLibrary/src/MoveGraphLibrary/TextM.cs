using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A movable text of several lines (separated by '\n') on a coloured background: a TwoColumnInfo of one column
public class TextM : TwoColumnInfo
{
    public TextM(Form frm, Point location, string text)
        : base(frm, location, new string[] { text, "" })
    {
    }

    // the form places the text anew for each view
    public new Point Location
    {
        get { return (base.Location); }
        set { Move(value.X - base.Location.X, value.Y - base.Location.Y); }
    }
}
}
