/*
 * A form whose fourteen text boxes are split into three labelled controls (name, surname,
 * profession) and three dependent frames (birth, phones, address), all dragged through one Mover
 * together with a yellow info text. The constructor builds a default layout with DefaultView, may
 * replace it with the layout stored in the registry, and then registers the final objects with
 * RenewMover. Any code that swaps these objects for new ones must call RenewMover afterwards,
 * because the mover keeps the objects it was given. A right mouse-up assigns a context menu, and
 * OnContextMenuChanged shows it at the stored release point. Named views live in the views list
 * and are saved to the registry when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Win32;

using MoveGraphLibrary;
using Geometry = MoveGraphLibrary.Auxi_Geometry;

namespace Test_MoveGraphLibrary
{
    public partial class Form_PersonalInfo_DependentFrame: Form
    {
        #region my dices

        /// <summary>
        /// Appended to Form_Main.strRegKey to form this form's own key under HKEY_CURRENT_USER.
        /// </summary>
        private const string strAddRegKey = "Form_PersonalInfo_DependentFrame";
        /// <summary>
        /// Multi-string value holding client width, client height and the number of saved named
        /// views, in that order.
        /// </summary>
        private const string nameSizes = "Sizes";
        private const string nameLastView = "LastView";

        #endregion 

        //
        // Private
        //
        string strInfo = "This form uses the DependentFrame objects. \n" + 
            "The CommentedControl objects inside these frames can be moved\n" +
            "in an ordinary way; their comments can be moved and rotated.\n" +
            "A lot of edit controls are resizable (horizontally).\n" + 
            "The frames are placed automatically around their inner elements.\n" +
            "To change the view or save it under some name,\n" +
            "call context menu at any empty place.";
        
        /// <summary>
        /// Point of the last mouse release; OnContextMenuChanged opens the menu there.
        /// </summary>
        Point ptMouse_Up;
        Spaces spaces;
        Mover mover;
        TextM info;
        CommentedControl ccName;
        CommentedControl ccSurname;
        CommentedControl ccProfession;
        DependentFrame dfBirth;
        DependentFrame dfPhones;
        DependentFrame dfAddress;
        /// <summary>
        /// Frame that was last right-clicked; the three title-alignment menu items act on it.
        /// </summary>
        DependentFrame dfTouched;
        /// <summary>
        /// The order matters: indices 0, 1 and 5 are the separately labelled boxes, 2–4 go to the
        /// birth frame, 6–8 to phones and 9–13 to address. DefaultView, SetView and
        /// RestoreFromRegistry all index this array with these positions, and DefaultView pairs it
        /// with strElements by index.
        /// </summary>
        Control[] ctrls;
        /// <summary>
        /// Index 0 holds the view most recently named or chosen; views are saved under their index
        /// as the value name.
        /// </summary>
        List<ViewOnDependentFrames> views = new List<ViewOnDependentFrames>();

        #region my methods

        /// <summary>
        /// Writes the size and count entry, then every named view, then a snapshot of the current
        /// layout under "ViewOnSave". Any exception is swallowed, so closing the form never fails
        /// here; the key is closed in finally either way.
        /// </summary>
        private void SaveInfoToRegistry()
        {
            string strKey = Form_Main.strRegKey + strAddRegKey;
            RegistryKey parent = null;
            try
            {

                parent = Registry.CurrentUser.OpenSubKey(strKey, true);
                if (parent == null)
                {
                    parent = Registry.CurrentUser.CreateSubKey(strKey);
                }

                // For a 594 x 450 client area and two views this stores {"594", "450", "2"}.
                string[] str = { ClientSize.Width.ToString(), ClientSize.Height.ToString(), views.Count.ToString() };
                parent.SetValue(nameSizes, str, RegistryValueKind.MultiString);

                for (int i = 0; i < views.Count; i++)
                {
                    views[i].IntoRegistry(parent, i.ToString());
                }

                // This snapshot is only written to the registry, never added to views, so it does
                // not show up among the named views in the menu.
                ViewOnDependentFrames view = new ViewOnDependentFrames("OnSave", ClientSize, info.Location, 
                    new CommentedControl_Data(ccName),
                    new CommentedControl_Data(ccSurname),
                    new CommentedControl_Data(ccProfession),
                    new DependentFrame_Data(dfBirth),
                    new DependentFrame_Data(dfPhones),
                    new DependentFrame_Data(dfAddress));
                view.IntoRegistry(parent, "ViewOnSave");

            }
            catch { }
            finally
            {
                if (parent != null) parent.Close();
            }
        }

        /// <summary>
        /// Reads the size and count entry first and does nothing more unless it has at least three
        /// strings. It then reloads the named views and rebuilds the labelled controls and frames
        /// from "ViewOnSave". An exception stops the restore where it occurs; objects not yet
        /// replaced keep the layout that DefaultView made.
        /// </summary>
        private void RestoreFromRegistry()
        {
            string strKey = Form_Main.strRegKey + strAddRegKey;
            RegistryKey parent = null;
            try
            {

                parent = Registry.CurrentUser.OpenSubKey(strKey, true);
                if (parent != null)
                {
                    string[] str = (string[])parent.GetValue(nameSizes);
                    if (str != null && str.Length >= 3)
                    {
                       ClientSize = Auxi_Convert.IntoSize(str, 0);

                       // The loop runs to the stored count, so a value read as 3 asks for views
                       // "0", "1" and "2".
                       int iViewsCount = Convert.ToInt32(str[2]);
                       for (int i = 0; i < iViewsCount; i++)
                       {
                           ViewOnDependentFrames view = 
                               ViewOnDependentFrames.FromRegistry(this, ctrls, parent, i.ToString());
                           // Views for which FromRegistry returns null are skipped, so the list
                           // can end up shorter than the stored count.
                           if (view != null) views.Add(view);
                       }

                       ViewOnDependentFrames viewSave = ViewOnDependentFrames.FromRegistry(this, ctrls, parent, "ViewOnSave");
                       ClientSize = viewSave.Size;
                       info.Location = viewSave.InfoLocation;
                       ccName = CommentedControl.FromData(this, textName, viewSave.DCC_Name);
                       ccSurname = CommentedControl.FromData(this, textSurname, viewSave.DCC_Surname);
                       ccProfession = CommentedControl.FromData(this, textProfession, viewSave.DCC_Profession);
                       // The control groups match the index ranges of ctrls that DefaultView used
                       // to build each frame.
                       dfBirth = DependentFrame.FromData(this, 
                           new Control[] { ctrls[2], ctrls[3], ctrls[4] }, viewSave.DF_Birth);
                       dfPhones = DependentFrame.FromData(this, 
                           new Control[] { ctrls[6], ctrls[7], ctrls[8] }, viewSave.DF_Phones);
                       dfAddress = DependentFrame.FromData(this, 
                           new Control[] { ctrls[9], ctrls[10], ctrls[11], ctrls[12], ctrls[13] }, 
                           viewSave.DF_Address);
                    }
                }

            }
            catch { }
            finally
            {
                if (parent != null) parent.Close();
            }

        }

        #endregion

        /// <summary>
        /// The order is required: spaces, info and ctrls must exist before DefaultView, which uses
        /// all three. RestoreFromRegistry runs after the defaults so a saved layout overrides them,
        /// and RenewMover comes last so the mover gets the final objects.
        /// </summary>
        public Form_PersonalInfo_DependentFrame()
        {
            InitializeComponent();

            mover = new Mover(this);
            mover.Clipping = Clipping.NotOutsideClientForm;

            // Gaps are derived from the rounded height of a sample string measured with this
            // form's font.
            spaces = new Spaces(Geometry.RoundMeasureString(this, "Any text").Height);

            info = new TextM(this, new Point(textProvince.Right + 30, textProvince.Bottom), strInfo);
            info.BackColor = Color.FromArgb(255, 255, 128);

            ctrls = new Control[] { textName, textSurname, textMonth, textDay, textYear,
                textProfession, textHomePhone, textOfficePhone, textMobilePhone,
                textStreet, textTown, textProvince, textCountry, textZipCode };

            DefaultView();

            // Reading data from the registry
            RestoreFromRegistry();

            RenewMover();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving data in the registry
            SaveInfoToRegistry();
        }

        /// <summary>
        /// Places all boxes at fixed positions: name, date, profession and address run down a
        /// column at x = 90, and the phones go in a second column at x = 400. It sizes the client
        /// area to enclose them and then creates new labelled controls and frames around the boxes.
        /// </summary>
        private void DefaultView()
        {
            // Default location and sizes of controls
            int height = textName.Height;
            int x = 90;   // left
            textName.Bounds = new Rectangle(x, 36, 96, height);
            textSurname.Bounds = new Rectangle(x, textName.Bottom + spaces.VerMin, textName.Width, textName.Height);

            // Leaves a gap of two row heights plus two minimum gaps below the surname box before
            // the date boxes. Their labels are placed above them, inside the birth frame.
            int y = textSurname.Bottom + 2 * (spaces.VerMin + height);
            textMonth.Location = new Point(x, y);
            textDay.Location = new Point(textMonth.Right + spaces.HorMin, y);
            textYear.Location = new Point(textDay.Right + spaces.HorMin, y);

            // The extra gap below the date row covers the birth frame's bottom space plus the
            // space between frames.
            textProfession.Bounds = new Rectangle(x, textDay.Bottom + spaces.Btm_inFrame + spaces.Ver_betweenFrames, 300, height);

            int right = 400;
            y = textName.Top;
            textHomePhone.Bounds = new Rectangle(right, y, 152, height);
            textOfficePhone.Bounds = new Rectangle(right, textHomePhone.Bottom + spaces.VerMin, 152, height);
            textMobilePhone.Bounds = new Rectangle(right, textOfficePhone.Bottom + spaces.VerMin, 152, height);

            textStreet.Bounds = new Rectangle(x, textProfession.Bottom + spaces.VerMin + height, 152, height);
            textTown.Bounds = new Rectangle(x, textStreet.Bottom + spaces.VerMin, 152, height);
            textProvince.Bounds = new Rectangle(x, textTown.Bottom + spaces.VerMin, 152, height);
            textCountry.Bounds = new Rectangle(x, textProvince.Bottom + spaces.VerMin, 152, height);
            textZipCode.Bounds = new Rectangle(x, textCountry.Bottom + spaces.VerMin, 90, height);

            Rectangle r = Geometry.FrameAroundControls(ctrls, spaces);
            // The client area ends past the rectangle that encloses every box by the in-frame
            // margin plus the form margin, on the right and at the bottom.
            this.ClientSize = new Size(r.Right + spaces.Right_inFrame + spaces.FormSideSpace, r.Bottom  +spaces.Btm_inFrame + spaces.FormBtmSpace);

            String[] strElements = { "Name", "Surname", "Month", "Day", "Year", "Profession",
                "Home", "Office", "Mobile", 
                "Street", "Town", "Province", "Country", "ZIP code" };
            // Measured label sizes are used below to compute offsets; index i of sizes belongs to
            // strElements[i] and to ctrls[i].
            SizeF[] sizes = Geometry.MeasureStrings(this, strElements);

            // --- Comments and other individual stuff

            ccName = new CommentedControl(this, textName, -(sizes[0].Width / 2 + 4), 0.5, strElements[0]);
            ccSurname = new CommentedControl(this, textSurname, -(sizes[1].Width / 2 + 4), 0.5, strElements[1]);
            ccProfession = new CommentedControl(this, textProfession, -(sizes[5].Width / 2 + 4), 0.5, strElements[5]);

            // Here the second offset is negative half the label height, so the date labels go
            // above their boxes instead of to one side.
            CommentedControl ccMonth = new CommentedControl(this, textMonth, 0.5, -(sizes[2].Height / 2), strElements[2]);
            CommentedControl ccDay = new CommentedControl(this, textDay, 0.5, -(sizes[3].Height / 2), strElements[3]);
            CommentedControl ccYear = new CommentedControl(this, textYear, 0.5, -(sizes[4].Height / 2), strElements[4]);
            List<ElementInsideDependentFrame> list = new List<ElementInsideDependentFrame>();
            list.Add(new ElementInsideDependentFrame(ccMonth));
            list.Add(new ElementInsideDependentFrame(ccDay));
            list.Add(new ElementInsideDependentFrame(ccYear));
            dfBirth = new DependentFrame(this, list, spaces, "Birth", StringAlignment.Near, 4);

            // Each phone label gets the offset -(max + 4) + width/2, so its left edge is at -(max
            // + 4) for every label and all three line up. For widths 40, 42 and 46, max is 46 and
            // "Home" gets -50 + 20 = -30.
            int max = Convert.ToInt32(Math.Max(Math.Max(sizes[6].Width, sizes[7].Width), sizes[8].Width));
            CommentedControl ccHome = new CommentedControl(this, textHomePhone,
                -(max + 4) + sizes[6].Width / 2, 0.5, strElements[6]);
            CommentedControl ccOffice = new CommentedControl(this, textOfficePhone,
                -(max + 4) + sizes[7].Width / 2, 0.5, strElements[7]);
            CommentedControl ccMobile = new CommentedControl(this, textMobilePhone,
                -(max + 4) + sizes[8].Width / 2, 0.5, strElements[8]);
            list = new List<ElementInsideDependentFrame>();
            list.Add(new ElementInsideDependentFrame(ccHome));
            list.Add(new ElementInsideDependentFrame(ccOffice));
            list.Add(new ElementInsideDependentFrame(ccMobile));
            dfPhones = new DependentFrame(this, list, spaces, "Phones", StringAlignment.Near, 4);

            // Same left-edge alignment for the five address labels, using the widest of
            // strElements[9] to [13].
            max = Convert.ToInt32(sizes[9].Width);
            for (int i = 10; i <= 13; i++) { max = Math.Max(max, Convert.ToInt32(sizes[i].Width)); }
            CommentedControl[] cc = new CommentedControl[5];
            for (int i = 0; i < 5; i++)
            {
                // ctrls[i + 9] and strElements[i + 9] give street, town, province, country and ZIP
                // code in matching order.
                cc[i] = new CommentedControl(this, ctrls[i + 9], -(max + 4) + sizes[i + 9].Width / 2, 0.5, strElements[i + 9]);
            }
            list = new List<ElementInsideDependentFrame>();
            for (int i = 0; i < 5; i++)
            {
                list.Add(new ElementInsideDependentFrame(cc[i]));
            }
            dfAddress = new DependentFrame(this, list, spaces, "Address", StringAlignment.Near, 4);


            // Puts the info text 30 pixels right of the province box, level with its bottom,
            // matching the position set in the constructor.
            info.Location = new Point(textProvince.Right + 30, textProvince.Bottom);
        }

        /// <summary>
        /// An index outside the list is ignored. Otherwise the labelled controls and frames are
        /// replaced by new objects built from the stored data, so the caller has to call
        /// RenewMover.
        /// </summary>
        private void SetView(int iView)
        {
            if (0 <= iView && iView < views.Count)
            {
                ViewOnDependentFrames view = views[iView];

                ClientSize = view.Size;
                ccName = CommentedControl.FromData(this, textName, view.DCC_Name);
                ccSurname = CommentedControl.FromData(this, textSurname, view.DCC_Surname);
                ccProfession = CommentedControl.FromData(this, textProfession, view.DCC_Profession);
                dfBirth = DependentFrame.FromData(this, new Control[] { ctrls[2], ctrls[3], ctrls[4] }, view.DF_Birth);
                dfPhones = DependentFrame.FromData(this, new Control[] { ctrls[6], ctrls[7], ctrls[8] }, view.DF_Phones);
                dfAddress = DependentFrame.FromData(this, new Control[] { ctrls[9], ctrls[10], ctrls[11], ctrls[12], ctrls[13] }, view.DF_Address);
                info.Location = view.InfoLocation;
            }
        }

        /// <summary>
        /// Clears the mover and registers the current labelled controls, frames and info text
        /// again. It is needed after DefaultView, SetView or a restore, because those create new
        /// objects that the mover does not yet hold.
        /// </summary>
        public void RenewMover()
        {
            mover.Clear();
            ccProfession.IntoMover(mover, 0);
            ccSurname.IntoMover(mover, 0);
            ccName.IntoMover(mover, 0);
            dfBirth.IntoMover(mover, 0);
            dfPhones.IntoMover(mover, 0);
            dfAddress.IntoMover(mover, 0);
            mover.Add(info);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            info.Draw(g);
            ccProfession.Draw(g);
            ccSurname.Draw(g);
            ccName.Draw(g);
            dfBirth.Draw(g);
            dfPhones.Draw(g);
            dfAddress.Draw(g);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            mover.Catch(e.Location, e.Button, true);
            // Clearing the menu means the assignment on mouse-up always counts as a change and
            // raises ContextMenuStripChanged, even when the same menu is assigned twice in a row.
            ContextMenuStrip = null;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            ptMouse_Up = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                mover.Release();
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The release result tells whether something had been caught. Only a frame gets a
                // menu; a caught labelled control or the info text gets none.
                if (mover.Release())
                {
                    int idx = mover.WasCaughtObject;
                    if (mover[idx].Source is DependentFrame)
                    {
                        long id = (mover[idx].Source as DependentFrame).ID;
                        
                        // Frames are told apart by ID; any frame that is neither birth nor address
                        // is taken as the phones frame.
                        if (id == dfBirth.ID) dfTouched = dfBirth;
                        else if (id == dfAddress.ID) dfTouched = dfAddress;
                        else dfTouched = dfPhones;


                        ContextMenuStrip = menuOnFrame;
                    }
                }
                else
                {
                    ContextMenuStrip = menuOnEmpty;
                }
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The form repaints only when Move reports that something was moved.
            if (mover.Move(e.Location))
            {
                Invalidate();
            }
        }

        private void OnContextMenuChanged(object sender, EventArgs e)
        {
            if (ContextMenuStrip != null)
            {
                // Converts the stored client point to screen coordinates so the menu opens where
                // the button was released.
                ContextMenuStrip.Show(PointToScreen(ptMouse_Up));
            }
        }

        /// <summary>
        /// Rebuilds the menu each time it opens so it lists the current views. With two views it
        /// ends up with five items: the three fixed ones and then the two view names.
        /// </summary>
        private void OnOpening_menuOnEmpty(object sender, CancelEventArgs e)
        {
            // Initial items "Name this view...", <separator>, "Default view" are preserved
            for (int i = menuOnEmpty.Items.Count - 1; i >= 3; i--)
            {
                menuOnEmpty.Items.RemoveAt(i);
            }
            for (int i = 0; i < views.Count; i++)
            {
                menuOnEmpty.Items.Add(views[i].ViewName, null, new EventHandler(Click_OneOfViews));
            }
        }

        private void Click_miNameView(object sender, EventArgs e)
        {
            // The dialog is given the views list; only a non-empty name leads to a new view.
            Form_NameView_DepFr form = new Form_NameView_DepFr(views);
            form.ShowDialog();
            if (!string.IsNullOrEmpty(form.NewName))
            {
                ViewOnDependentFrames view = new ViewOnDependentFrames(form.NewName, ClientSize, info.Location,
                    new CommentedControl_Data(ccName),
                    new CommentedControl_Data(ccSurname),
                    new CommentedControl_Data(ccProfession),
                    new DependentFrame_Data(dfBirth),
                    new DependentFrame_Data(dfPhones),
                    new DependentFrame_Data(dfAddress));
                // New views go to the front, so the latest one is listed first and is saved as
                // view "0".
                views.Insert(0, view);
            }
        }

        private void Click_miSetDefaultView(object sender, EventArgs e)
        {
            DefaultView();
            RenewMover();
            Invalidate();
        }

        /// <summary>
        /// The clicked item's text is matched against view names. If two views share a name, the
        /// search from the end finds the last one.
        /// </summary>
        private void Click_OneOfViews(object sender, EventArgs e)
        {
            string strName = (sender as ToolStripMenuItem).Text;
            int idx = views.Count - 1;
            while (idx >= 0 && strName != views[idx].ViewName) { idx--; }
            if (idx >= 0)
            {
                // Swapping adjacent pairs moves the chosen view to the front and keeps the others
                // in order. With A, B, C and C chosen: Reverse(1, 2) gives A, C, B, then
                // Reverse(0, 2) gives C, A, B.
                for (; idx > 0; idx--)
                    views.Reverse(idx - 1, 2);
                SetView(0);
                RenewMover();
                Invalidate();
            }
        }

        /// <summary>
        /// Checks only the item that matches the right-clicked frame's current title alignment.
        /// </summary>
        private void OnOpening_menuOnFrame(object sender, CancelEventArgs e)
        {
             (menuOnFrame.Items["miAlignmentNear"] as ToolStripMenuItem).Checked 
                 = dfTouched.TitleAlignment == StringAlignment.Near;
             (menuOnFrame.Items["miAlignmentCenter"] as ToolStripMenuItem).Checked 
                 = dfTouched.TitleAlignment == StringAlignment.Center;
             (menuOnFrame.Items["miAlignmentFar"] as ToolStripMenuItem).Checked
                 = dfTouched.TitleAlignment == StringAlignment.Far;
        }

        private void Click_miAlignmentNear(object sender, EventArgs e)
        {
           // The new alignment shows on the next repaint, which Invalidate requests.
           dfTouched.TitleAlignment = StringAlignment.Near;
           Invalidate();
        }

        private void Click_miAlignmentCenter(object sender, EventArgs e)
        {
            dfTouched.TitleAlignment = StringAlignment.Center;
            Invalidate();
        }

        private void Click_miAlignmentFar(object sender, EventArgs e)
        {
            dfTouched.TitleAlignment = StringAlignment.Far;
            Invalidate();
        }
    }
}
