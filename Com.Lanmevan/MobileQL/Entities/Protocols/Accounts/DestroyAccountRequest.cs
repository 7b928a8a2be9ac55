/*
 * Carries a UserCode and Password, extending JsonRequest directly rather than
 * AuthorizationJsonRequest.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class DestroyAccountRequest : JsonRequest
    {
        public string UserCode { get; set; }
        public string Password { get; set; }
    }
}
