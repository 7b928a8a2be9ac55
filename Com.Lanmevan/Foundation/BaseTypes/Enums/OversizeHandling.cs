/*
 * Two ways to handle oversize input, with Divided (0) as the default.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum OversizeHandling
    {
        Divided = 0,
        Truncated = 1
    }
}
