using System;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;

namespace obsario.Mobile.Core
{
    /// <summary>
    /// Bank details of SEPA transfers: an IBAN passes its ISO 13616 check digits (mod 97), a BIC
    /// has the 8 or 11 characters of ISO 9362.
    /// </summary>
    public class SepaValidator
    {
        public bool IbanIsValid(string iban)
        {
            string value = new string((iban ?? string.Empty).Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpperInvariant();
            if (!Regex.IsMatch(value, "^[A-Z]{2}[0-9]{2}[A-Z0-9]{11,30}$"))
                return false;

            string rearranged = value.Substring(4) + value.Substring(0, 4);
            string digits = string.Concat(rearranged.Select(c => char.IsDigit(c) ? c.ToString() : (c - 'A' + 10).ToString()));
            return BigInteger.Parse(digits) % 97 == 1;
        }

        public bool BicIsValid(string bic)
        {
            string value = (bic ?? string.Empty).Trim().ToUpperInvariant();
            return Regex.IsMatch(value, "^[A-Z]{4}[A-Z]{2}[A-Z0-9]{2}([A-Z0-9]{3})?$");
        }
    }
}
