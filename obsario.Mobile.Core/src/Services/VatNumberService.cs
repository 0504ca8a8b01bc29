/*
 * Checks an EU VAT number's format offline. The input is normalized, its two-letter prefix selects
 * a pattern, and the rest of the number must match that pattern in full. The result carries the
 * verdict, the normalized value and the prefix.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using obsario.Model.Models;
using obsario.Services;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// Intra-community VAT numbers checked on the device against each member state's format; no
    /// remote registry is asked, so no request quota is used.
    /// </summary>
    public class VatNumberService : In2fVatNumberService
    {
        /// <summary>
        /// Keys are two-letter prefixes; each pattern covers only what follows the prefix and is
        /// anchored in GetAsync.
        /// </summary>
        private static readonly Dictionary<string, string> formats = new Dictionary<string, string>
        {
            { "AT", "U[0-9]{8}" }, { "BE", "[01][0-9]{9}" }, { "BG", "[0-9]{9,10}" }, { "CY", "[0-9]{8}[A-Z]" },
            { "CZ", "[0-9]{8,10}" }, { "DE", "[0-9]{9}" }, { "DK", "[0-9]{8}" }, { "EE", "[0-9]{9}" },
            { "EL", "[0-9]{9}" }, { "ES", "[0-9A-Z][0-9]{7}[0-9A-Z]" }, { "FI", "[0-9]{8}" },
            { "FR", "[0-9A-Z]{2}[0-9]{9}" }, { "HR", "[0-9]{11}" }, { "HU", "[0-9]{8}" },
            { "IE", "[0-9][0-9A-Z+*][0-9]{5}[A-Z]{1,2}" }, { "IT", "[0-9]{11}" }, { "LT", "([0-9]{9}|[0-9]{12})" },
            { "LU", "[0-9]{8}" }, { "LV", "[0-9]{11}" }, { "MT", "[0-9]{8}" }, { "NL", "[0-9]{9}B[0-9]{2}" },
            { "PL", "[0-9]{10}" }, { "PT", "[0-9]{9}" }, { "RO", "[0-9]{2,10}" }, { "SE", "[0-9]{12}" },
            { "SI", "[0-9]{8}" }, { "SK", "[0-9]{10}" }, { "XI", "([0-9]{9}|[0-9]{12})" }
        };

        public Task<VatNumberResultModel> GetAsync(string vatNumber)
        {
            // Example: "fr 12 345 678 901" becomes "FR12345678901", prefix FR, remainder
            // "12345678901", which matches [0-9A-Z]{2}[0-9]{9}.
            string value = new string((vatNumber ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            // Input of two characters or fewer gives an empty prefix; the lookup then fails, and
            // && stops Substring(2) from running.
            string country = value.Length > 2 ? value.Substring(0, 2) : string.Empty;

            bool isValid = formats.TryGetValue(country, out string format)
                && Regex.IsMatch(value.Substring(2), "^" + format + "$");

            // Culture holds the prefix even when it is unknown and the number is invalid.
            return Task.FromResult(new VatNumberResultModel
            {
                IsValid = isValid,
                Value = value,
                Culture = country
            });
        }

        /// <summary>
        /// No remote service is called, so no request quota is spent.
        /// </summary>
        public decimal GetRequestRemaining() => decimal.MaxValue;
    }
}
