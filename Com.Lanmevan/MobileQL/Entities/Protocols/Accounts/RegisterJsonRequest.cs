/*
 * Gathers sign-up data: account name, password, email, phone number with its area code,
 * third-party id and tokens, user code, and an SMS verification code with its Purpose. Source and
 * WorkspaceKind are enums, so an unset one takes its zero value rather than null.
 */
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
using System.Security.Claims;

namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class RegisterJsonRequest : JsonRequest
    {
        public string AccountName { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string InternationalAreaCode { get; set; }
        public string PhoneNumber { get; set; }
        public AccountSourceKind Source { get; set; }
        public string UserCode { get; set; }
        public string ThirdId { get; set; }
        public string OpenAuthAccessToken { get; set; }
        public string OpenAuthAccountToken { get; set; }
        public WorkspaceKind WorkspaceKind { get; set; }

        public string SMSVerificationCode { get; set; }
        public string Purpose { get; set; }

    }
}
