using Com.Lanmevan.Foundation.BaseTypes.Enums;
using System;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Charges
{
    /// <summary>
    /// Represents json as (C#) object of annotations in limit detail response.
    /// </summary>
    public class QuotaLimitAnnotationJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// A single quota allowance from one product, with its totals and validity window.
        /// </summary>
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public int ProductLevel { get; set; }
        public ProductTypeEnum ProductType { get; set; }
        /// <summary>
        /// The quote type. (eg free or on a trial)
        /// </summary>
        public string GroupCode { get; set; }
        public string CountItem { get; set; }
        public int Priority { get; set; }
        public long TotalNum { get; set; }
        /// <summary>
        /// The display counts are separate from the raw counts and are shown in DisplayUnit.
        /// </summary>
        public long TotalNumDisplay { get; set; }
        public long UsedNum { get; set; }
        public long UsedNumDisplay { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool BuyNo { get; set; }
        public string CountName { get; set; }
        public string CountDescription { get; set; }
        /// <summary>
        /// Denunit
        /// </summary>
        public string DisplayUnit { get; set; }
        public bool IsDisplay { get; set; }

        /// <summary>
        /// Returns CountName, which may be null.
        /// </summary>
        public override string ToString()
            => this.CountName;
    }
}
