// Placeholder for the test program's missing art: every image is a blank bitmap.
using System.Drawing;

namespace Test_MoveGraphLibrary.Properties
{
internal static class Resources
{
    internal static Bitmap Contours { get { return (new Bitmap(24, 24)); } }
}
}
