// Placeholder for the library's missing art: every image is a blank bitmap.
using System.Drawing;

namespace MoveGraphLibrary.Properties
{
internal static class Resources
{
    /// <summary>
    /// Each call makes a new bitmap of the given size, so every property read returns a distinct
    /// object that the caller owns.
    /// </summary>
    private static Bitmap Blank(int w, int h)
    {
        return (new Bitmap(w, h));
    }

    internal static Bitmap Logo { get { return (Blank(16, 16)); } }
    internal static Bitmap FlipVerScale { get { return (Blank(16, 16)); } }
    internal static Bitmap AsDefault { get { return (Blank(16, 16)); } }
    internal static Bitmap ChangeRotation { get { return (Blank(16, 16)); } }
    internal static Bitmap palette_ { get { return (Blank(16, 16)); } }
    /// <summary>
    /// The two row-direction images are 24 by 24 pixels; the others are 16 by 16.
    /// </summary>
    internal static Bitmap RowsAlongX { get { return (Blank(24, 24)); } }
    internal static Bitmap RowsAlongY { get { return (Blank(24, 24)); } }
}
}
