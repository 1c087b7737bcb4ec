/*
 * Builds the main window in code and adds one button per demo through AddButton, and each click
 * opens a new modeless form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Test_MoveGraphLibrary
{
// The program's main window: one button for each demo form
public class Form_Main : Form
{
    public static string strRegKey = "Software\\MoveGraphLibrary\\Test_MoveGraphLibrary\\";

    private int nButtons = 0;

    public Form_Main()
    {
        Text = "Test_MoveGraphLibrary";
        ClientSize = new Size(260, 40);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        AddButton("Profiles", delegate { new Form_Profiles().Show(); });
        AddButton("Personal info (DependentFrame)", delegate { new Form_PersonalInfo_DependentFrame().Show(); });
        AddButton("Sets of rings", delegate { new Form_RingSets().Show(); });
    }

    private void AddButton(string text, EventHandler onClick)
    {
        Button btn = new Button();
        btn.Text = text;
        // Button n stands at y = 12 + 34n, so the third button (n = 2) sits at 80 and ends at 108.
        btn.Location = new Point(12, 12 + nButtons * 34);
        btn.Size = new Size(236, 28);
        btn.Click += onClick;
        Controls.Add(btn);
        nButtons++;
        // The window grows with each button, and after three buttons the height is 18 + 3*34 =
        // 120, leaving a 12-pixel margin below the last one.
        ClientSize = new Size(260, 18 + nButtons * 34);
    }
}
}
