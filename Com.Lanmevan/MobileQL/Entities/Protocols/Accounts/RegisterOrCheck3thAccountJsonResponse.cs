/*
 * Returns a UserProfile and an IsNewRegistered flag, which stays false unless set.
 */
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class RegisterOrCheck3thAccountJsonResponse : JsonResponse
    {
        public UserProfileJsonObject UserProfile { get; set; }
        public bool IsNewRegistered { get; set; }
    }
}
