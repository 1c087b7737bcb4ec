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
}
}
