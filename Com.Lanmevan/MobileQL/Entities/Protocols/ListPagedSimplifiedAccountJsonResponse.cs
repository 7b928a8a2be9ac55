using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;

namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 分页查询超管中定制代理模块中用户账户的响应对象
    /// </summary>
    public class ListPagedSimplifiedAccountJsonResponse
        : JsonResponse
    {
        ///<inheritdoc cref="ListPagedSimplifiedAccountJsonRequest.Page"/>
        public int Page { get; set; }
        /// <summary>
        /// 行数
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 账户信息清单
        /// </summary>
        public SimplifiedAccountJsonObject[] Accounts { get; set; }
    }
}
