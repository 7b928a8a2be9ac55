/*
 * Carries a PhoneNumber and a Purpose string for a verification code.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class RenewVerificationCodeJsonRequest : JsonRequest
    {
        public string PhoneNumber { get; set; }
        public string Purpose { get; set; }
    }
}
