namespace MoveGraphLibrary
{
// the functions that Auxi_Drawing.DrawStandardFunction can draw as a sample
public enum DemoFuncType { Sine };
}
