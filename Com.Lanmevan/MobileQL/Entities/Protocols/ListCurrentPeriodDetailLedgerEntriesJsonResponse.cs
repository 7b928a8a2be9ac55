/*
 * Response that carries the current period's detail ledger data as QuotaLimitBundleJsonObject
 * items in the QuotaLimitAnnotations list.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Charges;

namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 明细账的响应
    /// </summary>
    public class ListCurrentPeriodDetailLedgerEntriesJsonResponse
        : JsonResponse
    {
        public List<QuotaLimitBundleJsonObject> QuotaLimitAnnotations { get; set; }
    }
}
