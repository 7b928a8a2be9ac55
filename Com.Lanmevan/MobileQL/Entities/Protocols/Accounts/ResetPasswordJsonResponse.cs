/*
 * Returns an Email and a PhoneNumber string, each null unless set.
 */
using Com.Lanmevan.GraphQL.Entities;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class ResetPasswordJsonResponse : JsonResponse
    {
        public ResetPasswordJsonResponse() : base()
        {
        }

        public string Email { get; set; }
        public string PhoneNumber { get; set; }
    }
}
