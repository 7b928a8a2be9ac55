/*
 * Lists products as a ProductJsonObject array, which has no initializer and so may be null.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Payments;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Charges
{
    public class ListProductJsonResponse : JsonResponse
    {
        public ListProductJsonResponse() : base()
        {
        }
        public ProductJsonObject[] Products { get; set; }
    }
}
