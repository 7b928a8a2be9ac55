/*
 * Post origin: System (0) by default, OriginalPost at 10.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum PostSourceType
    {
        System = 0,
        OriginalPost = 10
    }
}
