using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 分页查询超管中定制代理模块中用户账户的请求对象
    /// </summary>
    public class ListPagedSimplifiedAccountJsonRequest
        : AuthorizationJsonRequest
    {
        /// <summary>
        /// 匹配手机号码的正则表达式
        /// </summary>
        public string PhoneNumberPattern { get; set; }
        /// <summary>
        /// 页数，从1开始
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// 单页行数
        /// </summary>
        public int Count { get; set; }
    }
}
