using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MoveGraphLibrary.Tests
{
// Reaches the private fields and handlers of the forms and objects, as their own events would
static class Hidden
{
    public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    // a field, or else a property, of the object's class or of one of its bases
    public static T Get<T>(object obj, string name)
    {
        // Private fields of base classes are not found through the derived type, so each class is
        // asked in turn.
        for (System.Type t = obj.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo fi = t.GetField(name, Any | BindingFlags.DeclaredOnly);
            if (fi != null) return ((T) fi.GetValue(obj));
        }
        // No field or property of that name makes this throw.
        return ((T) obj.GetType().GetProperty(name, Any).GetValue(obj));
    }

    // the method of that name that takes as many arguments
    public static object Call(object obj, string name, params object[] args)
    {
        // Throws when nothing matches; overloads with the same count are not told apart.
        return (obj.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(obj, args));
    }

    public static MouseEventArgs Mouse(MouseButtons mb, int x, int y, int clicks = 1)
    {
        return (new MouseEventArgs(mb, clicks, x, y, 0));
    }
    public static MouseEventArgs Mouse(MouseButtons mb, Point pt, int clicks = 1)
    {
        return (new MouseEventArgs(mb, clicks, pt.X, pt.Y, 0));
    }
    public static void Mouse(Form form, string handler, MouseButtons mb, Point pt)
    {
        Call(form, handler, form, Mouse(mb, pt));
    }

    // press, four moves and release through the form's own mouse handlers
    public static void Drag(Form form, MouseButtons mb, Point from, Point to)
    {
        Mouse(form, "OnMouseDown", mb, from);
        for (int k = 1; k <= 4; k++)
        {
            // Multiplying before dividing makes the fourth move land exactly on to; from (0,0) to
            // (10,6) gives (2,1), (5,3), (7,4), (10,6).
            Mouse(form, "OnMouseMove", mb, new Point(from.X + (to.X - from.X) * k / 4, from.Y + (to.Y - from.Y) * k / 4));
        }
        Mouse(form, "OnMouseUp", mb, to);
    }
}
}
