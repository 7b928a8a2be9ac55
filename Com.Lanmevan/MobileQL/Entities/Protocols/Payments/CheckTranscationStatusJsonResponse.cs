/*
 * Response that reports the status of a payment transaction. It carries the same identifiers as
 * the status request (CommodityClassification, MerchantId, OutOrderNo, TransactionId, AppId,
 * PayChannel) and adds the payer's OpenId, the trade type and state, the paid amount and its
 * currency. TradeType and TradeState are plain strings, and the TRADE_TYPE_ and TRADE_STATE_
 * constants give the values to compare them with.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.InterhostQL.Entities.Payments.DataModels;
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// The trade type and state constants are const strings, so their values are compiled into any
    /// code that uses them.
    /// </summary>
    public class CheckTranscationStatusJsonResponse
        : JsonResponse
    {
        /// <summary>
        /// JSAPI支付
        /// </summary>
        public const string TRADE_TYPE_JSAPI = "JSAPI";
        /// <summary>
        /// NATIVE支付
        /// </summary>
        public const string TRADE_TYPE_NATIVE = "NATIVE";
        /// <summary>
        /// APP支付
        /// </summary>
        public const string TRADE_TYPE_APP = "APP";
        /// <summary>
        /// 付款码支付
        /// </summary>
        public const string TRADE_TYPE_MICROPAY = "MICROPAY";
        /// <summary>
        /// H5支付
        /// </summary>
        public const string TRADE_TYPE_MWEB = "MWEB";
        /// <summary>
        /// 人脸支付
        /// </summary>
        public const string TRADE_TYPE_FACEPAY = "FACEPAY";

        /// <summary>
        /// Seven state values. String equality in C# is ordinal and case-sensitive, so a TradeState
        /// in different case, or one outside this list, matches none of them, and a switch over
        /// these values should also have a default branch.
        /// </summary>
        public const string TRADE_STATE_SUCCESS = "SUCCESS";
        public const string TRADE_STATE_REFUND = "REFUND";
        public const string TRADE_STATE_NOTPAY = "NOTPAY";
        public const string TRADE_STATE_CLOSED = "CLOSED";
        public const string TRADE_STATE_REVOKED = "REVOKED";
        public const string TRADE_STATE_USERPAYING = "USERPAYING";
        public const string TRADE_STATE_PAYERROR = "PAYERROR";
        /// <summary>
        /// CommodityClassification, MerchantId and OutOrderNo use the same names as in
        /// CheckTranscationStatusJsonRequest.
        /// </summary>
        public string CommodityClassification { get; set; }
        public string MerchantId { get; set; }
        public string OutOrderNo { get; set; }
        /// <summary>
        /// 微信订单号
        /// </summary>
        public string TransactionId { get; set; }
        /// <summary>
        /// 微信商户appId
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 支付渠道
        /// </summary>
        public PayChannel PayChannel { get; set; }
        /// <summary>
        /// 微信用户标识
        /// </summary>
        public string OpenId { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string TradeType { get; set; }
        /// <summary>
        /// 交易状态
        /// </summary>
        public string TradeState { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal ActualPayment { get; set; }
        /// <summary>
        /// 货币种类
        /// </summary>
        public CurrencyType PayCurrency { get; set; }
    }
}
