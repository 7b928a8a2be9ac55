/*
 * Request, without the authorization base, that names the AppId of the mini program whose URL is
 * wanted.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 生成小程序url请求类
    /// </summary>
    public class GenerateMiniprogramUrlJsonRequest : JsonRequest
    {
        public string AppId { get; set; }
    }
}
