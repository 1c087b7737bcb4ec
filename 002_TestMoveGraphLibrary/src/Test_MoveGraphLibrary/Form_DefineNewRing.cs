/*
 * Builds a fixed dialog entirely in code for describing one ring. The Sectors counter drives
 * SetSectors, which adds or removes rows in a scrolling panel; each row has a value box, a colour
 * button and a text box, kept in three parallel lists indexed by sector. Colour buttons open a
 * ColorDialog. The Ring property reads every row into a new one-ring RingSet. OK and Cancel close
 * the dialog through their DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;

namespace Test_MoveGraphLibrary
{
// Defines one ring: the number of sectors, and the value, colour and text of each sector
public class Form_DefineNewRing : Form
{
    /// <summary>
    /// Colours are given out by row index in a cycle, so the ninth row (i = 8) gets Gold again.
    /// </summary>
    private static Color[] clrsDefault = new Color[] { Color.Gold, Color.LightSkyBlue, Color.LightGreen, Color.Salmon, Color.Plum,
                                                       Color.Khaki, Color.Aquamarine, Color.SandyBrown };
    private NumericUpDown numericSectors;
    private Panel panelSectors;
    /// <summary>
    /// numericValues, btnColors and textTexts always have the same length; index i in each belongs
    /// to sector i.
    /// </summary>
    private List<NumericUpDown> numericValues = new List<NumericUpDown>();
    private List<Button> btnColors = new List<Button>();
    private List<TextBox> textTexts = new List<TextBox>();

    public Form_DefineNewRing(int nMinSectors, int nMaxSectors)
    {
        Text = "New ring";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(330, 390);

        Label labelSectors = new Label();
        labelSectors.Text = "Sectors";
        labelSectors.Location = new Point(12, 14);
        labelSectors.AutoSize = true;
        numericSectors = new NumericUpDown();
        numericSectors.Minimum = nMinSectors;
        numericSectors.Maximum = nMaxSectors;
        // Starts at 5 clamped to the allowed range: with a range of 2 to 4 it starts at 4, and
        // with a minimum of 7 it starts at 7.
        numericSectors.Value = Math.Min(Math.Max(5, nMinSectors), nMaxSectors);
        numericSectors.Bounds = new Rectangle(80, 12, 60, 22);
        numericSectors.ValueChanged += new EventHandler(ValueChanged_numericSectors);

        Label labelValue = new Label();
        labelValue.Text = "Value";
        labelValue.Location = new Point(16, 46);
        labelValue.AutoSize = true;
        Label labelColour = new Label();
        labelColour.Text = "Colour";
        labelColour.Location = new Point(124, 46);
        labelColour.AutoSize = true;
        Label labelText = new Label();
        labelText.Text = "Text";
        labelText.Location = new Point(182, 46);
        labelText.AutoSize = true;
        panelSectors = new Panel();
        panelSectors.Bounds = new Rectangle(12, 66, 306, 272);
        // The panel scrolls so that rows below its 272-pixel height can still be reached.
        panelSectors.AutoScroll = true;
        panelSectors.BorderStyle = BorderStyle.FixedSingle;

        Button btnOK = new Button();
        btnOK.Text = "OK";
        // With a DialogResult set, pressing the button closes the form when it was shown with
        // ShowDialog.
        btnOK.DialogResult = DialogResult.OK;
        btnOK.Bounds = new Rectangle(142, 350, 80, 28);
        Button btnCancel = new Button();
        btnCancel.Text = "Cancel";
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Bounds = new Rectangle(238, 350, 80, 28);
        AcceptButton = btnOK;
        CancelButton = btnCancel;

        Controls.AddRange(new Control[] { labelSectors, numericSectors, labelValue, labelColour, labelText, panelSectors, btnOK, btnCancel });
        // Fills the panel with the starting number of rows before the form is first shown.
        SetSectors((int) numericSectors.Value);
    }

    // the ring as a RingSet of one ring; Rings[0] holds the values, colours and texts
    public RingSet Ring
    {
        get
        {
            // A new RingSet is built on every read, with centre (0,0) and radii 40 and 120; only
            // the values, colours and texts come from the rows.
            double[] vals = new double[numericValues.Count];
            List<Color> clrs = new List<Color>();
            string[] strs = new string[vals.Length];
            for (int i = 0; i < vals.Length; i++)
            {
                vals[i] = Convert.ToDouble(numericValues[i].Value);
                clrs.Add(btnColors[i].BackColor);
                strs[i] = textTexts[i].Text;
            }
            RingSet rs = new RingSet(this, new Point(0, 0), 40, 120, vals);
            rs.Rings[0].Colors = clrs;
            rs.Rings[0].SectorTexts = strs;
            return (rs);
        }
    }

    private void ValueChanged_numericSectors(object sender, EventArgs e)
    {
        SetSectors((int) numericSectors.Value);
    }

    private void SetSectors(int nSectors)
    {
        while (numericValues.Count < nSectors)
        {
            int i = numericValues.Count;
            // In a scrolled panel, locations are relative to the visible area, so
            // AutoScrollPosition.Y (zero or negative) is added; row 3 goes at 88, or at 38 when
            // the panel is scrolled 50 pixels down.
            int y = 4 + i * 28 + panelSectors.AutoScrollPosition.Y;
            NumericUpDown numeric = new NumericUpDown();
            numeric.DecimalPlaces = 1;
            // The minimum of 0.1 keeps every sector's value above zero.
            numeric.Minimum = 0.1M;
            numeric.Maximum = 1000000;
            numeric.Value = 1;
            numeric.Bounds = new Rectangle(4, y, 100, 22);
            Button btn = new Button();
            btn.BackColor = clrsDefault[i % clrsDefault.Length];
            btn.Bounds = new Rectangle(112, y, 50, 22);
            btn.Click += new EventHandler(Click_btnColor);
            TextBox text = new TextBox();
            // Default texts cycle through the letters A to Z, so row 26 gets "A" again.
            text.Text = ((char) ('A' + i % 26)).ToString();
            text.Bounds = new Rectangle(170, y, 110, 22);
            numericValues.Add(numeric);
            btnColors.Add(btn);
            textTexts.Add(text);
            panelSectors.Controls.AddRange(new Control[] { numeric, btn, text });
        }
        // Rows are removed from the end; disposing a control also removes it from the panel.
        while (numericValues.Count > nSectors)
        {
            int i = numericValues.Count - 1;
            numericValues[i].Dispose();
            btnColors[i].Dispose();
            textTexts[i].Dispose();
            numericValues.RemoveAt(i);
            btnColors.RemoveAt(i);
            textTexts.RemoveAt(i);
        }
    }

    private void Click_btnColor(object sender, EventArgs e)
    {
        Button btn = (Button) sender;
        ColorDialog dlg = new ColorDialog();
        dlg.Color = btn.BackColor;
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            btn.BackColor = dlg.Color;
        }
        // The chosen colour is kept only when the dialog returns OK.
        dlg.Dispose();
    }
}
}
