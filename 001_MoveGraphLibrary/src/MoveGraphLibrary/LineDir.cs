/*
 * Names the two line directions, horizontal and vertical.
 */
namespace MoveGraphLibrary
{
public enum LineDir { Hor, Ver };
}
