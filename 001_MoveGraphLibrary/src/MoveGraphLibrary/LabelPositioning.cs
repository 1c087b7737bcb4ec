namespace MoveGraphLibrary
{
// Floating: at a part of the line's length from its LT end; Fixed: at a distance beyond one of its ends
public enum LabelPositioning { Floating, Fixed };
}
