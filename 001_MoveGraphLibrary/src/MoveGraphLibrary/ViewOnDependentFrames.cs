/*
 * A view is built once from a name, a client size, an info location and six data objects, and
 * nothing changes it afterwards. IntoRegistry writes the view's own value and then hands each data
 * object its own value name under the same prefix. FromRegistry reads those same names back and
 * builds a view only when all seven parts read and their element count matches the controls. The
 * name suffixes in the two methods must stay identical, or a saved view will not load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
// A named layout of the form with three commented controls and three dependent frames.
// Several views share one registry key: every value name starts with strAdd + "_".
public class ViewOnDependentFrames
{
    private string strName;
    private Size szClient;
    private Point ptInfo;
    private CommentedControl_Data dccName, dccSurname, dccProfession;
    private DependentFrame_Data dfBirth, dfPhones, dfAddress;

    public ViewOnDependentFrames(string name, Size clientSize, Point infoLocation,
                                 CommentedControl_Data ccName, CommentedControl_Data ccSurname, CommentedControl_Data ccProfession,
                                 DependentFrame_Data dfdBirth, DependentFrame_Data dfdPhones, DependentFrame_Data dfdAddress)
    {
        strName = name;
        szClient = clientSize;
        ptInfo = infoLocation;
        dccName = ccName;
        dccSurname = ccSurname;
        dccProfession = ccProfession;
        dfBirth = dfdBirth;
        dfPhones = dfdPhones;
        dfAddress = dfdAddress;
    }

    public string ViewName
    {
        get { return (strName); }
    }
    public Size Size
    {
        get { return (szClient); }
    }
    public Point InfoLocation
    {
        get { return (ptInfo); }
    }
    public CommentedControl_Data DCC_Name
    {
        get { return (dccName); }
    }
    public CommentedControl_Data DCC_Surname
    {
        get { return (dccSurname); }
    }
    public CommentedControl_Data DCC_Profession
    {
        get { return (dccProfession); }
    }
    public DependentFrame_Data DF_Birth
    {
        get { return (dfBirth); }
    }
    public DependentFrame_Data DF_Phones
    {
        get { return (dfPhones); }
    }
    public DependentFrame_Data DF_Address
    {
        get { return (dfAddress); }
    }

    public void IntoRegistry(RegistryKey key, string strAdd)
    {
        // The five strings go in a fixed order (name, width, height, info X, info Y), and
        // FromRegistry parses them by these positions.
        string[] str = { strName, szClient.Width.ToString(), szClient.Height.ToString(), ptInfo.X.ToString(), ptInfo.Y.ToString() };
        // MultiString stores the array as one value, so it comes back as a string array.
        key.SetValue(strAdd + "_View", str, RegistryValueKind.MultiString);
        dccName.IntoRegistry(key, strAdd + "_Name");
        dccSurname.IntoRegistry(key, strAdd + "_Surname");
        dccProfession.IntoRegistry(key, strAdd + "_Profession");
        dfBirth.IntoRegistry(key, strAdd + "_Birth");
        dfPhones.IntoRegistry(key, strAdd + "_Phones");
        dfAddress.IntoRegistry(key, strAdd + "_Address");
    }

    // null if the view is absent or not whole
    public static ViewOnDependentFrames FromRegistry(Form form, Control[] ctrls, RegistryKey key, string strAdd)
    {
        // Any exception in reading or parsing, such as a size text that is not a number making
        // Convert.ToInt32 throw, ends in the catch and gives null.
        try
        {
            string[] str = key.GetValue(strAdd + "_View") as string[];
            // Items beyond the first five are ignored.
            if (str == null || str.Length < 5)
            {
                return (null);
            }
            CommentedControl_Data ccName = CommentedControl_Data.FromRegistry(key, strAdd + "_Name");
            CommentedControl_Data ccSurname = CommentedControl_Data.FromRegistry(key, strAdd + "_Surname");
            CommentedControl_Data ccProfession = CommentedControl_Data.FromRegistry(key, strAdd + "_Profession");
            DependentFrame_Data dfdBirth = DependentFrame_Data.FromRegistry(key, strAdd + "_Birth");
            DependentFrame_Data dfdPhones = DependentFrame_Data.FromRegistry(key, strAdd + "_Phones");
            DependentFrame_Data dfdAddress = DependentFrame_Data.FromRegistry(key, strAdd + "_Address");
            // Three commented controls plus every frame's elements must equal the number of
            // controls, so frames of 2, 3 and 4 elements need 12 controls.
            if (ccName == null || ccSurname == null || ccProfession == null || dfdBirth == null || dfdPhones == null || dfdAddress == null ||
                3 + dfdBirth.Elements.Length + dfdPhones.Elements.Length + dfdAddress.Elements.Length != ctrls.Length)
            {
                return (null);
            }
            // The view takes its name from the stored value, not from strAdd.
            return (new ViewOnDependentFrames(str[0], new Size(Convert.ToInt32(str[1]), Convert.ToInt32(str[2])),
                                              new Point(Convert.ToInt32(str[3]), Convert.ToInt32(str[4])),
                                              ccName, ccSurname, ccProfession, dfdBirth, dfdPhones, dfdAddress));
        }
        catch
        {
            return (null);
        }
    }
}
}
