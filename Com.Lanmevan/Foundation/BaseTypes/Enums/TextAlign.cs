/*
 * Flag-based text alignment. It combines one horizontal bit with one vertical bit into named
 * pairs.
 */
using System;

namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    [Flags]
    public enum TextAlign
    {
        None = 0,
        Center = 1 << 0,
        Left = 1 << 1,
        Right = 1 << 2,
        Middle = 1 << 4,
        Top = 1 << 5,
        Bottom = 1 << 6,

        /// <summary>
        /// CenterMiddle is 1 | 16 = 17, and RightBottom is 4 | 64 = 68.
        /// </summary>
        CenterMiddle = Center | Middle,
        CenterTop = Center | Top,
        CenterBottom = Center | Bottom,
        LeftMiddle = Left | Middle,
        LeftTop = Left | Top,
        LeftBottom = Left | Bottom,
        RightMiddle = Right | Middle,
        RightTop = Right | Top,
        RightBottom = Right | Bottom,
    }
}
