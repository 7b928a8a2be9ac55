/*
 * Carries a PhoneNumber, an Email and a Purpose, all plain strings that default to null.
 */
using Com.Lanmevan.GraphQL.Entities;
using Newtonsoft.Json;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class RenewUserTokenJsonRequest : JsonRequest
    {
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string Purpose { get; set; }
    }
}
