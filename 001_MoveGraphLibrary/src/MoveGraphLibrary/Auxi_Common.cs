/*
 * Holds small shared helpers: wrapping angles in degrees, a check that values never rise, and
 * fixed texts such as the logo and the day and month names.
 */
using System;

namespace MoveGraphLibrary
{
public static class Auxi_Common
{
    public static string LogoText
    {
        get { return ("MoveGraphLibrary\nmovable, resizable and rotatable graphical objects"); }
    }

    // add delta, then bring the angle into [-180, 180]
    public static void ChangeAngle(ref int angle, int delta)
    {
        // The C# remainder keeps the sign, so the sum lands in (-360, 360) and needs one
        // correction at most; 170 plus 20 gives 190, which becomes -170.
        angle = (angle + delta) % 360;
        if (angle > 180) angle -= 360;
        else if (angle < -180) angle += 360;
    }

    // into (-180, 180]
    public static double NormalizedAngle(double angle)
    {
        angle %= 360;
        if (angle > 180) angle -= 360;
        else if (angle <= -180) angle += 360;
        return (angle);
    }

    // true when no value is bigger than the one before it
    public static bool DescendValues(double[] vals)
    {
        // Arrays of zero or one value return true, since the loop never runs.
        for (int i = 1; i < vals.Length; i++)
        {
            if (vals[i] > vals[i - 1]) return (false);
        }
        return (true);
    }

    public static string[] strDays = new string[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };

    public static string[] strMonths = new string[] { "January", "February", "March", "April", "May", "June",
                                                      "July", "August", "September", "October", "November", "December" };
}
}
