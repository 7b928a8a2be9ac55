/*
 * Carries Email, PhoneNumber, Token, Password and a ResetPasswordUrlPattern string, all defaulting
 * to null.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class ResetPasswordJsonRequest : JsonRequest
    {
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Token { get; set; }
        public string Password { get; set; }
        public string ResetPasswordUrlPattern { get; set; }
    }
}
