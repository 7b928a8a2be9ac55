/*
 * Adds no members to JsonResponse, so only the base response fields are carried.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class RenewUserTokenJsonResponse : JsonResponse
    {
        public RenewUserTokenJsonResponse() : base()
        {
        }
    }
}
