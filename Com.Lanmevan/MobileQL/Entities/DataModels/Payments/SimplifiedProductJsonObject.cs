/*
 * Describes a sellable product: code, name, texts, price and tax rate, expiry span and its type,
 * priority, overlap and product type, level, SKU code and sale flags. Every member is a plain
 * settable property with no checks.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.GraphQL.Entities.Enums;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Payments
{
    public class SimplifiedProductJsonObject : BusinessJsonObject
    {
        public int MinOrderNum { get; set; }
        public string CommodityClassification { get; set; }
        /// <summary>
        /// Kept as decimal like Price, so tax arithmetic avoids binary floating-point rounding.
        /// </summary>
        public decimal TaxRatePercent { get; set; }

        public bool IsRecommend { get; set; }

        public HostLocation AllowLocation { get; set; }
        public bool IsStopSelling { get; set; }
        public bool IsAgencyNeedToApply { get; set; }

        public string ProductCode { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Remark { get; set; }
        public string Recommendation { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Read together with ExpireSpanType, and nothing here checks one against the other.
        /// </summary>
        public long ExpireSpan { get; set; }
        public ExpireSpanType ExpireSpanType { get; set; }
        public int Priority { get; set; }
        public OverlapTypeEnum OverlapType { get; set; }
        public ProductTypeEnum ProductType { get; set; }
        public int ProductLevel { get; set; }
        public string SkuCode { get; set; }
    }
}
