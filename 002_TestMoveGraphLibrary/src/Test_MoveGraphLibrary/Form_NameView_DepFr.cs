/*
 * Builds a small naming dialog in code around the caller's list of views, which it keeps by
 * reference and may change. Each edit of the text box updates a warning when the trimmed name
 * matches an existing view. OK removes the matching view from that shared list and sets NewName,
 * which the caller reads after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MoveGraphLibrary;

namespace Test_MoveGraphLibrary
{
// Asks for the name of a new view. The caller puts the new view first in the list and finds views by name,
// so a view that already has the typed name is taken out of the list: the new one replaces it.
public class Form_NameView_DepFr : Form
{
    private List<ViewOnDependentFrames> views;
    private string strNewName = null;
    private TextBox textName;
    private Label labelReplace;

    public Form_NameView_DepFr(List<ViewOnDependentFrames> viewsExisting)
    {
        views = viewsExisting;

        Text = "Name this view";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(300, 112);

        Label label = new Label();
        label.Text = "Name of the view:";
        label.Bounds = new Rectangle(12, 12, 276, 18);
        textName = new TextBox();
        textName.Bounds = new Rectangle(12, 32, 276, 22);
        textName.TextChanged += new EventHandler(OnTextChanged_Name);
        labelReplace = new Label();
        labelReplace.ForeColor = Color.DarkRed;
        labelReplace.Bounds = new Rectangle(12, 58, 276, 18);

        Button btnOK = new Button();
        btnOK.Text = "OK";
        btnOK.Bounds = new Rectangle(132, 80, 75, 24);
        btnOK.Click += new EventHandler(Click_btnOK);
        Button btnCancel = new Button();
        btnCancel.Text = "Cancel";
        btnCancel.Bounds = new Rectangle(213, 80, 75, 24);
        btnCancel.DialogResult = DialogResult.Cancel;

        Controls.AddRange(new Control[] { label, textName, labelReplace, btnOK, btnCancel });
        AcceptButton = btnOK;
        CancelButton = btnCancel;
    }

    // null when no name was given
    public string NewName
    {
        get { return (strNewName); }
    }

    private int IndexOfView(string name)
    {
        // FindIndex returns -1 when no view matches; the comparison is exact and case-sensitive,
        // and only the first match counts.
        return (views.FindIndex(delegate (ViewOnDependentFrames view) { return (view.ViewName == name); }));
    }

    private void OnTextChanged_Name(object sender, EventArgs e)
    {
        // The name is trimmed, so "  Home " matches a view named "Home".
        labelReplace.Text = IndexOfView(textName.Text.Trim()) >= 0 ? "This name is taken: the view will be replaced" : "";
    }

    private void Click_btnOK(object sender, EventArgs e)
    {
        string name = textName.Text.Trim();
        // An empty or blank name still closes with OK but leaves NewName null, so the caller has
        // to test NewName rather than rely on DialogResult.
        if (name.Length > 0)
        {
            int iView = IndexOfView(name);
            if (iView >= 0)
            {
                // Only the first view with this name is removed.
                views.RemoveAt(iView);
            }
            strNewName = name;
        }
        // Setting DialogResult on a modal dialog closes it.
        DialogResult = DialogResult.OK;
    }
}
}
