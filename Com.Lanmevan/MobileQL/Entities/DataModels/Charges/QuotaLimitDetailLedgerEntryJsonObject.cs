using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Charges
{
    /// <summary>
    /// Represents json as (C#) object of limit detail entries.
    /// </summary>
    public class QuotaLimitDetailLedgerEntryJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// One ledger entry recording a change to a counted allowance.
        /// </summary>
        public string CountName { get; set; }
        public string CountDescription { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// The quote type. (eg free or on a trial)
        /// </summary>
        public string GroupCode { get; set; }
        public Guid GeneralListId { get; set; }
        public string CountItem { get; set; }
        /// <summary>
        /// Quantity increased
        /// </summary>
        public long Increase { get; set; }
        /// <summary>
        /// Quantity decreased
        /// </summary>
        public long Decrease { get; set; }
        public long TotalNum { get; set; }
        public string UserCode { get; set; }
        public string UserNickName { get; set; }
        public string Description { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Denunit
        /// </summary>
        public string DisplayUnit { get; set; }
    }
}
