/*
 * Names for four claims: token, user code, user group and group id.
 */
namespace Com.Lanmevan.MobileQL.Entities
{
    public static class ProtocolCustomResponseConstants
    {
        public const string CLAIM_TOKEN_NAME = "TOKEN";

        public const string CLAIM_USER_CODE_NAME = "UserCode";

        public const string CLAIM_USER_GROUP_NAME = "UserGroup";

        public const string CLAIM_GROUP_Id = "GroupId";
    }
}
