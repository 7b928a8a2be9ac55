/*
 * Returns an AccessToken with a user profile, an array of team profiles and a string-to-string
 * Claims dictionary. None of these has an initializer, so each may be null.
 */
using System.Collections.Generic;
using Com.Lanmevan.GraphQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
namespace Com.Lanmevan.MobileQL.Entities.Protocols.Accounts
{
    public class PasswordTokenJsonResponse : JsonResponse
    {
        public PasswordTokenJsonResponse() : base()
        {
        }

        public string AccessToken { get; set; }
        public UserProfileJsonObject UserProfile { get; set; }
        public TeamProfileJsonObject[] TeamProfiles { get; set; }
        public Dictionary<string, string> Claims { get; set; }
    }
}
