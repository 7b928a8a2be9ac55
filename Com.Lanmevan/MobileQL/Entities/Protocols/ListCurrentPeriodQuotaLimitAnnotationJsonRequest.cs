/*
 * Authorized request that lists, in CountItems, the item names whose quota reports for the current
 * period are wanted.
 */
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 获取当前周期的额度年报请求 
    /// </summary>
    public class ListCurrentPeriodQuotaLimitAnnotationJsonRequest
        : AuthorizationJsonRequest
    {
        public List<string> CountItems { get; set; }
    }
}
