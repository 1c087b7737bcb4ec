namespace MoveGraphLibrary
{
// how the grid of a scale is set: by its step, or by the minimum number of lines;
// Left is the grid counted by step from the left (top) end
public enum GridOrigin { ByStep, ByMinLines, Left };
}
