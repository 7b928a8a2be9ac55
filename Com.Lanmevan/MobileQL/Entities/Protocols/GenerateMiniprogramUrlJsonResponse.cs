/*
 * Response that holds the generated mini-program link as a single Url string.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols
{
    /// <summary>
    /// 生成小程序url响应类
    /// </summary>
    public class GenerateMiniprogramUrlJsonResponse : JsonResponse
    {
        public string Url { get; set; }
    }
}
