/*
 * Carries Email and Password plus a Source and OpenId; the source constants are lowercase, unlike
 * those in RegisterOrCheck3thAccountJsonRequest.
 */
using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class PasswordTokenJsonRequest : JsonRequest
    {
        public const string SOURCE_DOUYIN = "douyin";
        public const string SOURCE_WECHAT = "wechat";

        public string Email { get; set; }
        public string Password { get; set; }
        public string Source { get; set; }
        public string OpenId { get; set; }
    }
}
