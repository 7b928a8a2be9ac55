/*
 * Declares a login type with no members and no explicit base class.
 */
using System.Web;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public class LoginJsonObject
    {
    }
}
