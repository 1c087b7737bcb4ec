/*
 * Five sample kinds: colour, font, radius, angle and text view.
 */
namespace Test_MoveGraphLibrary
{
public enum Sample { sColor, sFont, sRadius, sAngle, sTextView };
}
