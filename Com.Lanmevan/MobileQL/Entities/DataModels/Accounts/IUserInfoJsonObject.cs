/*
 * Contract for user display and contact data on top of IBusinessJsonObject: names, avatar image
 * and its MIME type, email, phone with area code, and an email opt-in flag.
 */
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public interface IUserInfoJsonObject : IBusinessJsonObject
    {
        string AccountName { get; set; }

        string NickName { get; set; }

        string AvatarImage { get; set; }

        string AvatarImageMime { get; set; }

        string Email { get; set; }

        string PhoneNumber { get; set; }

        bool IsReceiveEmail { get; set; }

        string InternationalAreaCode { get; set; }
    }
}
