/*
 * Summary of a group membership: group code, name and type, a default flag, a level, the member
 * type and a role string.
 */
using Com.Lanmevan.Entities.Types;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public class SimplifiedGroupInformation : BusinessJsonObject
    {
        public SimplifiedGroupInformation() : base()
        {

        }

        public string GroupCode { get; set; }

        public string GroupName { get; set; }

        public GroupType GroupType { get; set; }

        public bool IsDefault { get; set; }

        public string GroupLevel { get; set; }

        public MemberType MemberType { get; set; }

        /// <summary>
        /// Unlike UserPermissionJsonObject.Role, this property is not declared nullable.
        /// </summary>
        public string Role { get; set; }
    }
}
