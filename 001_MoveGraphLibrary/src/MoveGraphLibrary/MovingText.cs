/*
 * Declares three values, None, Linear and Circular, with no behaviour attached.
 */
namespace MoveGraphLibrary
{
public enum MovingText { None, Linear, Circular };
}
