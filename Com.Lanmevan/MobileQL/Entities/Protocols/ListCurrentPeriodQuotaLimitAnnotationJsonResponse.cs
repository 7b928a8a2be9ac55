using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;

namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 获取当前周期的额度年报响应
    /// </summary>
    public class ListCurrentPeriodQuotaLimitAnnotationJsonResponse
        : JsonResponse
    {
        /// <summary>
        /// 所有的额度年报对象
        /// </summary>
        public List<QuotaLimitBundleJsonObject> QuotaLimitAnnotations { get; set; }
    }
}
