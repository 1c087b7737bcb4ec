/*
 * Wraps exactly one chart object from the library (a pie chart, ring set or bar chart) and
 * forwards each drawing, hit-testing, visibility and mover call to it. The constructor used
 * records a tag and fills the matching field, leaving the other two null, and every method
 * switches on that tag so it only touches that field. Border, text-angle, direction and
 * sector-comment switches cover only pie charts and ring sets, so for a bar chart they do nothing.
 * Ring-related calls take a ring index that only ring sets use.
 */
using System.Drawing;
using System.Windows.Forms;

using mvg = MoveGraphLibrary;

namespace Test_MoveGraphLibrary {

public class SingleElem
{
    MedleyElem rotelem;
    mvg.PieChart piechart;
    mvg.RingSet ringset;
    mvg.BarChart barchart;

    /// <summary>
    /// Each constructor sets the tag together with its one field and nulls the rest, so tag and
    /// non-null field always agree.
    /// </summary>
    public SingleElem(mvg.PieChart  pie) {  rotelem = MedleyElem.  PieChart;
                                            piechart = pie;          ringset = null;
                                            barchart = null; }

    public SingleElem(mvg.RingSet    rs) {  rotelem = MedleyElem.    RingSet;
                                            piechart = null; ringset = rs;
                                            barchart = null; }

    public SingleElem(mvg.BarChart   bc) {  rotelem = MedleyElem.   BarChart;
                                            piechart = null;   ringset = null;
                                            barchart = bc; }

    public MedleyElem ElementType { get { return rotelem; } }

    public mvg.PieChart  PieChart { get { return piechart; } }
    public mvg.RingSet    RingSet { get { return ringset; } }
    public mvg.BarChart  BarChart { get { return barchart; } }

	/// <summary>
	/// Pie charts and ring sets use their whole-shape Inside test, while a bar chart tests only its
	/// main area. The false start value is returned only if the tag matches no case.
	/// </summary>
	public bool InsideMainArea(Point pt) {
        bool b = false;
        switch ( rotelem ) {
          case MedleyElem.PieChart: b = piechart.Inside( pt ); break;
          case MedleyElem.RingSet : b = ringset.Inside(  pt ); break;
          case MedleyElem.BarChart: b = barchart.InsideMainArea( pt ); break;
        }
        return b; }

    /// <summary>
    /// As in the hit test, the empty start value is kept only when no case matches.
    /// </summary>
    public string Title { get { string t = "";
                                switch ( rotelem ) {
                                  case MedleyElem.PieChart: t = piechart.Title;
                                                            break;
                                  case MedleyElem.RingSet : t = ringset.Title;
                                                            break;
                                  case MedleyElem.BarChart: t = barchart.Title;
                                                            break; }
                                return t; } }

    /// <summary>
    /// After toggling the flag, an open parameters form refreshes its borders part so it shows the
    /// new state. A bar chart is left unchanged.
    /// </summary>
    public void SwitchBorders() { switch ( rotelem ) {

        case MedleyElem.PieChart : piechart.ShowBorders = ! piechart.ShowBorders;
            if ( piechart.ParamsForm != null ) {
                  piechart.ParamsForm.RefreshViewPart( mvg.ViewPart.LbsBorders); }
                  break;

        case MedleyElem.RingSet  : ringset.ShowBorders = ! ringset.ShowBorders;
            if ( ringset.ParamsForm != null ) {
                  ringset.ParamsForm.RefreshViewPart( mvg.ViewPart.LbsBorders); }
                  break; } }

    /// <summary>
    /// A pie chart toggles one chart-wide flag and ignores iRing. A ring set toggles the flag on
    /// ring iRing, which must be a valid index into Rings. Its form is refreshed only when it is
    /// showing that same ring: for example, iRing 2 while the form shows ring 0 toggles the ring
    /// but leaves the form as it is.
    /// </summary>
    public void SwitchFixingAngles( int iRing ) {

        switch ( rotelem ) {

        case MedleyElem.PieChart: piechart.FixedSectorTextsAngles =
                                             ! piechart.FixedSectorTextsAngles;
            if ( piechart.ParamsForm != null ) {
                  piechart.ParamsForm.RefreshViewPart( mvg.ViewPart.DptsDirTurn); }
                  break;

        case MedleyElem.RingSet : mvg.RingArea ra = ringset.Rings[ iRing];
                         ra.FixedSectorTextsAngles = ! ra.FixedSectorTextsAngles;
            if ( ringset.ParamsForm != null ) { if ( iRing == ringset.ParamsForm.CurrentRingNumber ) {
                  ringset.ParamsForm.RefreshViewPart( mvg.ViewPart.DptsDirTurn); }}
                  break; } }

    /// <summary>
    /// iRing is read only for ring sets; a pie chart reverses its whole drawing direction.
    /// </summary>
    public void SwitchDrawingDirection( int iRing) { switch ( rotelem ) {

        case MedleyElem.  PieChart: piechart.ChangeDrawingDirection(); break;
        case MedleyElem.    RingSet: ringset.Rings[ iRing].
                                                       ChangeDrawingDirection(); break; } }

    /// <summary>
    /// Sector comments are per ring in a ring set but chart-wide in a pie chart; bar charts have no
    /// case here.
    /// </summary>
    public void HideSectorCmnts( int iRing) { switch ( rotelem ) {

        case MedleyElem.PieChart: piechart.SectorCommentsVisibility = false; break;
        case MedleyElem.RingSet : ringset.Rings[ iRing].CommentsVisibility = false; break; } }

    public void UnveilSectorCmnts( int iRing) { switch ( rotelem ) {

        case MedleyElem.PieChart: piechart.SectorCommentsVisibility = true; break;
        case MedleyElem.RingSet : ringset.Rings[ iRing].CommentsVisibility = true; break; } }

    /// <summary>
    /// Unlike the sector-comment switches, general comments exist for all three chart kinds.
    /// </summary>
    public void HideGeneralCmnts() { switch ( rotelem ) {

        case MedleyElem.PieChart: piechart.CommentsVisibility = false; break;
        case MedleyElem.RingSet : ringset.CommentsVisibility = false; break;
        case MedleyElem.BarChart: barchart.CommentsVisibility = false; break; } }

    public void UnveilGeneralCmnts() { switch ( rotelem ) {

        case MedleyElem.PieChart: piechart.CommentsVisibility = true; break;
        case MedleyElem.RingSet : ringset.CommentsVisibility = true; break;
        case MedleyElem.BarChart: barchart.CommentsVisibility = true; break; } }

    public void CloseTuningForms() { switch ( rotelem ) {

        case MedleyElem.  PieChart: piechart.CloseTuningForm(); break;
        case MedleyElem.    RingSet: ringset.CloseTuningForm(); break;
        // The bar chart's method is the plural CloseTuningForms; the other two use the singular.
        case MedleyElem.  BarChart:barchart.CloseTuningForms(); break; } }

    public void Draw( Graphics grfx) { switch ( rotelem) {

        case MedleyElem.  PieChart: piechart.Draw( grfx); break;
        case MedleyElem.    RingSet: ringset.Draw( grfx); break;
        case MedleyElem.  BarChart:barchart.Draw( grfx); break; } }

    /// <summary>
    /// The guard accepts iPos from 0 through mover.Count inclusive. For example, with Count 5, an
    /// iPos of 5 is passed on, while 6 or -1 returns silently without changing the mover.
    /// </summary>
    public void IntoMover( mvg.Mover mover, int iPos) {

        if (( iPos < 0)||( mover.Count < iPos)) { return; }

        switch ( rotelem) {

        case MedleyElem.  PieChart: piechart.IntoMover( mover, iPos); break;
        case MedleyElem.    RingSet: ringset.IntoMover( mover, iPos); break;
        case MedleyElem.  BarChart:barchart.IntoMover( mover, iPos); break; } }
} }
