namespace MoveGraphLibrary
{
// row-major 3x3: the points of a text frame, also the indices of TextGeometry's result
public enum TextBasicPoint { NW, N, NE, W, M, E, SW, S, SE };
}
