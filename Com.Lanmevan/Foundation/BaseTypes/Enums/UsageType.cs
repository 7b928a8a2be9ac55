/*
 * Coupon usage values 0, 10 and 20, labelled by GetDisplayStr.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 优惠券用途类型
    /// </summary>
    public enum UsageType
    {
        Normal = 0,
        Popularize = 10,
        Internal = 20
    }
}
