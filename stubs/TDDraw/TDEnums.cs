// Stand-in for the author's UI toolkit, written on Windows Forms: the enumerations.
using System;

namespace TDDraw
{
    [Flags]
    public enum TDColumnStyleFlags
    {
        None = 0,
        TextAble = 1,
        SortAble = 2,
        EditAble = 4
    }

    public enum TDControlStyle
    {
        None,
        NoFrame
    }

    public enum TDDrawMode
    {
        Bilinear,
        Overlay,
        Weight
    }

    public enum TDFileThumbnailAction
    {
        SelectOne,
        FileOpen
    }

    public enum TDHorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    public enum TDVerticalAlignment
    {
        None,
        Top,
        Middle,
        Bottom
    }

    public enum TDMessageLineStyleColor
    {
        Next2,
        Next3
    }

    public enum TDMessageButtons
    {
        Ok
    }

    public enum TDMessageIcon
    {
        Tip
    }

    public enum TDWindowFieldType
    {
        HelpButton
    }
}
