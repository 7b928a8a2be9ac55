/*
 * Overlap and expiry span enums. ExpireSpanType has no zero member, so its default value matches
 * no member.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;


namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public enum OverlapTypeEnum
    {
        Meantime = 0,
        ExtendTheTime = 10
    }


    public enum ExpireSpanType
    {
        Day = 10,

        Month = 20,

        Year = 30
    }
}
