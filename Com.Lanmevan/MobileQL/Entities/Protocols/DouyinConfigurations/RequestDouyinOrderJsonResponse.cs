/*
 * Returns the Douyin order as a single string, DouyinOrderAsJson, alongside a ByteAuthorization
 * string.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.DouyinConfigurations
{
    public class RequestDouyinOrderJsonResponse : JsonResponse
    {
        public string DouyinOrderAsJson { get; set; }
        public string ByteAuthorization { get; set; }
    }
}
