/*
 * Response that lists one group's and one user's orders as simplified order objects, identified by
 * GroupId and UserCode.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.InterhostQL.Entities.Payments.DataModels;


namespace Com.Lanmevan.InterhostQL.Entities.Payments.Protocols
{
    /// <summary>
    /// 获取指定支付方式的有效订单响应
    /// </summary>
    public class ListAvailableSimplifiedOrderJsonResponse
        : JsonResponse
    {
        public Guid GroupId { get; set; }
        public string UserCode { get; set; }
        public SimplifiedOrderJsonObject[] Orders { get; set; }
    }
}
