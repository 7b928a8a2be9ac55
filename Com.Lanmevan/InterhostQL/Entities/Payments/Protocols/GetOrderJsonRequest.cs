using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;


namespace Com.Lanmevan.InterhostQL.Entities.Payments.Protocols
{
    /// <summary>
    /// 获取订单信息请求
    /// </summary>
    public class GetOrderJsonRequest
        : AuthorizationJsonRequest
    {
        /// <summary>
        /// 团队ID
        /// </summary>
        public Guid GroupId { get; set; }
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
    }
}
