/*
 * Account origins, numbered in spaced groups (0–1, 10–12, 50–51) rather than contiguously.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum AccountSourceKind
    {
        SSO = 0,
        HuaweiCloud = 1,
        Wechat = 10,
        Weibo = 11,
        Douyin = 12,
        Twitter = 50,
        Facebook = 51,
    }
}
