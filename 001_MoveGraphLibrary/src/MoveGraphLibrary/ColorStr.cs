/*
 * Declares an enum whose only value is IN_ROWS.
 */
namespace MoveGraphLibrary
{
public enum ColorStr { IN_ROWS };
}
