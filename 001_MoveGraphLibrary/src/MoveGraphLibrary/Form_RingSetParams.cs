/*
 * Edits a RingSet in a tool window: whether borders show; for the ring chosen in the combo box,
 * the fixed angles of its sector texts and its sector comments; and the set's general comments.
 * Each comment list uses its check boxes for visibility and a text box for the selected comment's
 * text. InitParams links the form and the RingSet through ParamsForm and fills the controls;
 * closing the form clears that link. Every handler checks bInitialControlsSet, which is false
 * while the form writes to its own controls, so only user edits reach the RingSet; each edit
 * raises Changed, and a visibility change also calls the renew delegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
// Tuning form of a RingSet: borders, the sector comments and fixed angles of the current ring, the general comments
public class Form_RingSetParams : Form
{
    private RingSet ringset;
    /// <summary>
    /// Starts false, so events raised while the controls are built are ignored until RefreshView
    /// sets it.
    /// </summary>
    private bool bInitialControlsSet = false;
    /// <summary>
    /// May stay null; RenewMover then does nothing.
    /// </summary>
    internal Delegate_NoParams renewMover;
    public event EventHandler Changed;

    private CheckBox checkBorders;
    private ComboBox comboRings;
    private CheckBox checkFixedAngles;
    private CheckedListBox listSectors;
    private TextBox textSector;
    private CheckedListBox listComments;
    private TextBox textComment;

    public Form_RingSetParams()
    {
        InitializeComponent();
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        ringset.ParamsForm = null;
    }

    public void InitParams(RingSet rs, string strTitle)
    {
        ringset = rs;
        if (!string.IsNullOrEmpty(strTitle))
        {
            Text = strTitle;
        }
        ringset.ParamsForm = this;
        RefreshView();
    }

    public int CurrentRingNumber
    {
        // Gives -1 when no ring is selected; the handlers use it directly as an index into Rings.
        get { return (comboRings.SelectedIndex); }
    }

    public void RefreshView()
    {
        bInitialControlsSet = false;
        // Keeps the ring already chosen, clamped into range: no selection (-1) becomes 0, and
        // index 5 with 3 rings becomes 2; with no rings it is -1.
        int iRing = Math.Min(Math.Max(comboRings.SelectedIndex, 0), ringset.Rings.Count - 1);
        comboRings.Items.Clear();
        for (int i = 0; i < ringset.Rings.Count; i++)
        {
            comboRings.Items.Add("Ring " + (i + 1));
        }
        comboRings.SelectedIndex = iRing;
        // Saved before Clear, which drops the selection.
        int iCmnt = listComments.SelectedIndex;
        listComments.Items.Clear();
        foreach (CommentToRing cmnt in ringset.Comments)
        {
            listComments.Items.Add(cmnt, cmnt.Visible);
        }
        listComments.Invalidate();
        // Selects the same row again, or the last row if the list has shrunk; -1 stays -1, and an
        // empty list also gives -1.
        listComments.SelectedIndex = Math.Min(iCmnt, listComments.Items.Count - 1);
        textComment.Text = (listComments.SelectedIndex >= 0) ? ringset.Comments[listComments.SelectedIndex].Text : "";
        // Set before the two calls because RefreshViewPart turns the flag off itself and restores
        // the value it found.
        bInitialControlsSet = true;
        RefreshViewPart(ViewPart.vpRings);
        RefreshViewPart(ViewPart.vpCommentsToSectors);
    }

    public void RefreshViewPart(ViewPart part)
    {
        // Saving and restoring the flag lets this run from RefreshView or from a handler without
        // changing the flag for its caller.
        bool bSet = bInitialControlsSet;
        bInitialControlsSet = false;
        if (part == ViewPart.vpRings)
        {
            checkBorders.Checked = ringset.ShowBorders;
        }
        else if (CurrentRingNumber >= 0)
        {
            // The sector part needs a selected ring; with none, the sector controls are left as
            // they are.
            RingArea ring = ringset.Rings[CurrentRingNumber];
            checkFixedAngles.Checked = ring.FixedSectorTextsAngles;
            int iSector = listSectors.SelectedIndex;
            listSectors.Items.Clear();
            foreach (CommentToRingSector cmnt in ring.Comments)
            {
                listSectors.Items.Add(cmnt, cmnt.Visible);
            }
            listSectors.Invalidate();
            listSectors.SelectedIndex = Math.Min(iSector, listSectors.Items.Count - 1);
            textSector.Text = (listSectors.SelectedIndex >= 0) ? ring.Comments[listSectors.SelectedIndex].Text : "";
        }
        bInitialControlsSet = bSet;
    }

    public void SelectComment(int i)
    {
        listComments.SelectedIndex = i;
    }

    public void SelectRingAndSector(int iRing, int iSector)
    {
        // Setting the ring first raises SelectedIndexChanged_comboRings, which reloads the sector
        // list (while the flag is true) before the sector index is set in it.
        comboRings.SelectedIndex = iRing;
        listSectors.SelectedIndex = iSector;
    }

    private void RaiseChanged()
    {
        if (Changed != null)
        {
            Changed(this, EventArgs.Empty);
        }
    }

    private void RenewMover()
    {
        if (renewMover != null)
        {
            renewMover();
        }
    }

    private void CheckedChanged_checkBorders(object sender, EventArgs e)
    {
        if (bInitialControlsSet)
        {
            ringset.ShowBorders = checkBorders.Checked;
            RaiseChanged();
        }
    }

    private void SelectedIndexChanged_comboRings(object sender, EventArgs e)
    {
        if (bInitialControlsSet)
        {
            // A different ring means a different fixed-angles setting and sector list, so that
            // part is reloaded.
            RefreshViewPart(ViewPart.vpCommentsToSectors);
        }
    }

    private void CheckedChanged_checkFixedAngles(object sender, EventArgs e)
    {
        if (bInitialControlsSet)
        {
            ringset.Rings[CurrentRingNumber].FixedSectorTextsAngles = checkFixedAngles.Checked;
            RaiseChanged();
        }
    }

    private void ItemCheck_listSectors(object sender, ItemCheckEventArgs e)
    {
        if (bInitialControlsSet)
        {
            // ItemCheck fires before the check state changes, so the new state comes from NewValue
            // and not from the list.
            ringset.Rings[CurrentRingNumber].Comments[e.Index].Visible = e.NewValue == CheckState.Checked;
            // Only the visibility handlers call the renew delegate; text and angle edits only
            // raise Changed.
            RenewMover();
            RaiseChanged();
        }
    }

    private void SelectedIndexChanged_listSectors(object sender, EventArgs e)
    {
        if (bInitialControlsSet && listSectors.SelectedIndex >= 0)
        {
            // With the flag off, setting the text box does not trigger TextChanged_textSector,
            // which would write the same text back and raise Changed.
            bInitialControlsSet = false;
            textSector.Text = ringset.Rings[CurrentRingNumber].Comments[listSectors.SelectedIndex].Text;
            bInitialControlsSet = true;
        }
    }

    private void TextChanged_textSector(object sender, EventArgs e)
    {
        int i = listSectors.SelectedIndex;
        if (bInitialControlsSet && i >= 0)
        {
            ringset.Rings[CurrentRingNumber].Comments[i].Text = textSector.Text;
            bInitialControlsSet = false;
            // Assigning the same object again makes the list read its display text again, so the
            // row shows the edited text; the check is then set again from Visible with the flag
            // off, so ItemCheck ignores it.
            listSectors.Items[i] = listSectors.Items[i];
            listSectors.SetItemChecked(i, ringset.Rings[CurrentRingNumber].Comments[i].Visible);
            bInitialControlsSet = true;
            RaiseChanged();
        }
    }

    private void ItemCheck_listComments(object sender, ItemCheckEventArgs e)
    {
        if (bInitialControlsSet)
        {
            ringset.Comments[e.Index].Visible = e.NewValue == CheckState.Checked;
            RenewMover();
            RaiseChanged();
        }
    }

    private void SelectedIndexChanged_listComments(object sender, EventArgs e)
    {
        if (bInitialControlsSet && listComments.SelectedIndex >= 0)
        {
            bInitialControlsSet = false;
            textComment.Text = ringset.Comments[listComments.SelectedIndex].Text;
            bInitialControlsSet = true;
        }
    }

    private void TextChanged_textComment(object sender, EventArgs e)
    {
        int i = listComments.SelectedIndex;
        if (bInitialControlsSet && i >= 0)
        {
            ringset.Comments[i].Text = textComment.Text;
            bInitialControlsSet = false;
            // The same refresh of the row's text and check as for sector comments.
            listComments.Items[i] = listComments.Items[i];
            listComments.SetItemChecked(i, ringset.Comments[i].Visible);
            bInitialControlsSet = true;
            RaiseChanged();
        }
    }

    /// <summary>
    /// Builds every control in code and wires all handlers here; the client size fits the two
    /// comment columns at x 12 and 210, each 180 wide.
    /// </summary>
    private void InitializeComponent()
    {
        checkBorders = new CheckBox();
        checkBorders.Text = "Borders";
        checkBorders.Location = new Point(12, 12);
        checkBorders.CheckedChanged += new EventHandler(CheckedChanged_checkBorders);

        Label labelRing = new Label();
        labelRing.Text = "Ring";
        labelRing.Location = new Point(12, 46);
        labelRing.AutoSize = true;
        comboRings = new ComboBox();
        comboRings.DropDownStyle = ComboBoxStyle.DropDownList;
        comboRings.Location = new Point(60, 42);
        comboRings.Width = 100;
        comboRings.SelectedIndexChanged += new EventHandler(SelectedIndexChanged_comboRings);

        checkFixedAngles = new CheckBox();
        checkFixedAngles.Text = "Fixed angles of sector texts";
        checkFixedAngles.Location = new Point(12, 74);
        checkFixedAngles.Width = 200;
        checkFixedAngles.CheckedChanged += new EventHandler(CheckedChanged_checkFixedAngles);

        Controls.AddRange(new Control[] { checkBorders, labelRing, comboRings, checkFixedAngles });
        listSectors = CommentsColumn(12, "Sector comments", out textSector);
        listSectors.ItemCheck += new ItemCheckEventHandler(ItemCheck_listSectors);
        listSectors.SelectedIndexChanged += new EventHandler(SelectedIndexChanged_listSectors);
        textSector.TextChanged += new EventHandler(TextChanged_textSector);
        listComments = CommentsColumn(210, "General comments", out textComment);
        listComments.ItemCheck += new ItemCheckEventHandler(ItemCheck_listComments);
        listComments.SelectedIndexChanged += new EventHandler(SelectedIndexChanged_listComments);
        textComment.TextChanged += new EventHandler(TextChanged_textComment);
        ClientSize = new Size(402, 366);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        ShowInTaskbar = false;
        Text = "RingSet";
        FormClosing += new FormClosingEventHandler(OnFormClosing);
    }

    // a titled list whose checks show the comments, and below it the text of the selected one
    private CheckedListBox CommentsColumn(int x, string title, out TextBox text)
    {
        Label label = new Label();
        label.Text = title;
        label.Location = new Point(x, 104);
        label.AutoSize = true;
        CheckedListBox list = new CheckedListBox();
        // One click both selects a row and flips its check, which goes through the ItemCheck
        // handlers.
        list.CheckOnClick = true;
        list.DisplayMember = "Text";     // the rows hold the comments themselves: equal texts keep their own checks
        // The list spans y 124 to 324, and the text box follows at 330.
        list.Bounds = new Rectangle(x, 124, 180, 200);
        text = new TextBox();
        text.Bounds = new Rectangle(x, 330, 180, 22);
        Controls.AddRange(new Control[] { label, list, text });
        return (list);
    }
}
}
