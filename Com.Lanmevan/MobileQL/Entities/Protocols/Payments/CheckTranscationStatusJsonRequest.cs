/*
 * Request, built on JsonRequest rather than the authorization base, for the status of one payment
 * transaction: the merchant order number OutOrderNo, the PayChannel, the MerchantId and AppId, the
 * provider's TransactionId and a CommodityClassification.
 */
using Com.Lanmevan.InterhostQL.Entities.Payments.DataModels;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    public class CheckTranscationStatusJsonRequest
        : JsonRequest
    {
        /// <summary>
        /// Explicit empty constructor, so every field starts at its default: the strings are null
        /// and PayChannel holds its enum's zero value.
        /// </summary>
        public CheckTranscationStatusJsonRequest(){}
        public string CommodityClassification { get; set; }
        public string OutOrderNo { get; set; }
        /// <summary>
        /// 支付渠道
        /// </summary>
        public PayChannel PayChannel { get; set; }
        /// <summary>
        /// 商户Id
        /// </summary>
        public string MerchantId { get; set; }
        /// <summary>
        /// 微信商户appId
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 微信订单号
        /// </summary>
        public string TransactionId { get; set; }
    }
}
