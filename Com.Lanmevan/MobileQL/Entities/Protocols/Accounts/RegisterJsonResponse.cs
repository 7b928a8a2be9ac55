/*
 * Returns a UserProfile, which the constructor sets to null, so callers check it before use.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class RegisterJsonResponse : JsonResponse
    {
        public RegisterJsonResponse() : base()
        {
            this.UserProfile = null;
        }
        public UserProfileJsonObject UserProfile { get; set; }
    }
}
