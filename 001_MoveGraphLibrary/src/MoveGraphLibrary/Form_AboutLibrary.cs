/*
 * Builds in code a fixed-size About dialog that shows the library's logo text and the assembly
 * version, with an OK button to close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
public class Form_AboutLibrary : Form
{
    public Form_AboutLibrary()
    {
        Label label = new Label();
        // The version is taken from the assembly that holds this form, so it is the library's
        // version and not the application's.
        label.Text = Auxi_Common.LogoText + "\n\nVersion " + typeof(Form_AboutLibrary).Assembly.GetName().Version;
        label.Location = new Point(12, 12);
        label.Size = new Size(296, 70);
        Button btnOK = new Button();
        btnOK.Text = "OK";
        // A click on the button closes a modal dialog with OK, and AcceptButton also maps Enter to
        // it.
        btnOK.DialogResult = DialogResult.OK;
        btnOK.Location = new Point(122, 88);
        Controls.Add(label);
        Controls.Add(btnOK);
        AcceptButton = btnOK;
        Text = "About MoveGraphLibrary";
        ClientSize = new Size(320, 124);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
    }
}
}
