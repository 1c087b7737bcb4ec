namespace MoveGraphLibrary
{
// The standard spacings between controls, frames and the form's borders, derived from the height of a text
public class Spaces
{
    private int nTextHeight;

    public Spaces(int textHeight)
    {
        nTextHeight = textHeight;
    }

    public int TextHeight
    {
        get { return (nTextHeight); }
    }
    public int VerMin
    {
        get { return (nTextHeight / 2); }
    }
    public int HorMin
    {
        get { return (nTextHeight / 2); }
    }
    public int Left_inFrame
    {
        get { return (nTextHeight * 2 / 3); }
    }
    public int Right_inFrame
    {
        get { return (nTextHeight * 2 / 3); }
    }
    // the title stands on the top line, so the elements keep a text height below it
    public int Top_inFrame
    {
        get { return (nTextHeight); }
    }
    public int Btm_inFrame
    {
        get { return (nTextHeight / 2); }
    }
    public int Ver_betweenFrames
    {
        get { return (nTextHeight); }
    }
    public int FormSideSpace
    {
        get { return (nTextHeight); }
    }
    public int FormBtmSpace
    {
        get { return (nTextHeight); }
    }
}
}
