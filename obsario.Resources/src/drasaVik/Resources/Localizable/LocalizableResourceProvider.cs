/*
 * Looks up localized strings in the resources of a given type, resolving the requested culture
 * name first and returning a "Missing translation" message instead of failing.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;

namespace drasaVik.Resources.Localizable {
    public class LocalizableResourceProvider {
        private readonly ResourceManager rm;

        public LocalizableResourceProvider(Type type) {
            this.rm = new ResourceManager(type);
        }

        /// <summary>
        /// A null culture becomes "en", and a name that raises CultureNotFoundException also falls
        /// back to "en".
        /// </summary>
        private static CultureInfo _GetCachedReadOnlyCultureInfo(string culture) {
            try {
                return CultureInfo.GetCultureInfo(culture ?? "en");
            } catch (CultureNotFoundException) {
                return CultureInfo.GetCultureInfo("en");
            }
        }

        public virtual string GetString(string resourceName, string culture) {
            CultureInfo ci = _GetCachedReadOnlyCultureInfo(culture);
            try {
                var resultString = rm.GetString(resourceName, ci);
                if (string.IsNullOrEmpty(resultString)) {
                    // Empty values count as missing; the message shows the raw culture argument,
                    // so null prints "()".
                    return "Missing translation : " + resourceName + " (" + culture + ")";
                } else {
                    return resultString;
                }
            } catch {
                return "Missing translation : " + resourceName + " (" + culture + ")";
            }
        }
    }
}
