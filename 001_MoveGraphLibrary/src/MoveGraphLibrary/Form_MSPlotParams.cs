/*
 * Shows an MSPlot's scales in a tool window as check boxes, horizontal scales first and then
 * vertical, each box showing and setting the Visible of one scale. InitParams must be called after
 * construction: it builds the boxes, sizes the form, registers itself as the plot's ParamsForm and
 * copies the current state; closing clears that link. A user's click changes the scale, calls the
 * renew delegate when there is one, then raises Changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// The tuning form of an MSPlot: which of its scales are shown
public class Form_MSPlotParams : Form
{
    private MSPlot plot;
    private Delegate_NoParams renewMover;
    /// <summary>
    /// checks and scales are parallel lists: box i controls scale i.
    /// </summary>
    private List<CheckBox> checks = new List<CheckBox>();
    private List<NumScale> scales = new List<NumScale>();
    private bool bRefreshing = false;

    public event EventHandler Changed;

    public Form_MSPlotParams(Delegate_NoParams renew)
    {
        renewMover = renew;
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        StartPosition = FormStartPosition.CenterParent;
        FormClosing += new FormClosingEventHandler(OnFormClosing);
    }

    public void InitParams(MSPlot plotIn, string strTitle)
    {
        plot = plotIn;
        Text = strTitle;
        AddChecks(plot.HorScales, "Horizontal scale ");
        AddChecks(plot.VerScales, "Vertical scale ");
        // Each box takes 26 pixels of height; with two scales the client height is 12 + 2 * 26 =
        // 64.
        ClientSize = new Size(200, 12 + checks.Count * 26);
        plot.ParamsForm = this;
        RefreshView();
    }

    private void AddChecks(List<NumScale> list, string strName)
    {
        for (int i = 0; i < list.Count; i++)
        {
            CheckBox check = new CheckBox();
            check.Text = strName + (i + 1);
            // The y position comes from the boxes already added, so vertical boxes continue below
            // horizontal ones; the third box stands at 8 + 2 * 26 = 60.
            check.Location = new Point(12, 8 + checks.Count * 26);
            check.Size = new Size(180, 24);
            check.CheckedChanged += new EventHandler(CheckedChanged_Scale);
            Controls.Add(check);
            checks.Add(check);
            scales.Add(list[i]);
        }
    }

    // shows the plot as it is now
    public void RefreshView()
    {
        // While this flag is set, CheckedChanged_Scale ignores the events raised by these
        // assignments, so copying state does not write it back or raise Changed.
        bRefreshing = true;
        for (int i = 0; i < checks.Count; i++)
        {
            checks[i].Checked = scales[i].Visible;
        }
        bRefreshing = false;
    }

    private void CheckedChanged_Scale(object sender, EventArgs e)
    {
        if (bRefreshing)
        {
            return;
        }
        // The sender's position in checks is also its scale's position in scales.
        int i = checks.IndexOf((CheckBox) sender);
        scales[i].Visible = checks[i].Checked;
        if (renewMover != null)
        {
            renewMover();
        }
        if (Changed != null)
        {
            Changed(this, EventArgs.Empty);
        }
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        plot.ParamsForm = null;
    }
}
}
