/*
 * Order check outcome: Normal (0), or one of two discrepancy kinds.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 订单校验状态
    /// </summary>
    public enum OrderVerificationStatus
    {
        Normal = 0,
        DiscrepantAmounts = 1,
        IncompleteDelivery = 2

    }

}
