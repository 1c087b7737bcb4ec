/*
 * Four compass sides; Up and Right are aliases for N and E.
 */
namespace MoveGraphLibrary
{
public enum Side { N, S, E, W, Up = N, Right = E };
}
