/*
 * How a file location is expressed, from RelativePath (0) through Base64 (6).
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum FileStoreLocationKind
    {
        RelativePath = 0,
        Local = 1,
        UNC = 2,
        BLOB = 3,
        RelativeUrl = 4,
        AbsoluteUrl = 5,
        Base64 = 6
    }
}
