/*
 * Holds a phone number as PhoneNumber, PurePhoneNumber and CountryCode strings, plus a nested
 * MiniappWatermark carrying a long Timestamp and an Appid.
 */
namespace Com.Lanmevan.MobileQL.Entities.DataModels
{
    public class MiniappPhoneNumber
    {
        public string PhoneNumber { get; set; }
        public string PurePhoneNumber { get; set; }
        public string CountryCode { get; set; }
        public MiniappWatermark Watermark { get; set; }
        public class MiniappWatermark
        {
            public long Timestamp { get; set; }
            public string Appid { get; set; }
        }
    }
}
