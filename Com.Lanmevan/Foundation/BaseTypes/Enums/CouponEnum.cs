/*
 * Coupon kind, setting state, use state and validity basis. Each has a zero default and values
 * spaced by 10.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum CouponKind
    {
        Discount = 0,
        CashCoupon = 10
    }

    public enum CouponSettingState
    {
        Save = 0,
        Generated = 10,
        Finally = 20
    }

    public enum CouponUseState
    {
        NotUsed = 0,
        InUse = 10,
        AfterUse = 20
    }

    public enum ValidType
    {
        Period = 0,
        Times = 10
    }
}
