/*
 * Declares a team profile for one workspace entry, holding code, name, kind, default flag, level,
 * holder kind and an optional role, plus the HolderKind enum.
 */
using System.Web;
using Com.Lanmevan.Entities.Types;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public class TeamProfileJsonObject
    {
        public string WorkspaceCode { get; set; }

        public string WorkspaceName { get; set; }

        public WorkspaceKind Kind { get; set; }

        public bool IsDefault { get; set; }

        public string Level { get; set; }

        public HolderKind HolderKind { get; set; }

        public string? Role { get; set; }
    }

    /// <summary>
    /// Values are fixed at 0, 1 and 2, so reordering the members keeps their numbers.
    /// </summary>
    public enum HolderKind
    {
        Manager = 0,
        Member = 1,
        PrivateOwner = 2
    }
}
