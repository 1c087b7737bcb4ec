namespace MoveGraphLibrary
{
// in the order of Form_SkyscraperParams' combo box: horizontal, along the X axis, along the Y axis
public enum SkyscrapersNumbersDrawing { Automatic, AlongLeftAxis, AlongRightAxis };
}
