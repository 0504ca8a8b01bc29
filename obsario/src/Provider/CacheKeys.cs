/*
 * Central table of cache key strings. Values ending in a colon are prefixes that get an identifier
 * appended; the others are complete keys used as they are. The two helper methods at the end build
 * the KEEEPLE keys, so every caller gets the same format.
 */
using System;

namespace obsario.Provider
{
    /// <summary>
    /// The fields are static readonly rather than const, so they cannot be used as switch case
    /// labels or attribute arguments and must be compared at run time.
    /// </summary>
    public static class CacheKeys
    {
        public static readonly string VALID_MAIL = "VALID_MAIL:";
        public static readonly string REPORTING = "REPORTING:";
        public static readonly string USER_DEVISE = "USER_DEVISE:";
        public static readonly string LOGIN_FAILURE = "LOGIN_FAILURE:";
        public static readonly string EXPIRED_COOKIE = "EXPIRED_COOKIE:";
        public static readonly string CONNECTION_VALID = "CONNECTION_VALID:";
        public static readonly string ACCOUNTING_EXPORT = "ACCOUNTING_EXPORT:";
        /// <summary>
        /// The value has no trailing colon and differs from the field name, so it is one shared
        /// key, not a prefix.
        /// </summary>
        public static readonly string WEB_SOCKET_CLIENTS = "WS_CLIENTS";
        public static readonly string USER = "USER:";
        public static readonly string USER_BY_ID = "USER_BY_ID:";
        public static readonly string CONNECTED_USER = "CONNECTED_USER:";
        public static readonly string ACTIVE_USERS = "ACTIVE_USERS";
        public static readonly string BACKGROUND_PROCESS = "BACKGROUND_PROCESS";
        public static readonly string LONG_PROCESS = "LONG_PROCESS";
        public static readonly string PROCESS_CANCELATION_TOKEN = "PROCESS_CANCELATION_TOKEN:";
        /// <summary>
        /// The stored prefix is API_REJECTED_ACCOUNT:, not the field name, so searching the cache
        /// for the field name finds nothing.
        /// </summary>
        public static readonly string REJECTED_ACCOUNT = "API_REJECTED_ACCOUNT:";

        public static readonly string API_THROTTLE = "API_THROTTLE:";

        public static readonly string AUTH_TICKET = "AUTH_TICKET:";

        public static readonly string INVALIDATE_ACCOUNT = "INVALIDATE_ACCOUNT:";
        public static readonly string INVALIDATE_COMPANY = "INVALIDATE_COMPANY:";
        public static readonly string EXPORT_ACC_VARIABLE = "EXPORT_ACC_VARIABLE:";
        public static readonly string RENVEDOR_API_AXE_VALUES = "RENVEDOR_API_AXE_VALUES";
        public static readonly string ACCOUNT_COUNTRY_ARCHIVING_MODULES = "ACCOUNT_COUNTRY_ARCHIVING_MODULES";

        /// <summary>
        /// COUNTRIES and COUNTRIES_KEY hold the same string, so both address one cache entry:
        /// whatever is stored through one is read or overwritten through the other.
        /// </summary>
        public static readonly string COUNTRIES = "COUNTRIES";
        public static readonly string COUNTRIES_KEY = "COUNTRIES";
        public static readonly string LANGUAGES_KEY = "LANGUAGES";
        /// <summary>
        /// These vehicle keys carry a VEHICLES_ prefix in their values that the field names leave
        /// out.
        /// </summary>
        public static readonly string BAREME_KEY = "VEHICLES_BAREMES";
        public static readonly string CLASSIFICATIONS_KEY = "VEHICLES_CLASSIFICATIONS";
        public static readonly string FUELS_KEY = "VEHICLES_FUELS";
        public static readonly string TYPES_KEY = "VEHICLES_TYPES";

        public static readonly string VAT_VENDOR_RESULTS = "VAT_VENDOR_RESULTS";
        public static readonly string APP_VERSION = "APP_VERSION";

        public static readonly string API_PARTNER_ACCOUNT_DBNAME = "API_PARTNER_ACCOUNT_DBNAME:";
        public static readonly string ENCRYPTED = "ENCRYPTED:";

        public static readonly string LOCK_REPORT_SUBMIT = "LOCK_REPORT_SUBMIT:";

        public static readonly string ACCOUNT_CREATION_DATABASE = "ACCOUNT_CREATION_DATABASE";
        public static readonly string ACCOUNT_CREATION_DATABASE_REMAINING = "ACCOUNT_CREATION_DATABASE_REMAINING";

        public static readonly string CATEGORIES = "CATEGORIES:";
        public static readonly string COMPANY = "COMPANY:";
        public static readonly string CARD_ISSUING_ACTIVATED = "CARD_ISSUING_ACTIVATED";

        public static readonly string COMPANY_CREATION_DATE = "COMPANY_CREATION_DATE:";

        public static readonly string DEFAULT_ACCOUNTING_ACCOUNTS = "DEFAULT_ACCOUNTING_ACCOUNTS";
        public static readonly string COMPANY_EXCLUDED_TERMS = "COMPANY_EXCLUDED_TERMS";

        public static readonly string AXE_VALIDATE_DELETE = "AXE_VALIDATE_DELETE";
        public static readonly string AXE_VALIDATE_DELETE_SPECIFIC_CODE = "AXE_VALIDATE_DELETE_SPECIFIC_CODE";

        public static readonly string KEEEPLE_UNIQUE_ID = "KEEEPLE_UNIQUE_ID:";

        public static readonly string KEEEPLE_TENANT_ID = "KEEEPLE_TENANT_ID:";

        public static readonly string ADMIN_USERS = "ADMIN_USERS";

        public static readonly string WEB_ARCHIVING_COUNTRIES = "WEB_ARCHIVING_COUNTRIES";

        public static readonly string ACCOUNTS_PROBATING_ARCHIVING_OPTION = "ACCOUNTS_PROBATING_ARCHIVING_OPTION";
        public static readonly string DAYOFFS = "DAYOFFS:";
        
        public static readonly string LAD_PYTHON_V2_DEPLOY = "LAD_PYTHON_V2_DEPLOY";
        public static readonly string ACCOUNT_USED_LANGUAGES = "ACCOUNT_USED_LANGUAGES:";

        /// <summary>
        /// Appends the id unchanged, so "abc" gives KEEEPLE_UNIQUE_ID:abc. A null id yields the
        /// bare prefix, because string concatenation treats null as empty.
        /// </summary>
        public static string GetGalratixUniqueIdKey(string uniqueID) => KEEEPLE_UNIQUE_ID + uniqueID;

        /// <summary>
        /// Guid.ToString() uses the default lowercase hyphenated format, giving a 36-character
        /// suffix after KEEEPLE_TENANT_ID:. A key built from a differently formatted string would
        /// not match.
        /// </summary>
        public static string GetGalratixTenantIdKey(Guid tenantID) => $"{KEEEPLE_TENANT_ID}{tenantID.ToString()}";
    }
}
