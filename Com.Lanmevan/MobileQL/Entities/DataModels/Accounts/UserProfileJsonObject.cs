/*
 * User profile carrying display data, contact details, promoter fields and a public level. The
 * file also declares two enums: WorkspaceKind, where Private is 0 and Public is 1 by order, and
 * UserProfilePublicLevel, whose values are set explicitly.
 */
using Com.Lanmevan.Entities.Types;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public class UserProfileJsonObject : BusinessJsonObject
    {
        public string AccountName { get; set; }

        public string NickName { get; set; }

        public string AvatarImage { get; set; }

        public string AvatarImageMime { get; set; }

        public string UserCode { get; set; }

        public string DefineRole { get; set; }

        public string Description { get; set; }

        public UserProfilePublicLevel PublicLevel { get; set; }

        public bool IsReceiveEmail { get; set; }

        public string EmployedOrganization { get; set; }

        public string PromoterCode { get; set; }

        public string PromoterPhoneNumberOrEmail { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public string InternationalAreaCode { get; set; }
    }

    /// <summary>
    /// Used by TeamProfileJsonObject.Kind in the same namespace.
    /// </summary>
    public enum WorkspaceKind
    {
        Private,
        Public
    }

    public enum UserProfilePublicLevel
    {
        Private = 0,
        /// <summary>
        /// Public is 10, not 1, so stored or compared integers see 10.
        /// </summary>
        Public = 10
    }
}
