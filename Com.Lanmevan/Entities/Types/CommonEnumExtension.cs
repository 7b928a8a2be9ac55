/*
 * Turns values of the foundation enums into the Chinese labels shown to users, through one
 * GetDisplayStr extension overload per enum type, so a caller writes state.GetDisplayStr(). Every
 * overload follows the same pattern: start from an empty string, overwrite it in the switch case
 * that matches, and return it. A value that has no case falls through the switch and comes back as
 * an empty string rather than throwing. That includes an integer cast to the enum that matches no
 * member. Adding a member to one of these enums therefore needs a matching case here before it
 * gets a label.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.Entities.Types
{
    public static class CommonEnumExtension
    {
        /// <summary>
        /// The switch matches on the enum value, not on its position, so CustomerProductType value
        /// 10 (AttachedProduct) yields "附属商品".
        /// </summary>
        public static string GetDisplayStr(this CustomerProductType CustomerProductType)
        {
            var str = string.Empty;
            switch (CustomerProductType)
            {
                case CustomerProductType.MainProduct:
                    str = "主商品";
                    break;
                case CustomerProductType.AttachedProduct:
                    str = "附属商品";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Example: a product whose state is 10 takes the Selling case and gets "在售". The three
        /// cases follow CustomerProductState's values 0, 10 and 20.
        /// </summary>
        public static string GetDisplayStr(this CustomerProductState CustomerProductState)
        {
            var str = string.Empty;
            switch (CustomerProductState)
            {
                case CustomerProductState.Save:
                    str = "保存";
                    break;
                case CustomerProductState.Selling:
                    str = "在售";
                    break;
                case CustomerProductState.Discontinued:
                    str = "停止";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Covers the five CustomerInfoState members, whose values step by 10 from Save (0) to
        /// Obsolete (40). For example, Proved (20) gives "审核通过".
        /// </summary>
        public static string GetDisplayStr(this CustomerInfoState CustomerInfoState)
        {
            var str = string.Empty;
            switch (CustomerInfoState)
            {
                case CustomerInfoState.Save:
                    str = "保存";
                    break;
                case CustomerInfoState.Checking:
                    str = "审核中";
                    break;
                case CustomerInfoState.Proved:
                    str = "审核通过";
                    break;
                case CustomerInfoState.Reject:
                    str = "审核驳回";
                    break;
                case CustomerInfoState.Obsolete:
                    str = "已过时";
                    break;
            }
            return str;
        }

        /// <summary>
        /// System (0) and Agency (10) each get a label. Any other value gets the empty string set
        /// before the switch.
        /// </summary>
        public static string GetDisplayStr(this PublisherType PublisherType)
        {
            var str = string.Empty;
            switch (PublisherType)
            {
                case PublisherType.System:
                    str = "系统";
                    break;
                case PublisherType.Agency:
                    str = "代理商";
                    break;
            }
            return str;
        }

        public static string GetDisplayStr(this CouponKind CouponKind)
        {
            var str = string.Empty;
            switch (CouponKind)
            {
                case CouponKind.Discount:
                    str = "折扣券";
                    break;
                case CouponKind.CashCoupon:
                    str = "代金券";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Normal, Popularize and Internal are UsageType values 0, 10 and 20. For example, 20
        /// returns "内部优惠券".
        /// </summary>
        public static string GetDisplayStr(this UsageType UsageType)
        {
            var str = string.Empty;
            switch (UsageType)
            {
                case UsageType.Normal:
                    str = "领用券";
                    break;
                case UsageType.Popularize:
                    str = "推广码";
                    break;
                case UsageType.Internal:
                    str = "内部优惠券";
                    break;
            }
            return str;
        }

        public static string GetDisplayStr(this CouponSettingState CouponSettingState)
        {
            var str = string.Empty;
            switch (CouponSettingState)
            {
                case CouponSettingState.Save:
                    str = "保存";
                    break;
                case CouponSettingState.Generated:
                    str = "已生成";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Non (0) is a state of its own and has its own label, so it stays distinct from the empty
        /// string returned for a value outside the switch.
        /// </summary>
        public static string GetDisplayStr(this TranscodeState TranscodeState)
        {
            var str = string.Empty;
            switch (TranscodeState)
            {
                case TranscodeState.Non:
                    str = "无需转码";
                    break;
                case TranscodeState.WaitForTranscoding:
                    str = "等待转码";
                    break;
                case TranscodeState.TranscodingFailed:
                    str = "转码失败";
                    break;
                case TranscodeState.TranscodingSucceeded:
                    str = "转码成功";
                    break;
            }
            return str;
        }

        /// <summary>
        /// NoticeLevel value 30 (Fatal) returns "致命".
        /// </summary>
        public static string GetDisplayStr(this NoticeLevel NoticeLevel)
        {
            var str = string.Empty;
            switch (NoticeLevel)
            {
                case NoticeLevel.Info:
                    str = "信息";
                    break;
                case NoticeLevel.Warn:
                    str = "警示";
                    break;
                case NoticeLevel.Error:
                    str = "错误";
                    break;
                case NoticeLevel.Fatal:
                    str = "致命";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Period.None (0) has no case, so it returns the empty string. Daily through Annual (10 to
        /// 40) return their labels.
        /// </summary>
        public static string GetDisplayStr(this Period Period)
        {
            var str = string.Empty;
            switch (Period)
            {
                case Period.Daily:
                    str = "每日";
                    break;
                case Period.Monthly:
                    str = "每月";
                    break;
                case Period.Quarterly:
                    str = "每季";
                    break;
                case Period.Annual:
                    str = "每年";
                    break;
            }
            return str;
        }
    }
}
