/*
 * Private is 0, so an unset GroupType field reads as Private.
 */
namespace Com.Lanmevan.Entities.Types
{
    public enum GroupType
    {
        Private = 0,
        Public = 1
    }
}
