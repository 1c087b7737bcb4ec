namespace MoveGraphLibrary
{
// how the nodes of a Profile are drawn: as small circles or as their numbers
public enum NodeShape { Circle, Num };
}
