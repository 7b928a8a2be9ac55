using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
using System.Collections.Generic;
using System.Linq;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Commons
{
    /// <summary>
    /// Sign-in data for the current user, with permission flags cached whenever PermissionList is
    /// assigned.
    /// </summary>
    public class AuthorizationJsonObject : BusinessJsonObject
    {
        // Cache for performance
        private bool m_HasAnyPermissionExists, m_HasAdminPermissionExists, m_HasPlanningPermissionExists, m_HasArticlePermissionExists, m_HasTranslationPermissionExists, m_HasPublicationPermissionExists, m_HasCommentPermissionExists, m_HasMaterialPermissionExists;

        /// <summary>
        /// Access token that would be used for authenticated request
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// Unique &amp; persistent id code of the user.
        /// </summary>
        public string UserCode { get; set; }
        /// <summary>
        /// User's username. It may change over time.
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// List of teams/workspaces that the <see cref="UserCode"/> is currently in.
        /// </summary>
        public IList<TeamProfileJsonObject> Teams { get; set; }
        /// <summary>
        /// Team/workspace code that <see cref="UserCode"/> currently active/selected.<br/>
        /// If <see cref="IList{TeamProfileJsonObject}"/> is empty, this string could be null.<br/>
        /// If <see cref="IList{TeamProfileJsonObject}"/> is not empty, this string may not be null and this string should exist within <see cref="Teams"/> data.
        /// </summary>
        public string CurrentTeamCode { get; set; }
        /// <summary>
        /// Backend granted permission list
        /// </summary>
        public IList<string> PermissionList
        {
            // Never returns null: the setter replaces null with an empty list.
            get => this.m_PermissionList;
            set
            {
                this.m_PermissionList = value ?? new List<string>();
                // Permission flags are recomputed only here, so changing the list in place leaves
                // them stale; assign a new list instead.
                this.UpdatePermissionMarks();
            }
        }
        private IList<string> m_PermissionList = new List<string>();

        /// <summary>
        /// Starts signed out with no teams and no permissions, so every flag is false.
        /// </summary>
        public AuthorizationJsonObject()
        {
            this.Token = string.Empty;
            this.UserCode = string.Empty;
            this.Teams = new List<TeamProfileJsonObject>();
            this.CurrentTeamCode = null;
            this.PermissionList = new List<string>();
        }

        /// <summary>
        /// Copies shared references: Teams and the permission list are the same instances as in the
        /// source model.
        /// </summary>
        public AuthorizationJsonObject(AuthorizationJsonObject model)
            : base(model)
        {
            // This copy operator does NOT copy all fields, this is intended behavior.
            this.Token = model.Token;
            this.UserCode = model.UserCode;
            this.Teams = model.Teams;
            this.CurrentTeamCode = model.CurrentTeamCode;
            // Going through the setter also rebuilds the cached flags for the copy.
            this.PermissionList = model.PermissionList;
        }

        private void UpdatePermissionMarks()
        {
            // Required lists may be separated by ASCII or full-width commas and semicolons; one
            // shared entry is enough to set a flag. Matching is exact and case-sensitive.
            this.m_HasAnyPermissionExists = (this.PermissionList?.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_ALL.Split(new char[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries)).Any()) ?? false;
            this.m_HasAdminPermissionExists = (this.PermissionList?.Intersect(UserPermissionJsonObject.PERMISSION_ADMIN.Split(new char[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries)).Any()) ?? false;
            this.m_HasPlanningPermissionExists = (this.PermissionList?.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_POST.Split(new char[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries)).Any()) ?? false;
            this.m_HasArticlePermissionExists = (this.PermissionList?.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_POST_SUB.Split(new char[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries)).Any()) ?? false;
            this.m_HasTranslationPermissionExists = (this.PermissionList?.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_POST_TRANSLATE.Split(new char[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries)).Any()) ?? false;
            this.m_HasPublicationPermissionExists = (this.PermissionList?.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_PUBLISH.Split(new char[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries)).Any()) ?? false;
            this.m_HasCommentPermissionExists = (this.PermissionList?.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_RELAYER.Split(new char[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries)).Any()) ?? false;
            this.m_HasMaterialPermissionExists = (this.PermissionList?.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_MATERIAL.Split(new char[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries)).Any()) ?? false;
        }

        /// <summary>
        /// Helper to generate user's permission
        /// </summary>
        /// <param name="roles">List of granted permissions</param>
        /// <returns></returns>
        public static bool HasAnyPermissionExists(string roles)
        {
            // Null, empty or blank input grants nothing.
            if (string.IsNullOrWhiteSpace(roles))
                return false;

            // Input roles are split on commas and spaces, while the required list is split on
            // commas only, unlike the cached flags.
            var rolearr = roles.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (rolearr.Length == 0)
                return false;

            return rolearr.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_ALL.Split(',', System.StringSplitOptions.RemoveEmptyEntries)).Any();
        }

        /// <summary>
        /// Helper to generate user's permission
        /// </summary>
        /// <param name="roles">List of granted permissions</param>
        /// <returns></returns>
        public static bool HasAdminPermissionExists(string roles)
        {
            if (string.IsNullOrWhiteSpace(roles))
                return false;

            var rolearr = roles.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (rolearr.Length == 0)
                return false;

            // Admin means the exact role "MANAGER"; "manager" does not match.
            return rolearr.Intersect(UserPermissionJsonObject.PERMISSION_ADMIN.Split(',', System.StringSplitOptions.RemoveEmptyEntries)).Any();
        }

        /// <summary>
        /// Helper to generate user's permission
        /// </summary>
        /// <param name="roles">List of granted permissions</param>
        /// <returns></returns>
        public static bool HasPlanningPermissionExists(string roles)
        {
            if (string.IsNullOrWhiteSpace(roles))
                return false;

            var rolearr = roles.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (rolearr.Length == 0)
                return false;

            return rolearr.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_POST.Split(',', System.StringSplitOptions.RemoveEmptyEntries)).Any();
        }

        /// <summary>
        /// Helper to generate user's permission
        /// </summary>
        /// <param name="roles">List of granted permissions</param>
        /// <returns></returns>
        public static bool HasArticlePermissionExists(string roles)
        {
            if (string.IsNullOrWhiteSpace(roles))
                return false;

            var rolearr = roles.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (rolearr.Length == 0)
                return false;

            return rolearr.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_POST_SUB.Split(',', System.StringSplitOptions.RemoveEmptyEntries)).Any();
        }

        /// <summary>
        /// Helper to generate user's permission
        /// </summary>
        /// <param name="roles">List of granted permissions</param>
        /// <returns></returns>
        public static bool HasTranslationPermissionExists(string roles)
        {
            if (string.IsNullOrWhiteSpace(roles))
                return false;

            var rolearr = roles.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (rolearr.Length == 0)
                return false;

            return rolearr.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_POST_TRANSLATE.Split(',', System.StringSplitOptions.RemoveEmptyEntries)).Any();
        }

        /// <summary>
        /// Helper to generate user's permission
        /// </summary>
        /// <param name="roles">List of granted permissions</param>
        /// <returns></returns>
        public static bool HasPublicationPermissionExists(string roles)
        {
            if (string.IsNullOrWhiteSpace(roles))
                return false;

            var rolearr = roles.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (rolearr.Length == 0)
                return false;

            return rolearr.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_PUBLISH.Split(',', System.StringSplitOptions.RemoveEmptyEntries)).Any();
        }

        /// <summary>
        /// Helper to generate user's permission
        /// </summary>
        /// <param name="roles">List of granted permissions</param>
        /// <returns></returns>
        public static bool HasCommentPermissionExists(string roles)
        {
            if (string.IsNullOrWhiteSpace(roles))
                return false;

            var rolearr = roles.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (rolearr.Length == 0)
                return false;

            return rolearr.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_RELAYER.Split(',', System.StringSplitOptions.RemoveEmptyEntries)).Any();
        }

        /// <summary>
        /// Helper to generate user's permission
        /// </summary>
        /// <param name="roles">List of granted permissions</param>
        /// <returns></returns>
        public static bool HasMaterialPermissionExists(string roles)
        {
            if (string.IsNullOrWhiteSpace(roles))
                return false;

            var rolearr = roles.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (rolearr.Length == 0)
                return false;

            return rolearr.Intersect(UserPermissionJsonObject.REQUIRED_PERMISSION_MATERIAL.Split(',', System.StringSplitOptions.RemoveEmptyEntries)).Any();
        }

        /// <summary>
        /// Instance checks return the flags cached at the last assignment of PermissionList.
        /// </summary>
        public bool HasAnyPermissionExists()
            => this.m_HasAnyPermissionExists;

        public bool HasAdminPermissionExists()
            => this.m_HasAdminPermissionExists;

        public bool HasPlanningPermissionExists()
            => this.m_HasPlanningPermissionExists;

        public bool HasArticlePermissionExists()
            => this.m_HasArticlePermissionExists;

        public bool HasTranslationPermissionExists()
            => this.m_HasTranslationPermissionExists;

        public bool HasPublicationPermissionExists()
            => this.m_HasPublicationPermissionExists;

        public bool HasCommentPermissionExists()
            => this.m_HasCommentPermissionExists;

        public bool HasMaterialPermissionExists()
            => this.m_HasMaterialPermissionExists;

        /// <summary>
        /// Treats the workspace as private when there are no teams or the current team code is not
        /// among them.
        /// </summary>
        public bool IsPrivateTeam()
        {
            // If no team, assume it's "Private workspace" (mainly for test)
            if (this.Teams == null)
                return true;
            // The cast to a nullable kind lets FirstOrDefault return null when nothing matches,
            // instead of the enum's default value.
            WorkspaceKind? kind = this.Teams.Where(((FItem) => FItem.WorkspaceCode == this.CurrentTeamCode)).Select((FItem) => (WorkspaceKind?)FItem.Kind).FirstOrDefault();
            if (kind == null)
                return true;
            return kind == WorkspaceKind.Private;
        }
    }
}
