/*
 * Despite the Enums namespace, this holds string constants. They are fixed SKU and product codes
 * for two starter offerings, plus error identifier strings for grant validation and discovery
 * document responses.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public static class EndpointResultCustomResponseConstants
    {
        /// <summary>
        /// Being const, these values are compiled into every caller, so changing one requires
        /// rebuilding the assemblies that use it.
        /// </summary>
        public const string PERSONAL_STARTER_SKU_CODE = "82c02184-6861-4b5b-a4c6-4b802649c456";
        public const string TEAM_STARTER_SKU_CODE = "1086dfe5-bf21-4ffa-bfec-eb38e5a566f1";

        public const string PERSONAL_STARTER_PRODUCT_CODE = "2f8327b4895a45938224b65c528b1f9a";
        public const string TEAM_STARTER_PRODUCT_CODE = "14503b1d38b44dc1836b854575af8f8c";

        public const string GrantValidationCustomResponseErrorSectionName = "Error";
        public const string GrantValidationCustomResponseErrorLockout = "GrantValidationLockout";
        public const string GrantValidationCustomResponseErrorEmailConfirmed = "GrantValidationEmailConfirmed";
        public const string GrantValidationCustomResponseErrorUsernameOrPassword = "GrantValidationUsernameOrPassword";
        public const string GrantValidationCustomResponseErrorAccessFailed = "GrantValidationAccessFailed";

        public const string DiscoveryDocumentCustomResponseErrorNotFound = "DiscoveryDocumentNotFound";
    }
}
