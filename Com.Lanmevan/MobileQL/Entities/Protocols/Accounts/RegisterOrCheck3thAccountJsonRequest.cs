/*
 * Identifies a third-party account by Source and OpenId, with a phone number and area code. The
 * source names are static readonly rather than const, so they cannot serve as switch case labels.
 * They are capitalized, so ordinal comparison against PasswordTokenJsonRequest's lowercase values
 * fails.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class RegisterOrCheck3thAccountJsonRequest : JsonRequest
    {
        public static readonly string SOURCE_WEIBO = "Weibo";
        public static readonly string SOURCE_WECHAT = "Wechat";
        public static readonly string SOURCE_HUAWEICLOUD = "HuaweiCloud";
        public static readonly string SOURCE_DOUYIN = "Douyin";
        public static readonly string SOURCE_SSO = "SSO";
        public string PhoneNumber { get; set; }
        public string InternationalAreaCode { get; set; }
        public string Source { get; set; }
        public string OpenId { get; set; }
    }
}
