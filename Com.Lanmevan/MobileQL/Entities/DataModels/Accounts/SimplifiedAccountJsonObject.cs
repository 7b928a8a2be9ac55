/*
 * Minimal account view carrying only a user code, a phone number and an email.
 */
using System.Web;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public class SimplifiedAccountJsonObject : BusinessJsonObject
    {
        public string UserCode { get; set; }

        public string PhoneNumber { get; set; }

        public string Email { get; set; }
    }
}
