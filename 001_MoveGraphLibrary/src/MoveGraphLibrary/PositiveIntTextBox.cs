using System;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// A TextBox that takes digits only, so its Text is empty or a non-negative integer
public class PositiveIntTextBox : TextBox
{
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
        {
            e.Handled = true;
        }
        base.OnKeyPress(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
        string str = "";
        foreach (char ch in Text)
        {
            if (char.IsDigit(ch)) str += ch;
        }
        if (str != Text)
        {
            Text = str;      // raises TextChanged again with the cleaned text
            return;
        }
        base.OnTextChanged(e);
    }
}
}
