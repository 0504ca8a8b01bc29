using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace obsario.common.Helpers
{
    /// <summary>
    /// String helpers shared by the managers, the provider and the screens.
    /// </summary>
    public static class StringHelper
    {
        private const string GeneratedChars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>
        /// Removes accents and other diacritics: "Élève à Noël" gives "Eleve a Noel".
        /// </summary>
        public static string RemoveDiacritics(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var builder = new StringBuilder(value.Length);
            foreach (var c in value.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    builder.Append(c);
                }
            }

            return builder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// The value, or the default when the value is null or empty.
        /// </summary>
        public static string GetValueOrDefault(this string value, string defaultValue) => string.IsNullOrEmpty(value) ? defaultValue : value;

        /// <summary>
        /// Upper-cases the first letter; the rest is lower-cased unless restToLower is false.
        /// </summary>
        public static string CapitalizeFirstLetter(this string value, bool restToLower = true)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var rest = value.Substring(1);
            return char.ToUpper(value[0]) + (restToLower ? rest.ToLower() : rest);
        }

        /// <summary>
        /// Cuts the value to at most maxLength characters.
        /// </summary>
        public static string Truncate(this string value, int maxLength) => value == null || value.Length <= maxLength ? value : value.Substring(0, maxLength);

        /// <summary>
        /// Brings every line return (\r\n, \r, \n) to \n.
        /// </summary>
        public static string CleanLineReturn(this string value) => value?.Replace("\r\n", "\n").Replace('\r', '\n');

        /// <summary>
        /// A tax payer identification number is 13 digits, the first one 0 to 3; spaces are
        /// ignored.
        /// </summary>
        public static bool ValidateTaxPayerIdentificationNumber(string value)
        {
            var digits = value?.Replace(" ", string.Empty);
            return digits != null && digits.Length == 13 && digits.All(char.IsAsciiDigit) && digits[0] <= '3';
        }

        public static string SanitizeMail(this string mail) => mail?.Trim().ToLowerInvariant();

        /// <summary>
        /// Replaces each {Name} of the template with the value named Name: a property of values,
        /// or a key when values is a dictionary. Parameterize("via {Mail}", new { Mail = "a@b.c" })
        /// gives "via a@b.c".
        /// </summary>
        public static string Parameterize(this string template, object values)
        {
            if (template == null || values == null)
            {
                return template;
            }

            var pairs = values is IDictionary<string, string> dictionary
                ? dictionary.Select(p => (p.Key, p.Value))
                : values.GetType().GetProperties().Select(p => (p.Name, p.GetValue(values)?.ToString()));
            foreach (var (name, value) in pairs)
            {
                template = template.Replace("{" + name + "}", value ?? string.Empty);
            }

            return template;
        }

        /// <summary>
        /// The whole number typed, or null when it is not one.
        /// </summary>
        public static int? ToInt(this string value) => int.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : (int?)null;

        /// <summary>
        /// A random string of upper-case letters and digits, without the ones easily mistaken
        /// (0, O, 1, I).
        /// </summary>
        public static string GenerateString(int length)
        {
            var chars = new char[length];
            for (var i = 0; i < length; i++)
            {
                chars[i] = GeneratedChars[RandomNumberGenerator.GetInt32(GeneratedChars.Length)];
            }

            return new string(chars);
        }
    }
}
