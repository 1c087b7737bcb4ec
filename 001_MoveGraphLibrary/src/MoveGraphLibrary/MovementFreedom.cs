/*
 * Directions a caught contour apex may be dragged in; for WE and NS Mover zeroes the blocked axis.
 */
namespace MoveGraphLibrary
{
public enum MovementFreedom { None, WE, NS, Any };
}
