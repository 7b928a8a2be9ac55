/*
 * Extends DouyinApplicationOption with Douyin payment settings, all as strings: push token and AES
 * key, component and merchant ids, notify URL, salt, token, message page path and two certificate
 * paths. Commodity classifications are held as a string array.
 */
namespace Com.Lanmevan.MobileQL.Entities.Protocols.DouyinConfigurations
{
    public class DouyinpayOption : DouyinApplicationOption
    {
        public string[] CommodityClassifications { get; set; }
        public string PushToken { get; set; }
        public string PushEncodingAESKey { get; set; }
        public string ComponentAppId { get; set; }
        public string StoreMerchantId { get; set; }
        public string NotifyUrl { get; set; }
        public string ECPaySalt { get; set; }
        public string ECPayToken { get; set; }
        public string MessagePagePath { get; set; }
        public string ApplicationPublicCertPath { get; set; }
        public string DouyinPublicCertPath { get; set; }
    }
}
