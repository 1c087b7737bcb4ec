/*
 * Tells the rectangle Contour whether to add eight resizing apexes or only the body.
 */
namespace MoveGraphLibrary
{
public enum ContourResize { None, Any };
}
