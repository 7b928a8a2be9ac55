/*
 * Defines color strings in #RRGGBB hex form for four hues, each in nine numbered shades plus LIGHT
 * and DARK aliases, and one BLACK value. The orange, green and red shades are also gathered in
 * order into the COLOR_PATTERN array for code that picks a color by index. All named values are
 * const, so they are compiled into calling code, and changing one needs the callers to be rebuilt.
 */
namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 颜色常量类
    /// </summary>
    public static class ColorConstants
    {
        /// <summary>
        /// Within each hue the shades run from dark at 100 to light at 900.
        /// </summary>
        public const string ORANGE_100 = "#511B00";
        public const string ORANGE_200 = "#673000";
        public const string ORANGE_300 = "#804600";
        public const string ORANGE_400 = "#9B5D00";
        public const string ORANGE_500 = "#B77400";
        public const string ORANGE_600 = "#D48C00";
        public const string ORANGE_700 = "#F2A50C";
        public const string ORANGE_800 = "#FFBF33";
        public const string ORANGE_900 = "#FFD94F";
        /// <summary>
        /// Aliases resolve at compile time to the numbered shade, so changing ORANGE_700 also
        /// changes ORANGE_LIGHT.
        /// </summary>
        public const string ORANGE_LIGHT = ORANGE_700;
        public const string ORANGE_DARK = ORANGE_600;

        public const string GREEN_100 = "#003900";
        public const string GREEN_200 = "#005000";
        public const string GREEN_300 = "#005000";
        public const string GREEN_400 = "#2F8002";
        public const string GREEN_500 = "#4B9924";
        public const string GREEN_600 = "#66B33E";
        public const string GREEN_700 = "#80CD57";
        public const string GREEN_800 = "#9BE870";
        public const string GREEN_900 = "#B5FF89";
        public const string GREEN_LIGHT = GREEN_600;
        public const string GREEN_DARK = GREEN_600;

        public const string RED_100 = "#6F0000";
        public const string RED_200 = "#8D0002";
        public const string RED_300 = "#AB090C";
        public const string RED_400 = "#C3261D";
        public const string RED_500 = "#DA3D2E";
        public const string RED_600 = "#F0523E";
        public const string RED_700 = "#FF6D55";
        public const string RED_800 = "#FF9074";
        public const string RED_900 = "#FFAE8F";
        /// <summary>
        /// RED_LIGHT and RED_DARK point to 500 and 400, lower in the scale than the orange and pink
        /// aliases.
        /// </summary>
        public const string RED_LIGHT = RED_500;
        public const string RED_DARK = RED_400;

        /// <summary>
        /// Written in lowercase hex, unlike the other values, so an exact string comparison against
        /// an uppercase form of it will not match; it is not part of COLOR_PATTERN.
        /// </summary>
        public const string BLACK = "#41444b";

        public const string PINK_100 = "#64034D";
        public const string PINK_200 = "#7F1566";
        public const string PINK_300 = "#95307A";
        public const string PINK_400 = "#AC468F";
        public const string PINK_500 = "#C35CA5";
        public const string PINK_600 = "#DB72BB";
        public const string PINK_700 = "#F388D2";
        public const string PINK_800 = "#FFA5EF";
        public const string PINK_900 = "#FFC8FF";
        public const string PINK_LIGHT = PINK_600;
        public const string PINK_DARK = PINK_500;

        /// <summary>
        /// Holds 27 entries: the nine orange shades, then the nine green, then the nine red, each
        /// from 100 to 900; PINK and BLACK are not included. Index 9 is GREEN_100 and index 26 is
        /// RED_900. The field is readonly, but the array's items can still be replaced, and a
        /// change is seen by every user.
        /// </summary>
        public static readonly string[] COLOR_PATTERN = new string[] {
            ORANGE_100,
ORANGE_200,
ORANGE_300,
ORANGE_400,
ORANGE_500,
ORANGE_600,
ORANGE_700,
ORANGE_800,
ORANGE_900,
GREEN_100,
GREEN_200,
GREEN_300,
GREEN_400,
GREEN_500,
GREEN_600,
GREEN_700,
GREEN_800,
GREEN_900,
RED_100,
RED_200,
RED_300,
RED_400,
RED_500,
RED_600,
RED_700,
RED_800,
RED_900,
        };
    }
}
