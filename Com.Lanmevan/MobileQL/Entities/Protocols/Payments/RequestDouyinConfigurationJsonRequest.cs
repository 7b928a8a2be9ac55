/*
 * Request, without the authorization base, that names the CommodityClassification whose Douyin
 * application configuration is wanted.
 */
using Com.Lanmevan.GraphQL.Entities;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Payments
{
    /// <summary>
    /// 获取抖音应用配置的接口请求类
    /// </summary>
    public class RequestDouyinConfigurationJsonRequest
        : JsonRequest
    {
        public RequestDouyinConfigurationJsonRequest(){ }
        public string CommodityClassification { get; set; }
    }
}
