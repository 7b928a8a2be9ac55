/*
 * Returns an array of DouyinpayOption entries, null until assigned.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.DouyinConfigurations
{
    public class RequestDouyinConfigurationJsonResponse : JsonResponse
    {
        public DouyinpayOption[] Options { get; set; }
    }
}
