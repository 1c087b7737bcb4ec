using System;

namespace MoveGraphLibrary
{
// parameters of a scale that its owner keeps out of the user's reach
[Flags]
public enum Immutable { None = 0, ValuesFont = 1, NumbersPlacement = 2, Colours = 4 };
}
