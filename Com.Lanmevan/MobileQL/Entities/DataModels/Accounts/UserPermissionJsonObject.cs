/*
 * Holds a user's role string within a team and answers permission questions by searching that
 * string for fixed permission codes. A static constructor fills Permissions with each code mapped
 * to itself. The REQUIRED_PERMISSION_ properties hold single codes or comma-joined lists of codes,
 * built once at type load. IsOwner looks only at MemberType, not at Role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Com.Lanmevan.Entities.Types.Providers;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Lanmevan.Foundation.BaseTypes;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public class UserPermissionJsonObject : BusinessJsonObject
    {
        public static readonly string[] ROLE_SEPARATORS = new string[] { ",", " " };

        /// <summary>
        /// Filled in the static constructor, after the field initializers have run. Dictionary.Add
        /// throws on a duplicate key, so two codes with the same value would make type
        /// initialization fail.
        /// </summary>
        public static readonly Dictionary<string, string> Permissions = new Dictionary<string, string>();

        public const string PERMISSION_IDEA = "PLANNER";

        public const string PERMISSION_EDITOR = "EDITOR";

        public const string PERMISSION_TRANSLATE = "TRANSLATER";

        public const string PERMISSION_PUBLISH = "PUBLISHER";

        public const string PERMISSION_RELAY = "REPLIER";

        public const string PERMISSION_MATERIAL = "CUSTODIAN";

        public const string PERMISSION_ADMIN = "MANAGER";

        /// <summary>
        /// These properties are static and settable, so assigning one changes the requirement for
        /// every caller in the process.
        /// </summary>
        public static string REQUIRED_PERMISSION_POST { get; set; } = PERMISSION_IDEA;

        public static string REQUIRED_PERMISSION_POST_SUB { get; set; } = PERMISSION_EDITOR;

        public static string REQUIRED_PERMISSION_POST_TRANSLATE { get; set; } = PERMISSION_TRANSLATE;

        public static string REQUIRED_PERMISSION_PUBLISH { get; set; } = PERMISSION_PUBLISH;

        public static string REQUIRED_PERMISSION_RELAYER { get; set; } = PERMISSION_RELAY;

        public static string REQUIRED_PERMISSION_MATERIAL { get; set; } = PERMISSION_MATERIAL;

        public static string REQUIRED_PERMISSION_ADMIN { get; set; } = PERMISSION_ADMIN;

        /// <summary>
        /// Built from the constants at type load, not from the settable properties above, so
        /// reassigning REQUIRED_PERMISSION_POST leaves this list as
        /// PLANNER,EDITOR,TRANSLATER,PUBLISHER,REPLIER,CUSTODIAN,MANAGER.
        /// </summary>
        public static string REQUIRED_PERMISSION_ALL { get; set; } = string.Join(",", PERMISSION_IDEA, PERMISSION_EDITOR, PERMISSION_TRANSLATE, PERMISSION_PUBLISH, PERMISSION_RELAY, PERMISSION_MATERIAL, PERMISSION_ADMIN);

        public static string REQUIRED_PERMISSION_NONE { get; set; } = string.Empty;

        /// <summary>
        /// Each pair joins two codes with a comma; this one is PLANNER,MANAGER.
        /// </summary>
        public static string REQUIRED_PERMISSION_ADMIN_AND_Post { get; set; } = string.Join(",", PERMISSION_IDEA, PERMISSION_ADMIN);

        public static string REQUIRED_PERMISSION_ADMIN_AND_Edit { get; set; } = string.Join(",", PERMISSION_EDITOR, PERMISSION_ADMIN);

        public static string REQUIRED_PERMISSION_ADMIN_AND_RELAYER { get; set; } = string.Join(",", PERMISSION_RELAY, PERMISSION_ADMIN);

        public static string REQUIRED_PERMISSION_ADMIN_AND_PUBLISH { get; set; } = string.Join(",", PERMISSION_PUBLISH, PERMISSION_ADMIN);

        public static string REQUIRED_PERMISSION_POST_AND_POST_SUB { get; set; } = string.Join(",", PERMISSION_IDEA, PERMISSION_EDITOR);

        static UserPermissionJsonObject()
        {
            Permissions.Add(PERMISSION_IDEA, PERMISSION_IDEA);
            Permissions.Add(PERMISSION_EDITOR, PERMISSION_EDITOR);
            Permissions.Add(PERMISSION_TRANSLATE, PERMISSION_TRANSLATE);
            Permissions.Add(PERMISSION_PUBLISH, PERMISSION_PUBLISH);
            Permissions.Add(PERMISSION_RELAY, PERMISSION_RELAY);
            Permissions.Add(PERMISSION_MATERIAL, PERMISSION_MATERIAL);
            Permissions.Add(PERMISSION_ADMIN, PERMISSION_ADMIN);
        }

        /// <summary>
        /// Case-insensitive substring search on Role. A null Role makes the lifted comparison
        /// false, and a Role of planner,editor passes. ROLE_SEPARATORS are not applied, so the code
        /// is found anywhere in the text rather than per token.
        /// </summary>
        public bool HasPermissionOfManuscripts()
        {
            return Role?.IndexOf(PERMISSION_IDEA, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        public bool HasPermissionOfArticles()
        {
            return Role?.IndexOf(PERMISSION_EDITOR, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        public bool HasPermissionOfTranslations()
        {
            return Role?.IndexOf(PERMISSION_TRANSLATE, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        public bool HasPermissionOfPublications()
        {
            return Role?.IndexOf(PERMISSION_PUBLISH, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        public bool HasPermissionOfComments()
        {
            return Role?.IndexOf(PERMISSION_RELAY, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        public bool HasPermissionOfMaterials()
        {
            return Role?.IndexOf(PERMISSION_MATERIAL, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// Same rule with MANAGER; a Role holding only MANAGER passes this check but none of the
        /// others.
        /// </summary>
        public bool HasPermissionOfAdministrations()
        {
            return Role?.IndexOf(PERMISSION_ADMIN, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// True only for MemberType.Publisher, whatever Role contains.
        /// </summary>
        public bool IsOwner()
        {
            return this.MemberType == MemberType.Publisher;
        }

        public virtual string UserCode { get; set; }

        public virtual string TeamCode { get; set; }

        public virtual MemberType MemberType { get; set; }

        public virtual string? Role { get; set; }
    }
}
