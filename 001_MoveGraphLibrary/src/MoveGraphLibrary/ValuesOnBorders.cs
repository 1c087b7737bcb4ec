/*
 * Holds four numbers, one for each border of an area, that are fixed at construction and exposed
 * through read-only getters. Nothing checks their order, so left may exceed right.
 */
using System;

namespace MoveGraphLibrary
{
// The values that the four borders of an area stand for
public class ValuesOnBorders
{
    private double fLeft, fRight, fTop, fBottom;

    public ValuesOnBorders(double left, double right, double top, double bottom)
    {
        fLeft = left;
        fRight = right;
        fTop = top;
        fBottom = bottom;
    }

    public double Left
    {
        get { return (fLeft); }
    }
    public double Right
    {
        get { return (fRight); }
    }
    public double Top
    {
        get { return (fTop); }
    }
    public double Bottom
    {
        get { return (fBottom); }
    }
}
}
