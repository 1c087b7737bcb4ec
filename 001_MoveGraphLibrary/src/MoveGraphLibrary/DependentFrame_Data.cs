/*
 * Captures a DependentFrame's title, title alignment, title gap, text height and one
 * CommentedControl_Data per element, and stores them in the Windows registry or reads them back.
 * The public constructor copies a live frame. IntoRegistry writes the frame's five scalar values
 * as one multi-string under the given name and each element under name + "_" + i. FromRegistry
 * reverses this: it fills a blank instance made by the private constructor and gives null instead
 * of a partly read result.
 */
using System;
using System.Drawing;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
// What a DependentFrame needs to be built again on its controls
public class DependentFrame_Data
{
    private CommentedControl_Data[] elems;
    private string strTitle;
    private StringAlignment alignTitle;
    private int nTitleGap;
    private int nTextHeight;

    public DependentFrame_Data(DependentFrame df)
    {
        elems = new CommentedControl_Data[df.Elements.Count];
        for (int i = 0; i < elems.Length; i++)
        {
            elems[i] = new CommentedControl_Data(df.Elements[i].CommentedControl);
        }
        strTitle = df.Title;
        alignTitle = df.TitleAlignment;
        nTitleGap = df.TitleGap;
        nTextHeight = df.Spaces.TextHeight;
    }
    private DependentFrame_Data()
    {
    }

    internal CommentedControl_Data[] Elements
    {
        get { return (elems); }
    }
    internal string Title
    {
        get { return (strTitle); }
    }
    internal StringAlignment TitleAlignment
    {
        get { return (alignTitle); }
    }
    internal int TitleGap
    {
        get { return (nTitleGap); }
    }
    internal int TextHeight
    {
        get { return (nTextHeight); }
    }

    // the frame under the name, its elements under name + "_" + i
    internal void IntoRegistry(RegistryKey key, string name)
    {
        // The order of these strings is the format FromRegistry reads by index: 0 title, 1
        // alignment as an int, 2 title gap, 3 text height, 4 element count.
        string[] str = { strTitle, ((int) alignTitle).ToString(), nTitleGap.ToString(), nTextHeight.ToString(), elems.Length.ToString() };
        key.SetValue(name, str, RegistryValueKind.MultiString);
        for (int i = 0; i < elems.Length; i++)
        {
            elems[i].IntoRegistry(key, name + "_" + i);
        }
    }

    // null if anything is absent
    internal static DependentFrame_Data FromRegistry(RegistryKey key, string name)
    {
        string[] str = key.GetValue(name) as string[];
        // A missing value, a value that is not a multi-string, or one with fewer than the five
        // strings gives null.
        if (str == null || str.Length < 5)
        {
            return (null);
        }
        DependentFrame_Data data = new DependentFrame_Data();
        data.strTitle = str[0];
        data.alignTitle = (StringAlignment) Convert.ToInt32(str[1]);
        data.nTitleGap = Convert.ToInt32(str[2]);
        data.nTextHeight = Convert.ToInt32(str[3]);
        // The stored count decides how many element values are read; for example "3" reads name_0,
        // name_1 and name_2.
        data.elems = new CommentedControl_Data[Convert.ToInt32(str[4])];
        for (int i = 0; i < data.elems.Length; i++)
        {
            data.elems[i] = CommentedControl_Data.FromRegistry(key, name + "_" + i);
            // One missing element makes the whole frame null.
            if (data.elems[i] == null)
            {
                return (null);
            }
        }
        return (data);
    }
}
}
