namespace MoveGraphLibrary
{
// the direction of the rows of a Skyscrapers chart
public enum SkyscrapersDrawing { AlongX, AlongY };
}
