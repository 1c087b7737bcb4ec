namespace MoveGraphLibrary
{
// where a text stands: in the hole of the ring, on the ring itself, or beyond its outer border
public enum PosToRing { Inside, InRing, Outside };
}
