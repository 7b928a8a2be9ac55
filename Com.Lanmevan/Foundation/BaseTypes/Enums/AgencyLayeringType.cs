/*
 * Agency layering levels numbered 0 to 2, with Direct as the default.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// 代理商层级类型
    /// </summary>
    public enum AgencyLayeringType
    {
        Direct = 0,

        Indirect = 1,

        Subdirect = 2
    }
}
