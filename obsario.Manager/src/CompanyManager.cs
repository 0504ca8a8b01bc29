/*
 * Handles company checks and picks unique import aliases derived from company names.
 * GetAvailableImportAlias sanitizes the name and asks the provider for similar existing aliases.
 * It then returns either the sanitized name or that name with the next numeric suffix, trimmed to
 * the length limits set by the constants. The reverse-charge counts and the alias availability
 * check go straight to the provider.
 */
using obsario.Model.Enum;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Provider;
using obsario.common.Helpers;

namespace obsario.Manager
{
    public class CompanyManager : BaseManager, ICompanyManager
    {
        private readonly ICompanyProvider companyProvider;
        private const int LimitedLengthCompanyName = 50;
        private const int CompanyNameSuffixLength = 3;
        /// <summary>
        /// 47 characters, so a name plus a three-character suffix such as "_01" fits within 50.
        /// </summary>
        private const int LimitedLengthCompanyNameWithSuffix = LimitedLengthCompanyName - CompanyNameSuffixLength;

        public CompanyManager( ICompanyProvider companyProvider)
        {
            this.companyProvider = companyProvider;
        }

        public bool CheckImportAliasAvailability(string alias)
        {
            return this.companyProvider.CheckImportAliasAvailability(alias);
        }

        /// <summary>
        /// Example: "Acme Corp." sanitizes to "AcmeCorp". If no existing alias equals that name
        /// ignoring case, it is returned trimmed to 50 characters; otherwise a suffixed form is
        /// built below.
        /// </summary>
        public string GetAvailableImportAlias(string companyName) 
        {
            // Sanitize company name
            var companySanitizedName = _SantitizeCompanyName(companyName);

            // Get all aliases matching sanitized company name
            var aliases = this.companyProvider.GetSimilarAliases(companySanitizedName);

            // Check existence of sanitized name in list of matching aliases
            if (aliases.Any() && aliases.Exists (a => a.ToLower() == companySanitizedName.ToLower() ))
            {
                // Check existence of aliases with suffix (will be the highest one, ordered in ASC order in DB)
                if (aliases.Exists((a) => Regex.IsMatch(a, @"_\d+$")))
                {
                    // Increment the last number of suffix and return value
                    var lastNumber = aliases.Select(a =>
                    {
                        // Aliases without a trailing _number count as 0, so the maximum comes from
                        // the suffixed ones. For example, AcmeCorp, AcmeCorp_01 and AcmeCorp_02
                        // give 2, and the result is AcmeCorp_03.
                        var match = Regex.Match(a, @"_(\d+)$");
                        return match.Success ? int.Parse(match.Groups[1].Value) : 0;
                    }).Max();

                    // PadLeft keeps at least two digits, so 3 becomes "03" and 12 stays "12".
                    return _LimitSanitizedCompanyName (companySanitizedName, true) + "_" + (lastNumber+1).ToString().PadLeft(2, '0');
                }                
                    
                // Or return sanitized name with '_01' suffix
                return _LimitSanitizedCompanyName (companySanitizedName, true) + "_01";
            }

            return _LimitSanitizedCompanyName (companySanitizedName, false);
        }

        private static string _LimitSanitizedCompanyName(string companyName, bool hasSuffix)
        {
            var maxCompanyNameLength = hasSuffix ? LimitedLengthCompanyNameWithSuffix : LimitedLengthCompanyName;
            if (companyName.Length > maxCompanyNameLength)
            {
                return companyName.Substring(0, maxCompanyNameLength);
            }

            return companyName;
        }

        private static string _SantitizeCompanyName(string companyName)
        {
            companyName = StringHelper.RemoveDiacritics(companyName.Replace("ß", "ss"));
            // Strips every character that is not a word character; \w already covers letters,
            // digits and underscore, so underscores survive while spaces and punctuation are
            // removed.
            companyName = Regex.Replace(companyName, @"[^\w\d]", "");
            return companyName;
        }

        public int GetSuppliersSubjectToReverseChargeCount(int companyId)
        {
            return companyProvider.GetSuppliersSubjectToReverseChargeCount(companyId);
        }

        public int GetSuppliersWithReverseChargeCount(int companyId)
        {
            return companyProvider.GetSuppliersWithReverseChargeCount(companyId);
        }
    }
}
