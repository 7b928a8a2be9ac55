/*
 * Registration payload with account, password, contact fields, a user code, a Source and a
 * ThirdId. The SOURCE_ values are static readonly fields, not constants, so they cannot serve as
 * switch case labels or attribute arguments.
 */
using Lanmevan.Foundation.BaseTypes;
using System.Web;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public class RegisterJsonObject : BaseJsonObject
    {
        public static readonly string SOURCE_WEIBO = "Weibo";

        public static readonly string SOURCE_WECHAT = "Wechat";

        public static readonly string SOURCE_HUAWEICLOUD = "HuaweiCloud";

        public static readonly string SOURCE_DOUYIN = "Douyin";

        public static readonly string SOURCE_SSO = "SSO";

        public string Account { get; set; }

        public string Password { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public string InternationalAreaCode { get; set; }

        public string UserCode { get; set; }

        public string Source { get; set; }

        public string ThirdId { get; set; }
    }
}
