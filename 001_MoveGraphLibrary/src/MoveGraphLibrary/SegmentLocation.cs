namespace MoveGraphLibrary
{
// which segments of a drawn function are shown: Partly_Inside draws the parts inside the area
public enum SegmentLocation { Partly_Inside };
}
