/*
 * Shows a form where the user builds, moves, resizes, rotates and tunes sets of concentric data
 * rings, each with general comments and sector comments. The ringsets list is both the drawing
 * order and the hit-testing order: index 0 is painted last, so it is the topmost set. A Mover is
 * rebuilt from that list whenever objects are added, removed, reordered or hidden. Mouse handlers
 * record which set, ring and comment were touched in three index fields, and every context-menu
 * handler acts on those indices. The layout and all ring sets are saved to the registry when the
 * form closes and restored when it loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Win32;
using MoveGraphLibrary;


namespace Test_MoveGraphLibrary
{
    public class Form_RingSets : Form
    {
        /// <summary>
        /// Appended to Form_Main.strRegKey to form the subkey under HKEY_CURRENT_USER where this
        /// form's layout is kept.
        /// </summary>
        private const string strAddRegKey = "Form_RingSets";
        private const string nameMainParams = "MainParams";
        /// <summary>
        /// Written as the first saved value and compared on restore. Changing this number makes
        /// older saved data be ignored, so the default view is built instead.
        /// </summary>
        private int version = 507;
        /// <summary>
        /// Handles dragging for every registered object. It must be refilled by RenewMover after
        /// any change to the set of objects, or it will keep working with stale ones.
        /// </summary>
        private Mover mover;
        /// <summary>
        /// The press point is used for the click-versus-drag test, for hit-testing a ring on right
        /// click, and as the centre of a new ring set.
        /// </summary>
        private Point ptMouse_Down;
        /// <summary>
        /// The release point is where context menus are shown.
        /// </summary>
        private Point ptMouse_Up;
        /// <summary>
        /// Indices of the touched set, ring and comment, filled by Identification and
        /// MenuSelection. The value -1 means nothing was found. The menu handlers index with these
        /// values without checking them again.
        /// </summary>
        private int iRingSetTouched = -1;
        private int iRingTouched = -1;
        private int iCmntTouched = -1;
        /// <summary>
        /// Index 0 is the topmost set: it is drawn last and gets the double click first.
        /// </summary>
        private List<RingSet> ringsets = new List<RingSet>();
        /// <summary>
        /// Passed to mover.Catch on every press; toggled by both "Rotation angle On/Off" menu
        /// items.
        /// </summary>
        private bool bShowAngle = true;

        /// <summary>
        /// Pairs of strings: an action followed by its effect, shown as the two columns of the info
        /// panel.
        /// </summary>
        private string[] cmnts = {
            "L_Press inside an object ", "- to move it",
            "L_Press on ring border ", "- to resize the ring", 
            "R_Click inside an object ", "- to open context menu", 
            "R_Click on empty place ", "- to add new RingSet", 
            "L_DblClick inside ring ", "- to tune RingSet" 
        };

        private TwoColumnInfo info;


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuOnRings;
        private System.Windows.Forms.ToolStripMenuItem miZoom;
        private System.Windows.Forms.ToolStripMenuItem miZoom06;
        private System.Windows.Forms.ToolStripMenuItem miZoom07;
        private System.Windows.Forms.ToolStripMenuItem miZoom08;
        private System.Windows.Forms.ToolStripMenuItem miZoom09;
        private System.Windows.Forms.ToolStripMenuItem miZoom11;
        private System.Windows.Forms.ToolStripMenuItem miZoom12;
        private System.Windows.Forms.ToolStripMenuItem miZoom13;
        private System.Windows.Forms.ToolStripMenuItem miZoom15;
        private System.Windows.Forms.ToolStripMenuItem miZoom17;
        private System.Windows.Forms.ToolStripMenuItem miZoom20;
        private System.Windows.Forms.ToolStripMenuItem miModifyRings;
        private System.Windows.Forms.ToolStripMenuItem miDeleteRing;
        private System.Windows.Forms.ToolStripMenuItem miAddNewRing;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem miIntoClipboard;
        private System.Windows.Forms.ToolStripMenuItem miRings;
        private System.Windows.Forms.ToolStripMenuItem miRingsOnWite;
        private System.Windows.Forms.ToolStripMenuItem miRingSet;
        private System.Windows.Forms.ToolStripMenuItem miRingSetOnWhite;
        private System.Windows.Forms.ContextMenuStrip contextMenuOnRingComment;
        private System.Windows.Forms.ToolStripMenuItem miHideComment;
        private System.Windows.Forms.ToolStripMenuItem miModifyComment;
        private System.Windows.Forms.ToolStripMenuItem miDeleteComment;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miSwitchRotationAngle;
        private System.Windows.Forms.ContextMenuStrip contextMenuOnSectorComment;
        private System.Windows.Forms.ToolStripMenuItem miHideSectorComment;
        private System.Windows.Forms.ToolStripMenuItem miModifySectorComment;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miText;
        private System.Windows.Forms.ToolStripMenuItem miValue;
        private System.Windows.Forms.ToolStripMenuItem miPercent;
        private System.Windows.Forms.ToolStripMenuItem miTextValue;
        private System.Windows.Forms.ToolStripMenuItem miTextPercent;
        private System.Windows.Forms.ToolStripMenuItem miValuePercent;
        private System.Windows.Forms.ToolStripMenuItem miTextValuePercent;
        private System.Windows.Forms.ToolStripMenuItem miAsSample;
        private System.Windows.Forms.ToolStripMenuItem miColorSample;
        private System.Windows.Forms.ToolStripMenuItem miFontSample;
        private System.Windows.Forms.ToolStripMenuItem miColorFontSample;
        private System.Windows.Forms.ToolStripMenuItem miRadiusSample;
        private System.Windows.Forms.ToolStripMenuItem miAngleSample;
        private System.Windows.Forms.ToolStripMenuItem miTextViewSample;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem miAllParamsSample;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem miRotationAngle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem miBordersSwitch;
        private System.Windows.Forms.ToolStripMenuItem miFixUnfixAngles;
        private System.Windows.Forms.ToolStripMenuItem miSwitchDrawingDirection;
        private ToolStripMenuItem miHideUnveil;
        private ToolStripMenuItem miHideSectorComments;
        private ToolStripMenuItem miUnveilSectorComments;
        private ToolStripMenuItem miHideGeneralComments;
        private ToolStripMenuItem miUnveilGeneralComments;
        private ToolStripMenuItem miPicture;
        private ToolStripMenuItem miPictureOnWhite;
        private ToolStripMenuItem miRingsUnderneath;
        private ToolStripMenuItem miDeleteRingSet;
        private ToolStripMenuItem miLookingToCenter;
        private ToolStripSeparator toolStripSeparator8;


        /// <summary>
        /// The info panel is created here at a default position; RestoreFromRegistry may replace it
        /// with one at the saved position.
        /// </summary>
        public Form_RingSets()
        {
            InitializeComponent();
            mover = new Mover(this);
            CreateInfo(12, 470);
        }

        /// <summary>
        /// Restoring comes first, so the default picture is built only when nothing valid was
        /// restored. The mover is filled last, once all objects exist.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            ptMouse_Down = ptMouse_Up = new Point(0, 0);
            RestoreFromRegistry();
            if( ringsets.Count <= 0 )
                DefaultView();
            RenewMover();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            SaveInfoToRegistry();
        }

        /****************************************************************************************/
        /*                                   Mouse & Context Menu                               */
        /****************************************************************************************/

        private void OnMouseDoubleClick(object sender, MouseEventArgs mea)
        {
            // The search starts at index 0, so when sets overlap the topmost one under the cursor
            // opens its dialog.
            if( mea.Button == MouseButtons.Left )
                for( int i = 0; i < ringsets.Count; ++i )
                    if( ringsets[i].Inside(mea.Location) )
                    {
                        // RenewMover and ParamsChanged are handed to the dialog as callbacks, so
                        // changes made there rebuild the mover and repaint the form.
                        ringsets[i].ParametersDialog(this, RenewMover, ParamsChanged
                                                    , null, ringsets[i].Title, null);
                        break;
                    }
        }

        private void ParamsChanged(object sender, EventArgs ea)
        {
            Invalidate();
        }

        private void OnMouseDown(object sender, MouseEventArgs mea)
        {
            ptMouse_Down = mea.Location;
            // Clearing the menu here makes sure the next assignment in MenuSelection is a real
            // change, so ContextMenuStripChanged fires and the menu is shown.
            mover.Catch(mea.Location, mea.Button, bShowAngle);
            ContextMenuStrip = null;
         }

        private void OnMouseUp(object sender, MouseEventArgs mea)
        {
            ptMouse_Up  = mea.Location;
            // A press and release no more than 3 pixels apart counts as a click rather than a
            // drag.
            double dist = Auxi_Geometry.Distance(ptMouse_Down, ptMouse_Up);
            if( mea.Button == MouseButtons.Left )
            {
                // After a left click on a set, that set is brought to the front. Index 0 is
                // already on top, so the test is > 0 rather than >= 0.
                if( mover.Release() && mover[mover.WasCaughtObject].Source is RingSet )
                {
                    Identification(mover.WasCaughtObject);
                    if( dist <= 3.0 && iRingSetTouched > 0 )
                        PopupRingSet(iRingSetTouched);
                }
            }
            else if( mea.Button == MouseButtons.Right )
            {
                // A right click on a caught object opens its menu. A right click that caught
                // nothing creates a new set at the press point.
                if( mover.Release() )
                {
                    if( dist <= 3.0 )
                        MenuSelection(mover.WasCaughtObject);
                }
                else if( dist <= 3.0 )
                    NewRingSet(ptMouse_Down);
           }
        }

        private void MenuSelection(int iInMover)
        {
            // The argument is overwritten with the mover's value, so the result does not depend on
            // what the caller passes.
            iInMover = mover.WasCaughtObject;
            Identification(iInMover);
            if( iRingSetTouched >= 0 )
            {
                if( mover[iInMover].Source is RingSet )
                {
                    // Inside also reports which ring of the set contains the point; the ring menu
                    // is shown only when the press was inside a ring.
                    if( ringsets[iRingSetTouched].Inside(ptMouse_Down, out iRingTouched) )
                        ContextMenuStrip = contextMenuOnRings;
                }
                else if( mover[iInMover].Source is CommentToRing )
                {
                    if( iCmntTouched >= 0 )
                        ContextMenuStrip = contextMenuOnRingComment;
                }
                else if( mover[iInMover].Source is CommentToRingSector )
                {
                    if( iCmntTouched >= 0 )
                        ContextMenuStrip = contextMenuOnSectorComment;
                }
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs mea)
        {
            if( mover.Move(mea.Location) )
                Invalidate();
        }

        /// <summary>
        /// Assigning a non-null strip is what shows a menu. It is placed at the release point,
        /// converted to screen coordinates.
        /// </summary>
        private void OnContextMenuChanged(object sender, EventArgs e)
        {
            if( ContextMenuStrip != null )
                ContextMenuStrip.Show(PointToScreen(ptMouse_Up));
        }

        private void OnMouseCaptureChanged(object sender, EventArgs e)
        {
            // Dropping the menu whenever capture changes keeps a stale menu from staying attached
            // to the form.
            ContextMenuStrip = null;
        }

        /// <summary>
        /// Maps the mover's caught object back to positions in ringsets by matching IDs. All three
        /// indices are reset first. When no match is found, the loop counters run past 0, so
        /// iRingSetTouched ends at -1.
        /// </summary>
        private void Identification(int iInMover)
        {
            iRingSetTouched = -1;   iRingTouched = -1;  iCmntTouched = -1;
            long lID;
            if( mover[iInMover].Source is RingSet )
            {
                lID = (mover[iInMover].Source as RingSet).ID;
                // Only the set index is found here. iRingTouched stays -1 until MenuSelection
                // fills it from the press point.
                for( iRingSetTouched = ringsets.Count - 1
                     ;  iRingSetTouched >= 0
                     ;  --iRingSetTouched )
                    if( lID == ringsets[iRingSetTouched].ID )
                        break;
            }
            else if( mover[iInMover].Source is CommentToRing )
            {
                lID = (mover[iInMover].Source as CommentToRing).ID;
                for( iRingSetTouched = ringsets.Count - 1
                     ;  iRingSetTouched >= 0
                     ;  --iRingSetTouched )
                {
                    RingSet rings = ringsets[iRingSetTouched];
                    // An early return leaves both loop counters pointing at the matching set and
                    // comment.
                    for( iCmntTouched = rings.Comments.Count - 1
                         ;  iCmntTouched >= 0
                         ;  --iCmntTouched )
                        if( lID == rings.Comments[iCmntTouched].ID )
                            return;
                }
            }
            else if( mover[iInMover].Source is CommentToRingSector )
            {
                lID = (mover[iInMover].Source as CommentToRingSector).ID;
                for( iRingSetTouched = ringsets.Count - 1
                     ;  iRingSetTouched >= 0
                     ;  --iRingSetTouched )
                {
                    RingSet rings = ringsets[iRingSetTouched];
                    // Three nested searches: set, then ring, then sector comment. The return
                    // leaves all three indices set.
                    for( iRingTouched = rings.Rings.Count - 1
                         ;  iRingTouched >= 0
                         ;  --iRingTouched )
                    {
                        RingArea ring = rings.Rings[iRingTouched];
                        for( iCmntTouched = ring.Comments.Count - 1
                             ;  iCmntTouched >= 0
                             ;  --iCmntTouched )
                            if( lID == ring.Comments[iCmntTouched].ID )
                                return;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the element at iElem to index 0 by swapping neighbours. The other sets keep their
        /// relative order. Example: [A,B,C] with iElem 2 becomes [A,C,B], then [C,A,B]. The mover
        /// is rebuilt because the order changed.
        /// </summary>
        private void PopupRingSet(int iElem)
        {
            while( iElem > 0 )
                ringsets.Reverse(--iElem, 2);
            RenewMover();
            Invalidate();
        }

        private void NewRingSet(Point pt)
        {
            // Only the first ring of the dialog's result is used. Its values, colors and sector
            // texts seed a new set with radii 40 to 120 around the clicked point.
            Form_DefineNewRing dlgDefNewRing = new Form_DefineNewRing(2, 26);
            if( dlgDefNewRing.ShowDialog() == DialogResult.OK )
            {
                RingSet initRing = dlgDefNewRing.Ring;

                RingSet ringNew = new RingSet(this, pt, 40, 120, initRing.Rings[0].Values);
                // Adds a general comment showing the current short time, in a blue bold italic
                // font.
                ringNew.AddComment(
                    -90, -0.4 
                    , DateTime.Now.ToShortTimeString()
                    , new Font("Microsoft Sans Serif", 10, FontStyle.Italic | FontStyle.Bold)
                    , 0, Color.Blue
                    );

                RingArea curRing = ringNew.Rings[0];
                curRing.Colors = initRing.Rings[0].Colors;
                // The new ring is built from the same Values array as the dialog's ring. The loop
                // copies texts by position and uses the new ring's comment count to index both
                // rings.
                for( int i = 0; i < curRing.Comments.Count; ++i )
                    curRing.Comments[i].Text = initRing.Rings[0].Comments[i].Text;
                // Inserted at index 0, so the new set appears on top.
                ringsets.Insert(0, ringNew);
                RenewMover();
                Invalidate();
            }
        }

        /****************************************************/
        /*               For ring selection                 */
        /****************************************************/

        private void OnOpeningMenuOnRings(object sender, CancelEventArgs e)
        {
            // These three items are found by their Name strings, so renaming the items in
            // InitializeComponent breaks these lookups. The last set cannot move lower, a set
            // keeps at least one ring, and the last remaining set cannot be deleted.
            contextMenuOnRings.Items["miRingsUnderneath"].Enabled
                = iRingSetTouched < ringsets.Count - 1;
            contextMenuOnRings.Items["miDeleteRing"].Enabled
                = ringsets[iRingSetTouched].Rings.Count > 1;
            contextMenuOnRings.Items["miDeleteRingSet"].Enabled
                = ringsets.Count > 1;
        }

        /// <summary>
        /// Moves the touched set to the end of the list by adjacent swaps, so it is drawn first and
        /// lies under every other set. Example: [A,B,C] with index 0 becomes [B,A,C], then [B,C,A].
        /// </summary>
        private void Click_miRingsUnderneath(object sender, EventArgs e)
        {
            while( iRingSetTouched < ringsets.Count - 1 )
            {
                ringsets.Reverse(iRingSetTouched, 2);
                ++iRingSetTouched;
            }
            RenewMover();
            Invalidate();
        }

        private void Click_miModifyRings(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            rings.ParametersDialog(this, RenewMover, ParamsChanged
                                         , null, rings.Title, null);
        }

        private void Click_miBordersSwitch(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            rings.ShowBorders = !rings.ShowBorders;
            Invalidate();
            // If the set's tuning form is open, only its ring view part is refreshed, so it
            // matches the new border setting.
            if( rings.ParamsForm != null )
                rings.ParamsForm.RefreshViewPart(ViewPart.vpRings);
        }

        private void Click_miLookingToCenter(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            RingArea ring = rings.Rings[iRingTouched];
            // Each sector text is turned to its angle toward the centre. Angles are then unfixed
            // and easy-to-read mode is set, so the texts stay readable when the ring rotates.
            for( int i = 0; i < ring.Comments.Count; ++i )
                ring.Comments[i].Angle = ring.Comments[i].AngleToCenter;
            ring.FixedSectorTextsAngles = false;
            ring.EasyToReadOnRotation = true;
            if( rings.ParamsForm != null )
                rings.ParamsForm.RefreshViewPart(ViewPart.vpCommentsToSectors);
            Invalidate();
        }

        private void Click_miFixUnfixAngles(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            RingArea ring = rings.Rings[iRingTouched];
            ring.FixedSectorTextsAngles = !ring.FixedSectorTextsAngles;
            // The tuning form is refreshed only when it currently shows the ring that was changed.
            if( rings.ParamsForm != null  &&  iRingTouched == rings.ParamsForm.CurrentRingNumber )
                rings.ParamsForm.RefreshViewPart(ViewPart.vpCommentsToSectors);
        }

        private void Click_miSwitchDrawingDirection(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Rings[iRingTouched].ChangeDrawingDirection();
            Invalidate();
        }

        /// <summary>
        /// Each hide or unveil entry is enabled only when there is something to act on: sector
        /// comments for the touched ring, and general comments for the whole set.
        /// </summary>
        private void DropDownOpening_miHideUnveil(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            RingArea ring = rings.Rings[iRingTouched];
            ToolStripMenuItem miItems = (ToolStripMenuItem)contextMenuOnRings.Items["miHideUnveil"];
            ToolStripMenuItem miSameItem;
            miSameItem = (ToolStripMenuItem)miItems.DropDownItems["miHideSectorComments"];
            miSameItem.Enabled = ring.ExistVisibleComments;
            miSameItem = (ToolStripMenuItem)miItems.DropDownItems["miUnveilSectorComments"];
            miSameItem.Enabled = ring.ExistHiddenComments;
            miSameItem = (ToolStripMenuItem)miItems.DropDownItems["miHideGeneralComments"];
            miSameItem.Enabled = rings.ExistVisibleComments;
            miSameItem = (ToolStripMenuItem)miItems.DropDownItems["miUnveilGeneralComments"];
            miSameItem.Enabled = rings.ExistHiddenComments;
        }

        private void Click_miHideSectorComments(object sender, EventArgs e)
        {
            // The mover is rebuilt after each visibility change, as after other changes to the
            // displayed objects.
            ringsets[iRingSetTouched].Rings[iRingTouched].CommentsVisibility = false;
            RenewMover();
            Invalidate();
        }

        private void Click_miUnveilSectorComments(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Rings[iRingTouched].CommentsVisibility = true;
            RenewMover();
            Invalidate();
        }

        private void Click_miHideGeneralComments(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].CommentsVisibility = false;
            RenewMover();
            Invalidate();
        }

        private void Click_miUnveilGeneralComments(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].CommentsVisibility = true;
            RenewMover();
            Invalidate();
        }

        /// <summary>
        /// Only the shrinking factors are checked. The enlarging items 1.1 to 2.0 are never
        /// disabled here.
        /// </summary>
        private void DropDownOpening_miZoom(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            int innerR = rings.InnerMostRadius;
            int width  = rings.MinimumWidth;
            ToolStripMenuItem miItems = (ToolStripMenuItem)contextMenuOnRings.Items["miZoom"];
            ((ToolStripMenuItem)miItems.DropDownItems["miZoom06"]).Enabled = RingsetAllowedZoom(innerR, width, 0.6);
            ((ToolStripMenuItem)miItems.DropDownItems["miZoom07"]).Enabled = RingsetAllowedZoom(innerR, width, 0.7);
            ((ToolStripMenuItem)miItems.DropDownItems["miZoom08"]).Enabled = RingsetAllowedZoom(innerR, width, 0.8);
            ((ToolStripMenuItem)miItems.DropDownItems["miZoom09"]).Enabled = RingsetAllowedZoom(innerR, width, 0.9);
        }

        /// <summary>
        /// Both the innermost radius and the narrowest ring width must stay at or above the RingSet
        /// minimums after scaling. Convert.ToInt32 rounds to the nearest integer, and exact halves
        /// go to the even integer; for example, a radius of 45 at 0.7 gives 31.5, which becomes 32.
        /// </summary>
        private bool RingsetAllowedZoom(int innerR, int minW, double coef)
        {
            return Convert.ToInt32(innerR * coef) >= RingSet.MinimumAllowedInnerRadius
                && Convert.ToInt32(minW * coef) >= RingSet.MinimumAllowedWidth;
        }

        private void Click_miZoom06(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(0.6);
            Invalidate();
        }

        private void Click_miZoom07(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(0.7);
            Invalidate();
        }

        private void Click_miZoom08(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(0.8);
            Invalidate();
        }

        private void Click_miZoom09(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(0.9);
            Invalidate();
        }

        private void Click_miZoom11(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(1.1);
            Invalidate();
        }

        private void Click_miZoom12(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(1.2);
            Invalidate();
        }

        private void Click_miZoom13(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(1.3);
            Invalidate();
        }

        private void Click_miZoom15(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(1.5);
            Invalidate();
        }

        private void Click_miZoom17(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(1.7);
            Invalidate();
        }

        private void Click_miZoom20(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].Zoom(2.0);
            Invalidate();
        }

        private void Click_miAddNewRing(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            Form_DefineNewRing dlgDefNewRing = new Form_DefineNewRing(2, 26);
            if( dlgDefNewRing.ShowDialog() == DialogResult.OK )
            {
                RingSet initRing = dlgDefNewRing.Ring;

                // The new ring shares the touched set's centre. It starts 20 pixels outside the
                // current outermost radius and is twice the minimum allowed width. Its values,
                // colors and sector texts come from the first ring of the dialog's result.
                RingArea ringNew = new RingArea(
                                          this, rings.Center
                                          , rings.OuterMostRadius + 20
                                          , rings.OuterMostRadius + 20 + 2*RingSet.MinimumAllowedWidth
                                          , initRing.Rings[0].Values
                                          );
                ringNew.Colors = initRing.Rings[0].Colors;
                for( int i = 0; i < ringNew.Comments.Count; ++i )
                    ringNew.Comments[i].Text = initRing.Rings[0].Comments[i].Text;
                rings.AddRing(ringNew);
                RenewMover();
                Invalidate();
            }
        }

        private void Click_miDeleteRing(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].RemoveRing(iRingTouched);
            RenewMover();
            Invalidate();
        }

        private void Click_miDeleteRingSet(object sender, EventArgs e)
        {
            // The question uses the set's title when it has one, and falls back to generic wording
            // when the title is null.
            string txtQuestion, title = ringsets[iRingSetTouched].Title;

            if( title != null )
                txtQuestion = "Do you want to delete RingSet \"" + title  + "\" ?";
            else
                txtQuestion = "Do you want to delete the touched RingSet?";

            if( DialogResult.Yes == MessageBox.Show(txtQuestion, "Delete RingSet"
                                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question
                                    , MessageBoxDefaultButton.Button1)
                )
            {
                // The set's tuning form is closed before the set is removed from the list.
                ringsets[iRingSetTouched].CloseTuningForm();
                ringsets.RemoveAt(iRingSetTouched);
                RenewMover();
                Invalidate();
            }
        }

        /*****************************************************/
        /*               Into clipboard                      */
        /*****************************************************/

        private void Click_miRings(object sender, EventArgs e)
        {
            // The clipboard copy is either only the colored rings or the whole set, on the form's
            // background or on white.
            ringsets[iRingSetTouched].IntoClipboard(CopyPart.cpRings, BackColor);
        }

        private void Click_miRingsOnWhite(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].IntoClipboard(CopyPart.cpRings, Color.White);
        }

        private void Click_miRingSet(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].IntoClipboard(CopyPart.cpRingSet, BackColor);
        }

        private void Click_miRingSetOnWhite(object sender, EventArgs e)
        {
            ringsets[iRingSetTouched].IntoClipboard(CopyPart.cpRingSet, Color.White);
        }

        private void Click_miPicture(object sender, EventArgs e)
        {
            FormIntoClipboard(BackColor);
        }

        private void Click_miPictureOnWhite(object sender, EventArgs e)
        {
            FormIntoClipboard(Color.White);
        }

        /// <summary>
        /// Renders all sets into a bitmap of the client size, bottom set first as in OnPaint. The
        /// info panel is not drawn into the picture.
        /// </summary>
        private void FormIntoClipboard(Color back)
        {
            Rectangle rcClient = ClientRectangle;
            Bitmap canvas = new Bitmap(rcClient.Width, ClientRectangle.Height);
            Graphics graphPix = Graphics.FromImage(canvas);
            graphPix.Clear(back);
            for( int i = ringsets.Count - 1; i >= 0; --i )
                ringsets[i].Draw(graphPix);
            graphPix.Dispose();
            Clipboard.Clear();
            // Passing true asks the clipboard to keep the data after the application exits, which
            // is why the bitmap can be disposed right after this call.
            Clipboard.SetDataObject(canvas, true);
            canvas.Dispose();
        }

        /*****************************************************/
        /*               For ring comment                    */
        /*****************************************************/

        private void Click_miHideRingComment(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            // The tuning form, if open, is refreshed so it shows the hidden state.
            rings.Comments[iCmntTouched].Visible = false;
            RenewMover();
            Invalidate();
            if( rings.ParamsForm != null )
                rings.ParamsForm.RefreshView();
        }

        private void Click_miModifyRingComment(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            // Opens the set's tuning dialog, then selects the touched comment in it when the form
            // exists.
            rings.ParametersDialog(this, RenewMover, ParamsChanged
                                         , null, rings.Title, null);
            if( rings.ParamsForm != null )
                rings.ParamsForm.SelectComment(iCmntTouched);
        }

        private void Click_miDeleteRingComment(object sender, EventArgs e)
        {
            // The comment is removed by index, and the mover is rebuilt so it no longer holds the
            // removed object.
            ringsets[iRingSetTouched].RemoveComment(iCmntTouched);
            RenewMover();
            Invalidate();
        }

        private void Click_miRotationAngle(object sender, EventArgs e)
        {
            // The new value takes effect on the next mouse press, where it is passed to
            // mover.Catch.
            bShowAngle = !bShowAngle;
        }

        /*****************************************************/
        /*               For sector comment                  */
        /*****************************************************/

        private void Click_miHideSectorComment(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            rings.Rings[iRingTouched].Comments[iCmntTouched].Visible = false;
            RenewMover();
            Invalidate();
            if( rings.ParamsForm != null )
            {
                rings.ParamsForm.RefreshView();
                // The same ring and sector are selected again in the tuning form after its
                // refresh.
                rings.ParamsForm.SelectRingAndSector(iRingTouched, iCmntTouched);
            }
        }

        private void Click_miModifySectorComment(object sender, EventArgs e)
        {
            RingSet rings = ringsets[iRingSetTouched];
            rings.ParametersDialog(this, RenewMover, ParamsChanged
                                         , null, rings.Title, null);
            if( rings.ParamsForm != null )
                rings.ParamsForm.SelectRingAndSector(iRingTouched, iCmntTouched);
        }

        private void Click_miText(object sender, EventArgs e)
        {
            SectorTextView(RoundPlotTextView.tvText);
        }

        private void Click_miValue(object sender, EventArgs e)
        {
            SectorTextView(RoundPlotTextView.tvValue);
        }

        private void Click_miPercent(object sender, EventArgs e)
        {
            SectorTextView(RoundPlotTextView.tvPercent);
        }

        private void Click_miTextValue(object sender, EventArgs e)
        {
            SectorTextView(RoundPlotTextView.tvTextValue);
        }

        private void Click_miTextPercent(object sender, EventArgs e)
        {
            SectorTextView(RoundPlotTextView.tvTextPercent);
        }

        private void Click_miValuePercent(object sender, EventArgs e)
        {
            SectorTextView(RoundPlotTextView.tvValuePercent);
        }

        private void Click_miTextValuePercent(object sender, EventArgs e)
        {
            SectorTextView(RoundPlotTextView.tvTextValuePercent);
        }

        /// <summary>
        /// Changes the view of the touched sector comment only. The other comments on the ring keep
        /// their own view.
        /// </summary>
        private void SectorTextView(RoundPlotTextView view)
        {
            ringsets[iRingSetTouched].Rings[iRingTouched].Comments[iCmntTouched].TextView = view;
            Invalidate();
        }

        private void Click_miColorSample(object sender, EventArgs e)
        {
            SectorAsSample(Sample.sColor);
            Invalidate();
        }

        private void Click_miFontSample(object sender, EventArgs e)
        {
            SectorAsSample(Sample.sFont);
            Invalidate();
        }

        private void Click_miColorFontSample(object sender, EventArgs e)
        {
            // Color and font are copied in two separate passes over the ring's comments.
            SectorAsSample(Sample.sColor);
            SectorAsSample(Sample.sFont);
            Invalidate();
        }

        private void Click_miRadiusSample(object sender, EventArgs e)
        {
            SectorAsSample(Sample.sRadius);
            Invalidate();
        }

        private void Click_miAngleSample(object sender, EventArgs e)
        {
            SectorAsSample(Sample.sAngle);
            Invalidate();
        }

        private void Click_miTextViewSample(object sender, EventArgs e)
        {
            SectorAsSample(Sample.sTextView);
            Invalidate();
        }

        private void Click_miAllParamsSample(object sender, EventArgs e)
        {
            // Copies every listed property except the angle, as the menu text "All parameters
            // (except angle)" states.
            SectorAsSample(Sample.sColor);  SectorAsSample(Sample.sFont);
            SectorAsSample(Sample.sRadius); SectorAsSample(Sample.sTextView);
            Invalidate();
        }

        /// <summary>
        /// Copies one property of the touched sector comment to every comment on the same ring, the
        /// touched comment included. The list is used by reference, so the changes apply to the
        /// ring's comments directly.
        /// </summary>
        private void SectorAsSample(Sample sampletype)
        {
            List<CommentToRingSector> comms = ringsets[iRingSetTouched].Rings[iRingTouched].Comments;
            CommentToRingSector sample = comms[iCmntTouched];
            switch( sampletype )
            {
                case Sample.sColor:
                    foreach( CommentToRingSector comm in comms )
                        comm.Color = sample.Color;
                    break;
                case Sample.sFont:
                    foreach( CommentToRingSector comm in comms )
                        comm.Font = sample.Font;
                    break;
                case Sample.sRadius:
                    foreach( CommentToRingSector comm in comms )
                        comm.PositionCoefficient = sample.PositionCoefficient;
                    break;
                case Sample.sAngle:
                    foreach( CommentToRingSector comm in comms )
                        comm.Angle = sample.Angle;
                    break;
                case Sample.sTextView:
                    foreach( CommentToRingSector comm in comms )
                        comm.TextView = sample.TextView;
                    break;
            }
        }

        /****************************************************************************************/
        /*                         Creating, Saving and Restoring                               */
        /****************************************************************************************/

        private void CreateInfo(int cx, int cy)
        {
            // The info panel shows cmnts at the given point on a light yellow background.
            info = new TwoColumnInfo(this, new Point(cx, cy), cmnts);
            info.BackColor = Color.LightYellow;
        }

        /// <summary>
        /// Builds the starting picture: one set centred in a 782×683 client area with three rings.
        /// The first has five values from 1 to 16 labelled with day names. The second is 50 pixels
        /// wide, starts 50 pixels beyond the first and has three equal values. The third has ten
        /// values labelled with month names and colored from yellow to blue.
        /// </summary>
        private void DefaultView()
        {
            ClientSize = new Size(782, 683);
            RingSet defset = new RingSet(
                                  this, Auxi_Geometry.Middle(ClientRectangle)
                                  , 40, 90, new double[]{1, 2, 4, 8, 16}
                                  );
            defset.Rings[0].SectorTexts = Auxi_Common.strDays;
            int begin = defset.OuterMostRadius + 50;
            // Math.PI/10 is passed to AddRing together with the radii and values of the second
            // ring.
            defset.AddRing(begin, begin + 50, Math.PI/10, new double[]{3, 3, 3});
            double[] vals2 = new double[]{1,2,3,4,5,6,7,8,9,10};
            // This ring is created at point (0,0) with radii 240 to 290 and then passed to AddRing
            // on the set.
            RingArea ring2 = new RingArea(this, new Point(0,0), 240, 290, vals2);
            ring2.Colors = Auxi_Colours.SmoothColorsList(vals2.Length, Color.Yellow, Color.Blue);
            ring2.SectorTexts = Auxi_Common.strMonths;
            defset.AddRing(ring2);
            ringsets.Add(defset);
        }

        private void RenewMover()
        {
            // The mover is cleared and refilled from the last set to the first, the same order as
            // OnPaint, with position 0 passed each time. The info panel is then inserted at
            // position 0, at the head of the list.
            mover.Clear();
            for( int i = ringsets.Count - 1; i >= 0; --i )
                ringsets[i].IntoMover(mover, 0);
            mover.Insert(0, info);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics dc = e.Graphics;
            // Drawing from the end of the list to the start paints index 0 last, so it is on top.
            // The info panel is drawn after all sets.
            for( int i = ringsets.Count - 1; i >= 0; --i )
                ringsets[i].Draw(dc);
            info.Draw(dc);
        }

        /// <summary>
        /// Writes one MultiString value of six entries: version, client width, client height, info
        /// X, info Y and the number of sets. Each set then writes itself under the name "RS_" plus
        /// its index. Any exception is swallowed, so a failed save does not block closing; the key
        /// is closed in finally.
        /// </summary>
        private void SaveInfoToRegistry()
        {
            string strKey = Form_Main.strRegKey + strAddRegKey;
            RegistryKey key = null;
            try
            {
                key = Registry.CurrentUser.OpenSubKey(strKey, true);
                if( key == null )
                    key = Registry.CurrentUser.CreateSubKey(strKey);
                int nRingSets = ringsets.Count;
                key.SetValue(nameMainParams, new string[]{
                    version.ToString(), ClientSize.Width.ToString(), ClientSize.Height.ToString(),
                    info.Location.X.ToString(), info.Location.Y.ToString(), nRingSets.ToString()
                    }
                    , RegistryValueKind.MultiString);
                for( int i = 0; i < nRingSets; ++i )
                    ringsets[i].IntoRegistry(key, "RS_" + i);
            }
            catch {}
            finally { if (key != null) key.Close(); }
        }

        /// <summary>
        /// Data is restored only when at least six entries exist and the first equals the current
        /// version. Otherwise nothing is loaded, and OnLoad builds the default view. Errors are
        /// swallowed in the same way as when saving.
        /// </summary>
        private void RestoreFromRegistry()
        {
            string strKey = Form_Main.strRegKey + strAddRegKey;
            RegistryKey key = null;
            try
            {
                key = Registry.CurrentUser.OpenSubKey(strKey, true);
                if( key != null )
                {
                    string[] vals = (string[])key.GetValue(nameMainParams);
                    if( vals != null  &&  vals.Length >= 6 )
                    {
                        if( Convert.ToInt32(vals[0]) == version )
                        {
                            ClientSize = Auxi_Convert.IntoSize(vals, 1);
                            // Replaces the info panel made in the constructor with one at the
                            // saved position.
                            CreateInfo(Convert.ToInt32(vals[3]), Convert.ToInt32(vals[4]));
                            int nRingSets = Convert.ToInt32(vals[5]);
                            // Reading from the highest index down and inserting each set at 0
                            // rebuilds the saved order. A set that fails to load (null) is
                            // skipped, and the rest shift up.
                            for( int i = nRingSets - 1; i >= 0; --i )
                            {
                                RingSet ringsetNew = RingSet.FromRegistry(this, key, "RS_" + i);
                                if( ringsetNew != null )
                                    ringsets.Insert(0, ringsetNew);
                            }
                        }
                    }
                    key.Close();
                }
            }
            catch {}
            finally { if (key != null) key.Close(); }
        }

        /// <summary>
        /// Disposes the designer components container, which owns the three context menus, then the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three context menus: one for rings, one for general comments and one for
        /// sector comments. It sets the form's size and double buffering and connects all mouse,
        /// paint, load, closing and menu handlers. Item Name values must match the strings used in
        /// the Items[...] and DropDownItems[...] lookups. Both "Rotation angle On/Off" items share
        /// Click_miRotationAngle, and only the ring menu has an Opening handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuOnRings = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miModifyRings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miHideUnveil = new System.Windows.Forms.ToolStripMenuItem();
            this.miHideSectorComments = new System.Windows.Forms.ToolStripMenuItem();
            this.miUnveilSectorComments = new System.Windows.Forms.ToolStripMenuItem();
            this.miHideGeneralComments = new System.Windows.Forms.ToolStripMenuItem();
            this.miUnveilGeneralComments = new System.Windows.Forms.ToolStripMenuItem();
            this.miBordersSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.miLookingToCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.miFixUnfixAngles = new System.Windows.Forms.ToolStripMenuItem();
            this.miSwitchDrawingDirection = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom06 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom07 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom08 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom09 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom11 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom12 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom13 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom15 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom17 = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoom20 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.miIntoClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.miRings = new System.Windows.Forms.ToolStripMenuItem();
            this.miRingSet = new System.Windows.Forms.ToolStripMenuItem();
            this.miPicture = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.miRingsOnWite = new System.Windows.Forms.ToolStripMenuItem();
            this.miRingSetOnWhite = new System.Windows.Forms.ToolStripMenuItem();
            this.miPictureOnWhite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miRingsUnderneath = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddNewRing = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteRing = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteRingSet = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOnRingComment = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miModifyComment = new System.Windows.Forms.ToolStripMenuItem();
            this.miHideComment = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miSwitchRotationAngle = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOnSectorComment = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miModifySectorComment = new System.Windows.Forms.ToolStripMenuItem();
            this.miHideSectorComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miText = new System.Windows.Forms.ToolStripMenuItem();
            this.miValue = new System.Windows.Forms.ToolStripMenuItem();
            this.miPercent = new System.Windows.Forms.ToolStripMenuItem();
            this.miTextValue = new System.Windows.Forms.ToolStripMenuItem();
            this.miTextPercent = new System.Windows.Forms.ToolStripMenuItem();
            this.miValuePercent = new System.Windows.Forms.ToolStripMenuItem();
            this.miTextValuePercent = new System.Windows.Forms.ToolStripMenuItem();
            this.miAsSample = new System.Windows.Forms.ToolStripMenuItem();
            this.miColorSample = new System.Windows.Forms.ToolStripMenuItem();
            this.miFontSample = new System.Windows.Forms.ToolStripMenuItem();
            this.miColorFontSample = new System.Windows.Forms.ToolStripMenuItem();
            this.miRadiusSample = new System.Windows.Forms.ToolStripMenuItem();
            this.miAngleSample = new System.Windows.Forms.ToolStripMenuItem();
            this.miTextViewSample = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miAllParamsSample = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miRotationAngle = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOnRings.SuspendLayout();
            this.contextMenuOnRingComment.SuspendLayout();
            this.contextMenuOnSectorComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuOnRings
            // 
            this.contextMenuOnRings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miModifyRings,
            this.toolStripSeparator6,
            this.miHideUnveil,
            this.miBordersSwitch,
            this.miLookingToCenter,
            this.miFixUnfixAngles,
            this.miSwitchDrawingDirection,
            this.miZoom,
            this.toolStripSeparator7,
            this.miIntoClipboard,
            this.toolStripSeparator1,
            this.miRingsUnderneath,
            this.miAddNewRing,
            this.miDeleteRing,
            this.miDeleteRingSet});
            this.contextMenuOnRings.Name = "contextMenuOnRings";
            this.contextMenuOnRings.ShowImageMargin = false;
            this.contextMenuOnRings.Size = new System.Drawing.Size(258, 286);
            this.contextMenuOnRings.Opening += new System.ComponentModel.CancelEventHandler(this.OnOpeningMenuOnRings);
            // 
            // miModifyRings
            // 
            this.miModifyRings.Name = "miModifyRings";
            this.miModifyRings.Size = new System.Drawing.Size(257, 22);
            this.miModifyRings.Text = "Modify RingSet...";
            this.miModifyRings.Click += new System.EventHandler(this.Click_miModifyRings);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(254, 6);
            // 
            // miHideUnveil
            // 
            this.miHideUnveil.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHideSectorComments,
            this.miUnveilSectorComments,
            this.miHideGeneralComments,
            this.miUnveilGeneralComments});
            this.miHideUnveil.Name = "miHideUnveil";
            this.miHideUnveil.Size = new System.Drawing.Size(257, 22);
            this.miHideUnveil.Text = "Hide/unveil comments";
            this.miHideUnveil.DropDownOpening += new System.EventHandler(this.DropDownOpening_miHideUnveil);
            // 
            // miHideSectorComments
            // 
            this.miHideSectorComments.Name = "miHideSectorComments";
            this.miHideSectorComments.Size = new System.Drawing.Size(286, 22);
            this.miHideSectorComments.Text = "Hide ring\'s sector comments";
            this.miHideSectorComments.Click += new System.EventHandler(this.Click_miHideSectorComments);
            // 
            // miUnveilSectorComments
            // 
            this.miUnveilSectorComments.Name = "miUnveilSectorComments";
            this.miUnveilSectorComments.Size = new System.Drawing.Size(286, 22);
            this.miUnveilSectorComments.Text = "Unveil ring\'s sector comments";
            this.miUnveilSectorComments.Click += new System.EventHandler(this.Click_miUnveilSectorComments);
            // 
            // miHideGeneralComments
            // 
            this.miHideGeneralComments.Name = "miHideGeneralComments";
            this.miHideGeneralComments.Size = new System.Drawing.Size(286, 22);
            this.miHideGeneralComments.Text = "Hide general comments";
            this.miHideGeneralComments.Click += new System.EventHandler(this.Click_miHideGeneralComments);
            // 
            // miUnveilGeneralComments
            // 
            this.miUnveilGeneralComments.Name = "miUnveilGeneralComments";
            this.miUnveilGeneralComments.Size = new System.Drawing.Size(286, 22);
            this.miUnveilGeneralComments.Text = "Unveil general comments";
            this.miUnveilGeneralComments.Click += new System.EventHandler(this.Click_miUnveilGeneralComments);
            // 
            // miBordersSwitch
            // 
            this.miBordersSwitch.Name = "miBordersSwitch";
            this.miBordersSwitch.Size = new System.Drawing.Size(257, 22);
            this.miBordersSwitch.Text = "Borders On/Off";
            this.miBordersSwitch.Click += new System.EventHandler(this.Click_miBordersSwitch);
            // 
            // miLookingToCenter
            // 
            this.miLookingToCenter.Name = "miLookingToCenter";
            this.miLookingToCenter.Size = new System.Drawing.Size(257, 22);
            this.miLookingToCenter.Text = "Sector texts looking to center";
            this.miLookingToCenter.Click += new System.EventHandler(this.Click_miLookingToCenter);
            // 
            // miFixUnfixAngles
            // 
            this.miFixUnfixAngles.Name = "miFixUnfixAngles";
            this.miFixUnfixAngles.Size = new System.Drawing.Size(257, 22);
            this.miFixUnfixAngles.Text = "Fix/unfix angles on rotation";
            this.miFixUnfixAngles.Click += new System.EventHandler(this.Click_miFixUnfixAngles);
            // 
            // miSwitchDrawingDirection
            // 
            this.miSwitchDrawingDirection.Name = "miSwitchDrawingDirection";
            this.miSwitchDrawingDirection.Size = new System.Drawing.Size(257, 22);
            this.miSwitchDrawingDirection.Text = "Switch ring\'s drawing direction";
            this.miSwitchDrawingDirection.Click += new System.EventHandler(this.Click_miSwitchDrawingDirection);
            // 
            // miZoom
            // 
            this.miZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miZoom06,
            this.miZoom07,
            this.miZoom08,
            this.miZoom09,
            this.miZoom11,
            this.miZoom12,
            this.miZoom13,
            this.miZoom15,
            this.miZoom17,
            this.miZoom20});
            this.miZoom.Name = "miZoom";
            this.miZoom.Size = new System.Drawing.Size(257, 22);
            this.miZoom.Text = "Zoom";
            this.miZoom.DropDownOpening += new System.EventHandler(this.DropDownOpening_miZoom);
            // 
            // miZoom06
            // 
            this.miZoom06.Name = "miZoom06";
            this.miZoom06.Size = new System.Drawing.Size(112, 22);
            this.miZoom06.Text = "0.6";
            this.miZoom06.Click += new System.EventHandler(this.Click_miZoom06);
            // 
            // miZoom07
            // 
            this.miZoom07.Name = "miZoom07";
            this.miZoom07.Size = new System.Drawing.Size(112, 22);
            this.miZoom07.Text = "0.7";
            this.miZoom07.Click += new System.EventHandler(this.Click_miZoom07);
            // 
            // miZoom08
            // 
            this.miZoom08.Name = "miZoom08";
            this.miZoom08.Size = new System.Drawing.Size(112, 22);
            this.miZoom08.Text = "0.8";
            this.miZoom08.Click += new System.EventHandler(this.Click_miZoom08);
            // 
            // miZoom09
            // 
            this.miZoom09.Name = "miZoom09";
            this.miZoom09.Size = new System.Drawing.Size(112, 22);
            this.miZoom09.Text = "0.9";
            this.miZoom09.Click += new System.EventHandler(this.Click_miZoom09);
            // 
            // miZoom11
            // 
            this.miZoom11.Name = "miZoom11";
            this.miZoom11.Size = new System.Drawing.Size(112, 22);
            this.miZoom11.Text = "1.1";
            this.miZoom11.Click += new System.EventHandler(this.Click_miZoom11);
            // 
            // miZoom12
            // 
            this.miZoom12.Name = "miZoom12";
            this.miZoom12.Size = new System.Drawing.Size(112, 22);
            this.miZoom12.Text = "1.2";
            this.miZoom12.Click += new System.EventHandler(this.Click_miZoom12);
            // 
            // miZoom13
            // 
            this.miZoom13.Name = "miZoom13";
            this.miZoom13.Size = new System.Drawing.Size(112, 22);
            this.miZoom13.Text = "1.3";
            this.miZoom13.Click += new System.EventHandler(this.Click_miZoom13);
            // 
            // miZoom15
            // 
            this.miZoom15.Name = "miZoom15";
            this.miZoom15.Size = new System.Drawing.Size(112, 22);
            this.miZoom15.Text = "1.5";
            this.miZoom15.Click += new System.EventHandler(this.Click_miZoom15);
            // 
            // miZoom17
            // 
            this.miZoom17.Name = "miZoom17";
            this.miZoom17.Size = new System.Drawing.Size(112, 22);
            this.miZoom17.Text = "1.7";
            this.miZoom17.Click += new System.EventHandler(this.Click_miZoom17);
            // 
            // miZoom20
            // 
            this.miZoom20.Name = "miZoom20";
            this.miZoom20.Size = new System.Drawing.Size(112, 22);
            this.miZoom20.Text = "2.0";
            this.miZoom20.Click += new System.EventHandler(this.Click_miZoom20);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(254, 6);
            // 
            // miIntoClipboard
            // 
            this.miIntoClipboard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRings,
            this.miRingSet,
            this.miPicture,
            this.toolStripSeparator8,
            this.miRingsOnWite,
            this.miRingSetOnWhite,
            this.miPictureOnWhite});
            this.miIntoClipboard.Name = "miIntoClipboard";
            this.miIntoClipboard.Size = new System.Drawing.Size(257, 22);
            this.miIntoClipboard.Text = "Into Clipboard";
            // 
            // miRings
            // 
            this.miRings.Name = "miRings";
            this.miRings.Size = new System.Drawing.Size(373, 22);
            this.miRings.Text = "Colored rings of touched RingSet";
            this.miRings.Click += new System.EventHandler(this.Click_miRings);
            // 
            // miRingSet
            // 
            this.miRingSet.Name = "miRingSet";
            this.miRingSet.Size = new System.Drawing.Size(373, 22);
            this.miRingSet.Text = "Touched RingSet";
            this.miRingSet.Click += new System.EventHandler(this.Click_miRingSet);
            // 
            // miPicture
            // 
            this.miPicture.Name = "miPicture";
            this.miPicture.Size = new System.Drawing.Size(373, 22);
            this.miPicture.Text = "Picture";
            this.miPicture.Click += new System.EventHandler(this.Click_miPicture);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(370, 6);
            // 
            // miRingsOnWite
            // 
            this.miRingsOnWite.Name = "miRingsOnWite";
            this.miRingsOnWite.Size = new System.Drawing.Size(373, 22);
            this.miRingsOnWite.Text = "Colored rings of touched RingSet (on white)";
            this.miRingsOnWite.Click += new System.EventHandler(this.Click_miRingsOnWhite);
            // 
            // miRingSetOnWhite
            // 
            this.miRingSetOnWhite.Name = "miRingSetOnWhite";
            this.miRingSetOnWhite.Size = new System.Drawing.Size(373, 22);
            this.miRingSetOnWhite.Text = "Touched RingSet (on white)";
            this.miRingSetOnWhite.Click += new System.EventHandler(this.Click_miRingSetOnWhite);
            // 
            // miPictureOnWhite
            // 
            this.miPictureOnWhite.Name = "miPictureOnWhite";
            this.miPictureOnWhite.Size = new System.Drawing.Size(373, 22);
            this.miPictureOnWhite.Text = "Picture (on white)";
            this.miPictureOnWhite.Click += new System.EventHandler(this.Click_miPictureOnWhite);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(254, 6);
            // 
            // miRingsUnderneath
            // 
            this.miRingsUnderneath.Name = "miRingsUnderneath";
            this.miRingsUnderneath.Size = new System.Drawing.Size(257, 22);
            this.miRingsUnderneath.Text = "Send RingSet underneath";
            this.miRingsUnderneath.Click += new System.EventHandler(this.Click_miRingsUnderneath);
            // 
            // miAddNewRing
            // 
            this.miAddNewRing.Name = "miAddNewRing";
            this.miAddNewRing.Size = new System.Drawing.Size(257, 22);
            this.miAddNewRing.Text = "Add new ring...";
            this.miAddNewRing.Click += new System.EventHandler(this.Click_miAddNewRing);
            // 
            // miDeleteRing
            // 
            this.miDeleteRing.Name = "miDeleteRing";
            this.miDeleteRing.Size = new System.Drawing.Size(257, 22);
            this.miDeleteRing.Text = "Delete ring";
            this.miDeleteRing.Click += new System.EventHandler(this.Click_miDeleteRing);
            // 
            // miDeleteRingSet
            // 
            this.miDeleteRingSet.Name = "miDeleteRingSet";
            this.miDeleteRingSet.Size = new System.Drawing.Size(257, 22);
            this.miDeleteRingSet.Text = "Delete RingSet";
            this.miDeleteRingSet.Click += new System.EventHandler(this.Click_miDeleteRingSet);
            // 
            // contextMenuOnRingComment
            // 
            this.contextMenuOnRingComment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miModifyComment,
            this.miHideComment,
            this.miDeleteComment,
            this.toolStripSeparator2,
            this.miSwitchRotationAngle});
            this.contextMenuOnRingComment.Name = "contextMenuOnCircleComment";
            this.contextMenuOnRingComment.ShowImageMargin = false;
            this.contextMenuOnRingComment.Size = new System.Drawing.Size(210, 98);
            // 
            // miModifyComment
            // 
            this.miModifyComment.Name = "miModifyComment";
            this.miModifyComment.Size = new System.Drawing.Size(209, 22);
            this.miModifyComment.Text = "Modify comment...";
            this.miModifyComment.Click += new System.EventHandler(this.Click_miModifyRingComment);
            // 
            // miHideComment
            // 
            this.miHideComment.Name = "miHideComment";
            this.miHideComment.Size = new System.Drawing.Size(209, 22);
            this.miHideComment.Text = "Hide comment";
            this.miHideComment.Click += new System.EventHandler(this.Click_miHideRingComment);
            // 
            // miDeleteComment
            // 
            this.miDeleteComment.Name = "miDeleteComment";
            this.miDeleteComment.Size = new System.Drawing.Size(209, 22);
            this.miDeleteComment.Text = "Delete comment";
            this.miDeleteComment.Click += new System.EventHandler(this.Click_miDeleteRingComment);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(206, 6);
            // 
            // miSwitchRotationAngle
            // 
            this.miSwitchRotationAngle.Name = "miSwitchRotationAngle";
            this.miSwitchRotationAngle.Size = new System.Drawing.Size(209, 22);
            this.miSwitchRotationAngle.Text = "Rotation angle On/Off";
            this.miSwitchRotationAngle.Click += new System.EventHandler(this.Click_miRotationAngle);
            // 
            // contextMenuOnSectorComment
            // 
            this.contextMenuOnSectorComment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miModifySectorComment,
            this.miHideSectorComment,
            this.toolStripSeparator3,
            this.miView,
            this.miAsSample,
            this.toolStripSeparator4,
            this.miRotationAngle});
            this.contextMenuOnSectorComment.Name = "contextMenuOnSegmentComment";
            this.contextMenuOnSectorComment.ShowImageMargin = false;
            this.contextMenuOnSectorComment.Size = new System.Drawing.Size(210, 126);
            // 
            // miModifySectorComment
            // 
            this.miModifySectorComment.Name = "miModifySectorComment";
            this.miModifySectorComment.Size = new System.Drawing.Size(209, 22);
            this.miModifySectorComment.Text = "Modify comment...";
            this.miModifySectorComment.Click += new System.EventHandler(this.Click_miModifySectorComment);
            // 
            // miHideSectorComment
            // 
            this.miHideSectorComment.Name = "miHideSectorComment";
            this.miHideSectorComment.Size = new System.Drawing.Size(209, 22);
            this.miHideSectorComment.Text = "Hide comment";
            this.miHideSectorComment.Click += new System.EventHandler(this.Click_miHideSectorComment);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(206, 6);
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miText,
            this.miValue,
            this.miPercent,
            this.miTextValue,
            this.miTextPercent,
            this.miValuePercent,
            this.miTextValuePercent});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(209, 22);
            this.miView.Text = "Comment\'s view";
            // 
            // miText
            // 
            this.miText.Name = "miText";
            this.miText.Size = new System.Drawing.Size(237, 22);
            this.miText.Text = "Text";
            this.miText.Click += new System.EventHandler(this.Click_miText);
            // 
            // miValue
            // 
            this.miValue.Name = "miValue";
            this.miValue.Size = new System.Drawing.Size(237, 22);
            this.miValue.Text = "Value";
            this.miValue.Click += new System.EventHandler(this.Click_miValue);
            // 
            // miPercent
            // 
            this.miPercent.Name = "miPercent";
            this.miPercent.Size = new System.Drawing.Size(237, 22);
            this.miPercent.Text = "Percent";
            this.miPercent.Click += new System.EventHandler(this.Click_miPercent);
            // 
            // miTextValue
            // 
            this.miTextValue.Name = "miTextValue";
            this.miTextValue.Size = new System.Drawing.Size(237, 22);
            this.miTextValue.Text = "Text (value)";
            this.miTextValue.Click += new System.EventHandler(this.Click_miTextValue);
            // 
            // miTextPercent
            // 
            this.miTextPercent.Name = "miTextPercent";
            this.miTextPercent.Size = new System.Drawing.Size(237, 22);
            this.miTextPercent.Text = "Text (percent)";
            this.miTextPercent.Click += new System.EventHandler(this.Click_miTextPercent);
            // 
            // miValuePercent
            // 
            this.miValuePercent.Name = "miValuePercent";
            this.miValuePercent.Size = new System.Drawing.Size(237, 22);
            this.miValuePercent.Text = "Value (percent)";
            this.miValuePercent.Click += new System.EventHandler(this.Click_miValuePercent);
            // 
            // miTextValuePercent
            // 
            this.miTextValuePercent.Name = "miTextValuePercent";
            this.miTextValuePercent.Size = new System.Drawing.Size(237, 22);
            this.miTextValuePercent.Text = "Text - value (percent)";
            this.miTextValuePercent.Click += new System.EventHandler(this.Click_miTextValuePercent);
            // 
            // miAsSample
            // 
            this.miAsSample.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miColorSample,
            this.miFontSample,
            this.miColorFontSample,
            this.miRadiusSample,
            this.miAngleSample,
            this.miTextViewSample,
            this.toolStripSeparator5,
            this.miAllParamsSample});
            this.miAsSample.Name = "miAsSample";
            this.miAsSample.Size = new System.Drawing.Size(209, 22);
            this.miAsSample.Text = "Use as sample";
            // 
            // miColorSample
            // 
            this.miColorSample.Name = "miColorSample";
            this.miColorSample.Size = new System.Drawing.Size(284, 22);
            this.miColorSample.Text = "Color";
            this.miColorSample.Click += new System.EventHandler(this.Click_miColorSample);
            // 
            // miFontSample
            // 
            this.miFontSample.Name = "miFontSample";
            this.miFontSample.Size = new System.Drawing.Size(284, 22);
            this.miFontSample.Text = "Font";
            this.miFontSample.Click += new System.EventHandler(this.Click_miFontSample);
            // 
            // miColorFontSample
            // 
            this.miColorFontSample.Name = "miColorFontSample";
            this.miColorFontSample.Size = new System.Drawing.Size(284, 22);
            this.miColorFontSample.Text = "Color + Font";
            this.miColorFontSample.Click += new System.EventHandler(this.Click_miColorFontSample);
            // 
            // miRadiusSample
            // 
            this.miRadiusSample.Name = "miRadiusSample";
            this.miRadiusSample.Size = new System.Drawing.Size(284, 22);
            this.miRadiusSample.Text = "Radius";
            this.miRadiusSample.Click += new System.EventHandler(this.Click_miRadiusSample);
            // 
            // miAngleSample
            // 
            this.miAngleSample.Name = "miAngleSample";
            this.miAngleSample.Size = new System.Drawing.Size(284, 22);
            this.miAngleSample.Text = "Angle";
            this.miAngleSample.Click += new System.EventHandler(this.Click_miAngleSample);
            // 
            // miTextViewSample
            // 
            this.miTextViewSample.Name = "miTextViewSample";
            this.miTextViewSample.Size = new System.Drawing.Size(284, 22);
            this.miTextViewSample.Text = "Text view";
            this.miTextViewSample.Click += new System.EventHandler(this.Click_miTextViewSample);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(281, 6);
            // 
            // miAllParamsSample
            // 
            this.miAllParamsSample.Name = "miAllParamsSample";
            this.miAllParamsSample.Size = new System.Drawing.Size(284, 22);
            this.miAllParamsSample.Text = "All parameters (except angle)";
            this.miAllParamsSample.Click += new System.EventHandler(this.Click_miAllParamsSample);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(206, 6);
            // 
            // miRotationAngle
            // 
            this.miRotationAngle.Name = "miRotationAngle";
            this.miRotationAngle.Size = new System.Drawing.Size(209, 22);
            this.miRotationAngle.Text = "Rotation angle On/Off";
            this.miRotationAngle.Click += new System.EventHandler(this.Click_miRotationAngle);
            // 
            // Form_RingSets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 588);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RingSets";
            this.Text = "Sets of rings";
            this.Load += new System.EventHandler(this.OnLoad);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ContextMenuStripChanged += new System.EventHandler(this.OnContextMenuChanged);
            this.MouseCaptureChanged += new System.EventHandler(this.OnMouseCaptureChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.contextMenuOnRings.ResumeLayout(false);
            this.contextMenuOnRingComment.ResumeLayout(false);
            this.contextMenuOnSectorComment.ResumeLayout(false);
            this.ResumeLayout(false);

        }


    }
}
