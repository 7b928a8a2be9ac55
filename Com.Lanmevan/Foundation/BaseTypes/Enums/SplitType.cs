/*
 * Split modes: NoSplit (0), Merge (10) and Spilt (20).
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum SplitType
    {
        NoSplit=0,
        Merge=10,
        Spilt=20
    }
}
