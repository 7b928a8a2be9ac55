/*
 * Request, built on JsonRequest rather than the authorization base, that names a group and a user
 * by code and lists the general ledger IDs whose detail entries are wanted.
 */
using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 明细账的请求
    /// </summary>
    public class ListCurrentPeriodDetailLedgerEntriesJsonRequest
        : JsonRequest
    {
        public string GroupCode { get; set; }
        public string UserCode { get; set; }
        /// <summary>
        /// 额度的总账ID
        /// </summary>
        public List<Guid> GeneralLedgerIds { get; set; }
    }
}
