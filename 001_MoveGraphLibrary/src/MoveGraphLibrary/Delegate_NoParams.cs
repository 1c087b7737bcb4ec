/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace MoveGraphLibrary
{
public delegate void Delegate_NoParams();
}
