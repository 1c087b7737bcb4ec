/*
 * Shows three editable profiles: one inside a fixed rectangle that the form frames itself, and two
 * tied to the main area of a movable, resizable plot with scales. A Mover holds the plot, the
 * profiles, the info block and the covers button, and RenewMover rebuilds that list whenever
 * scales or their visibility change. A left press first tries to select or insert a profile node
 * and then goes to the mover. A right release picks a context menu, which OnContextMenuChanged
 * shows at the release point. OnMouseMove keeps the two plot profiles on the plot's main area
 * after every move.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using MoveGraphLibrary;

namespace Test_MoveGraphLibrary
{
public partial class Form_Profiles : Form
{
    private MSPlot
        area;
    /// <summary>
    /// profile[0] keeps its own rectangle, while profile[1] and profile[2] are kept on the plot's
    /// main area by the constructor and OnMouseMove.
    /// </summary>
    private Profile[] profile = new Profile[3];
    private bool bShowAngle = true;
    private Point ptMouse_Up;
    /// <summary>
    /// Recorded on a right release over a scale and read by the flip and hide menu items to pick
    /// the vertical or horizontal scale.
    /// </summary>
    private LineDir dirTouched;

    private Mover
        mover;
    private bool
        bShowCovers;
    private TwoColumnInfo
        info;
    /// <summary>
    /// Pairs of strings, an action on the left and its effect on the right, handed to
    /// TwoColumnInfo.
    /// </summary>
    private string[] cmnts = new string[] {
        "L_Press on any object ",           "- to move it",
        "L_Press on border or corner ",     "- to resize area",
        "L_Press on the profile ",          "- to add new node",
        "R_Press on comment ",              "- to rotate",
        "R_Press on node or scale ",        "- to open context menu",
        "L_DblClick on area or scale ",     "- to open tuning form"
    };

    //----------------------------------------------------------------------

    public Form_Profiles ()
    {
        InitializeComponent();

        // The mover must exist before RenewMover fills it at the end of the constructor.
        mover = new Mover(this);
        CreateInfo( 12, 430);

        Rectangle r = new Rectangle(40, 60, 180, 140);
        Point[] prof_pt;

        // Three nodes in pixels: the bottom-left corner of r (40, 200), the middle of r and the
        // bottom-right corner (220, 200).
        prof_pt = new Point[3];
        prof_pt[0] =                new Point( r.Left, r.Bottom );
        prof_pt[1] = Auxi_Geometry.Middle( r );
        prof_pt[2] =                new Point( r.Right, r.Bottom );
        profile[0] = new Profile( r, new ValuesOnBorders( 0, 1, 1, 0),
                                  prof_pt, NodeShape.Circle, 3 );
        profile[0].Selected = 0;
        profile[0].LinesPen = Pens.DarkGreen;

        area = new MSPlot(
            this, new Rectangle(240, 30, 500, 430),
            Side.Right, 0, 100, GridOrigin.Left, 20.0,
            Side.Up, 1, 0, GridOrigin.Left, 0.25
        );
        area.AddComment( 0.25, 0.06, "Two profiles in one area", Font, 0.0, Color.Red );
        area.VerScales[0].ImmutableParams = Immutable.ValuesFont |
                                            Immutable.NumbersPlacement |
                                            Immutable.Colours;
        area.HorScales[0].ImmutableParams = Immutable.ValuesFont |
                                            Immutable.NumbersPlacement |
                                            Immutable.Colours;
        area.VerScales[0].ValuesFormat = "F2";
        double[] prof_x, prof_y;
        Point[] ptProf;
        // Values at the borders of the plot's main area, so profiles 1 and 2 get their node values
        // in plot units.
        ValuesOnBorders 
            ctrValues  = area.ControllersValuesOnBorders;
        // Fractions from 0 to 1 are mapped linearly between the border values; if Left were 0 and
        // Right 100, the x fraction 0.58 would become 58.
        prof_x = new double[] { 0.0, 0.4, 0.5, 0.58, 0.7, 0.75, 0.79, 0.9, 1.0 } ;
        prof_y = new double[] { 0.0, 0.2, 0.5, 0.31, 0.4, 0.46, 0.31, 0.8, 0.74} ;
        int npoints, i;
        // Guards against x and y arrays of unequal length by using only the shorter count.
        npoints = Math.Min( prof_x.Length, prof_y.Length );
        for ( i = 0; i < npoints; i++ ) {
            prof_x[i] = ctrValues.Left   + prof_x[i] * ( ctrValues.Right - ctrValues.Left );
            prof_y[i] = ctrValues.Bottom + prof_y[i] * ( ctrValues.Top   - ctrValues.Bottom );
        }
        profile[1] = new Profile( r, ctrValues,
                                  prof_x, prof_y, NodeShape.Circle, 3 );
        // Ten nodes given in pixels relative to r, forming a stepped line that ends 24 pixels
        // above r's bottom-right corner.
        ptProf = new Point[10];
        ptProf[0] = new Point( r.Left, (r.Top + r.Bottom)/2 );
        ptProf[1] = new Point( r.Left, r.Top + r.Height*5/8 );
        ptProf[2] = new Point( r.Left + r.Width/4, r.Top + r.Height*5/8 );
        ptProf[3] = new Point( r.Left + r.Width/4, r.Top + r.Height*3/8 );
        ptProf[4] = new Point( r.Left + r.Width*3/5, r.Top + r.Height*3/8 );
        ptProf[5] = new Point( r.Left + r.Width*3/5, r.Top + r.Height*6/8 );
        ptProf[6] = new Point( r.Left + r.Width*3/4, r.Top + r.Height*6/8 );
        ptProf[7] = new Point( r.Left + r.Width*3/4, r.Top + r.Height/8   );
        ptProf[8] = new Point( r.Left + r.Width*8/9, r.Top + r.Height*2/3 );
        ptProf[9] = new Point( r.Right, r.Bottom-24);
        profile[2] = new Profile( r, ctrValues,
                                  ptProf, NodeShape.Num, 3 );
        profile[2].LinesPen = Pens.DarkGreen;
        profile[2].DotsColor = Color.DarkGreen;
        // Both plot profiles get the plot's main area here, so OnMouseMove can later compare the
        // two rectangles.
        profile[1].Area = area.MainArea.Area;
        profile[2].Area = area.MainArea.Area;

        RenewMover();
    }

    //----------------------------------------------------------------------
    private void CreateInfo (int cx, int cy) 
    {
        info = new TwoColumnInfo(this, new Point(cx, cy), cmnts);
        info.BackColor = Color.FromArgb(0xFF, 0xFF, 0xDE);
    }
    //----------------------------------------------------------------------
    private void RenewMover ()
    {
        // Each Insert(0, ...) puts its object at the front of the list, so the covers button ends
        // up first, then info, the profiles and the plot's elements.
        mover.Clear();
        area.IntoMover( mover, 0 );
        foreach (var p in profile) 
            mover.Insert(0, p);
        mover.Insert(0, info);
        mover.Insert(0, buttonCovers);
    }

    //----------------------------------------------------------------------

    private void OnPaint(object sender, PaintEventArgs e)
    {
        // Drawing order matters: the plot is painted before profiles 1 and 2 so their lines and
        // nodes lie on top of it, and covers come last.
        Graphics graph = e.Graphics;
        using (Pen pen = new Pen(Auxi_Colours.FrameColor))
        {
            graph.DrawRectangle(pen, profile[0].Area);
        }
        profile[0].Draw(graph);
        area.Draw(graph);
        profile[1].Draw(graph);
        profile[2].Draw(graph);
        info.Draw(graph);
        if (bShowCovers) 
            mover.DrawCovers(graph);
    }

    private void OnMouseDown(object sender, MouseEventArgs mea)
    {
        // Profiles are tried in turn; a press on a node selects it, otherwise InsertNewDot may add
        // one there, and the first profile giving an index of 0 or more stops the search. The
        // mover gets the press in either case.
        if (mea.Button == MouseButtons.Left) {
            int i, ip;
            for ( i = 0; i < profile.Length; i++ ) {
                ip = profile[i].InsideDot(mea.Location);
                if (ip < 0) ip = profile[i].InsertNewDot(mea.Location);
                if (ip >= 0) {
                    profile[i].Selected = ip;
                    break;
                }
            }
            mover.Catch(mea.Location);
        } 
        else if (mea.Button == MouseButtons.Right)
            if (mover.Catch(mea.Location, mea.Button) && mover.CaughtSource is TextMR)
                (mover.CaughtSource as TextMR).AngleLabel( bShowAngle );

        // Clearing the menu on every press makes the assignment in OnMouseUp a real change, so
        // ContextMenuStripChanged fires and the menu is shown.
        ContextMenuStrip = null;
    }
    private void OnMouseUp (object sender, MouseEventArgs mea)
    {
        if (mea.Button == MouseButtons.Right && mover.Caught) {
            // Kept for OnContextMenuChanged, which shows the menu at this point.
            ptMouse_Up = mea.Location;
            if (mover.CaughtSource is Profile) {
                int i;
                for ( i = 0; i < profile.Length; i++ ) {
                    // Only inner nodes qualify; the first node (0) and the last (DotNumber - 1)
                    // cannot be deleted. The found indices stay in fields for Click_miDeleteNode.
                    iDotToDel = profile[i].InsideDot(mea.Location);
                    if (0 < iDotToDel && iDotToDel < profile[i].DotNumber - 1 ) {
                        ContextMenuStrip = contextMenuOnDot;
                        iProfilePressed = i;
                        break;
                    }
                }
            } else if (mover.CaughtSource is NumScale) {
                dirTouched = area.InsideAnyVerScale(ptMouse_Up)  
                           ? LineDir.Ver 
                           : LineDir.Hor;
                ContextMenuStrip = contextMenuOnScale;
            } else 
                ContextMenuStrip = null;
        }
        // The mover is released on every button-up, whether or not a menu was chosen.
        mover.Release();
    }
    private void OnMouseMove(object sender, MouseEventArgs mea)
    {
        mover.Move(mea.Location);

        // If the main area kept its size, the plot was moved, and both profiles shift by the
        // offset; for example, Left going from 300 to 320 and Top from 50 to 40 gives deltaX 20
        // and deltaY -10. A change in size means a resize, so the area is reassigned instead.
        if (area.MainArea.Area != profile[1].Area) {
            if (area.MainArea.Area.Width == profile[1].Area.Width &&
                area.MainArea.Area.Height == profile[1].Area.Height)
            {
                int deltaX, deltaY;
                deltaX = area.MainArea.Area.Left - profile[1].Area.Left;
                deltaY = area.MainArea.Area.Top - profile[1].Area.Top;
                profile[1].Move( deltaX, deltaY );
                profile[2].Move( deltaX, deltaY );
            } else {
                profile[1].Area = area.MainArea.Area;
                profile[2].Area = area.MainArea.Area;
            }
        }

        // Repaints only while an object is caught, not on every idle mouse move.
        if (mover.Caught)
            Invalidate();
    }
    private void OnContextMenuChanged (object sender, EventArgs e)
    {
        // ptMouse_Up is in client coordinates, so it is converted to screen coordinates for Show.
        if (ContextMenuStrip != null)
            ContextMenuStrip.Show(PointToScreen(ptMouse_Up));
    }
    private void OnMouseCaptureChanged (object sender, EventArgs e)
    {
        // Losing mouse capture drops any pending menu.
        ContextMenuStrip = null;
    }
    private void OnMouseDoubleClick (object sender, MouseEventArgs mea)
    {
        // A double click on the plot or on a scale opens that object's parameters dialog.
        // RenewMover is passed so the mover list can be rebuilt after scale changes, and
        // ParametersChanged is passed to repaint.
        if (mover.Catch(mea.Location, MouseButtons.Left)) {
            int iCaught = mover.CaughtObject;
            if (mover[iCaught].Source is MSPlot) {
                area.ParametersDialog( this, 
                    new Delegate_NoParams(this.RenewMover), 
                    new EventHandler(this.ParametersChanged));
            } else 
                if (mover[iCaught].Source is NumScale)
                    (mover[iCaught].Source as NumScale).ParametersDialog( this, 
                        new Delegate_NoParams(this.RenewMover), 
                        new EventHandler(this.ParametersChanged));
        }
    }
    private void ParametersChanged (object sender, EventArgs ea)
    {
        Invalidate();
    }
    //----------------------------------------------------------------------
    private void Click_btnCovers (object sender, EventArgs e)
    {
        bShowCovers = !bShowCovers;
        Invalidate();
    }
    /// <summary>
    /// Both are set in OnMouseUp before the node menu is shown.
    /// </summary>
    int iProfilePressed;
    int iDotToDel;
    private void Click_miDeleteNode (object sender, EventArgs e)
    {
        // After removing a node, a selected index above it shifts down by one: removing node 3
        // while Selected is 5 leaves Selected at 4.
        if (0 < iDotToDel && iDotToDel < profile[iProfilePressed].DotNumber-1) {
            profile[iProfilePressed].RemoveAt( iDotToDel );
            if (iDotToDel < profile[iProfilePressed].Selected)
                --profile[iProfilePressed].Selected;
            Invalidate();
        }
    }
    private void Click_miFlipScale (object sender, EventArgs e)
    {
        // Acts on scale 0 in the direction recorded by OnMouseUp.
        if (dirTouched == LineDir.Ver)
            area.FlipVerScale(0);
        else 
            area.FlipHorScale(0);
        Invalidate();
    }
    private void Click_miHideScale (object sender, EventArgs e)
    {
        if (dirTouched == LineDir.Ver)
            area.VerScales[0].Visible = false;
        else
            area.HorScales[0].Visible = false;
        // An open parameters form is refreshed so it reflects the hidden scale, and the mover list
        // is rebuilt to match the new visibility.
        if (area.ParamsForm != null)
            area.ParamsForm.RefreshView();
        RenewMover();
        Invalidate();
    }

}

} // namespace 
