using System;
using System.Drawing;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
// What a CommentedControl needs to be built again on its control: the control's bounds and the comment
public class CommentedControl_Data
{
    private Rectangle rcControl;
    private string strText;
    private double fCoefX, fShiftX, fCoefY, fShiftY, fAngle;

    public CommentedControl_Data(CommentedControl cc)
    {
        rcControl = cc.Control.Bounds;
        strText = cc.Text;
        fCoefX = cc.CoefX;
        fShiftX = cc.ShiftX;
        fCoefY = cc.CoefY;
        fShiftY = cc.ShiftY;
        fAngle = cc.Angle;
    }
    private CommentedControl_Data()
    {
    }

    internal Rectangle ControlBounds
    {
        get { return (rcControl); }
    }
    internal string Text
    {
        get { return (strText); }
    }
    internal double CoefX
    {
        get { return (fCoefX); }
    }
    internal double ShiftX
    {
        get { return (fShiftX); }
    }
    internal double CoefY
    {
        get { return (fCoefY); }
    }
    internal double ShiftY
    {
        get { return (fShiftY); }
    }
    internal double Angle
    {
        get { return (fAngle); }
    }

    internal void IntoRegistry(RegistryKey key, string name)
    {
        string[] str = { strText, rcControl.X.ToString(), rcControl.Y.ToString(), rcControl.Width.ToString(), rcControl.Height.ToString(),
                         Auxi_Convert.DblToStr(fCoefX), Auxi_Convert.DblToStr(fShiftX), Auxi_Convert.DblToStr(fCoefY),
                         Auxi_Convert.DblToStr(fShiftY), Auxi_Convert.DblToStr(fAngle) };
        key.SetValue(name, str, RegistryValueKind.MultiString);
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
        data.strText = str[0];
        data.rcControl = new Rectangle(Convert.ToInt32(str[1]), Convert.ToInt32(str[2]), Convert.ToInt32(str[3]), Convert.ToInt32(str[4]));
        data.fCoefX = Auxi_Convert.StrToDbl(str[5]);
        data.fShiftX = Auxi_Convert.StrToDbl(str[6]);
        data.fCoefY = Auxi_Convert.StrToDbl(str[7]);
        data.fShiftY = Auxi_Convert.StrToDbl(str[8]);
        data.fAngle = Auxi_Convert.StrToDbl(str[9]);
        return (data);
    }
}
}
