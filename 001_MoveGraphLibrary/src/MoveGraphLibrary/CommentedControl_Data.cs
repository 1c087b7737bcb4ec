using System.Drawing;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
// What a CommentedControl needs to be built again on its control: the control's bounds and the comment
public class CommentedControl_Data
{
    private Rectangle rcControl;
    private CommentedControl comment;       // a copy on no form and no control

    public CommentedControl_Data(CommentedControl cc)
    {
        rcControl = cc.Control.Bounds;
        comment = new CommentedControl(null, null, cc);
    }
    private CommentedControl_Data()
    {
    }

    internal Rectangle ControlBounds
    {
        get { return (rcControl); }
    }
    internal CommentedControl Comment
    {
        get { return (comment); }
    }

    internal void IntoRegistry(RegistryKey key, string name)
    {
        key.SetValue(name, comment.ToStrings(rcControl), RegistryValueKind.MultiString);
    }

    // null if the value is absent or does not hold a whole set
    internal static CommentedControl_Data FromRegistry(RegistryKey key, string name)
    {
        string[] str = key.GetValue(name) as string[];
        if (str == null || str.Length < 10)
        {
            return (null);
        }
        CommentedControl_Data data = new CommentedControl_Data();
        data.comment = CommentedControl.FromStrings(str, out data.rcControl);
        return (data);
    }
}
}
