/*
 * Carries the running platform and uses it for platform codes, generated identifiers and amount
 * formatting. ObsarioContextOptions supplies the platform to the constructor, and the Platform
 * setter can change it later. PlatformString, IsMobile, IsWeb and NewGuid read the current value
 * each time they are used. Both amount formatters share getResultFormatString, which places the
 * currency, and getNumberFormatInfo, which picks the decimal separator. MobileContext adds device
 * data and the current culture's separator.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ObsarioContextOptions
    {
        public obsarioPlatform Platform { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class ObsarioContext : In2fContext
    {
        private obsarioPlatform platform;
        public obsarioPlatform Platform { get => platform; set { platform = value; } }

        public ObsarioContext(ObsarioContextOptions options)
        {
            platform = options.Platform;
        }

        public string PlatformString => GetPlatformString(platform);

        public static string GetPlatformString(obsarioPlatform platform)
        {
            switch (platform)
            {
                case obsarioPlatform.WEB:
                    return "WEB";
                case obsarioPlatform.WINSERVICE:
                    return "WS";
                case obsarioPlatform.IOS:
                    return "IOS";
                case obsarioPlatform.ANDROID:
                    return "ANDRO";
                case obsarioPlatform.WP:
                    return "WP";
            }

            // Platforms without a short code fall back to the enum member name.
            return platform.ToString();
        }

        public bool IsMobile =>
            platform == obsarioPlatform.ANDROID || platform == obsarioPlatform.IOS || platform == obsarioPlatform.WP;

        /// <summary>
        /// WINSERVICE counts as web here; a platform in neither list makes both IsMobile and IsWeb
        /// false.
        /// </summary>
        public bool IsWeb => platform == obsarioPlatform.WEB || platform == obsarioPlatform.WINSERVICE;

        /// <summary>
        /// Builds a UTC timestamp in yyyyMMdd-HHmmss form, an underscore, the platform code and
        /// another underscore, then the 32 hex digits of a new Guid with its hyphens removed.
        /// </summary>
        public string NewGuid() => string.Format("{1:yyyyMMdd-HHmmss}_{0}_", PlatformString, DateTime.Now.ToUniversalTime()) + Guid.NewGuid().ToString().Replace("-", string.Empty);

        public string FormatAmount(UserModel user, decimal? amount, string currency, bool allowNullValue = false, string separator = "Default", string format = "0.00")
        {
            return FormatAmount(user.CurrencyBeforeAmount, amount, currency, allowNullValue, separator, format);
        }

        public string FormatAmount(bool? currencyBeforeAmount, decimal? amount, string currency, bool allowNullValue = false, string separator = "Default", string format = "0.00")
        {
            // A null amount gives an empty string only when the caller opts in; otherwise null is
            // formatted as zero, for example "0.00 EUR".
            if (allowNullValue && amount == null)
            {
                return string.Empty;
            }

            amount = amount.GetValueOrDefault();

            var formatInfo = getNumberFormatInfo(separator);

            // The "." in the numeric format is a placeholder rendered with the chosen separator.
            // For 1234.5 with separator "Comma" and currency "EUR", the result is "1234,50 EUR",
            // or "EUR 1234,50" when currencyBeforeAmount is true.
            return string.Format(getResultFormatString(currencyBeforeAmount, currency), amount.Value.ToString(format, formatInfo), currency);
        }

        /// <summary>
        /// Gives the same result as FormatAmount with a fixed "0.00" format, but the separator has
        /// no default and must be passed.
        /// </summary>
        public string FormatAmountForCsv(bool? currencyBeforeAmount, decimal? amount, string currency, string separator, bool allowNullValue = false)
        {
            if (allowNullValue && amount == null)
            {
                return string.Empty;
            }

            amount = amount.GetValueOrDefault();

            var formatInfo = getNumberFormatInfo(separator);

            return string.Format(getResultFormatString(currencyBeforeAmount, currency), amount.Value.ToString("0.00", formatInfo), currency);
        }

        private string getResultFormatString(bool? currencyBeforeAmount, string currency)
        {
            // With no currency the amount is returned alone, because {1} then adds no text.
            if (string.IsNullOrEmpty(currency))
            {
                return "{0}{1}";
            }
            else if (currencyBeforeAmount == null || currencyBeforeAmount == false)
            {
                // A null preference is treated like false, so the amount comes first.
                return "{0} {1}";
            }
            else
            {
                return "{1} {0}";
            }
        }

        private NumberFormatInfo getNumberFormatInfo(string separator)
        {
            // The invariant NumberFormatInfo is read-only, so it is cloned before its separator is
            // changed. The clone keeps the invariant group separator, but the default "0.00"
            // format uses no grouping.
            NumberFormatInfo provider = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();

            switch (separator)
            {
                case "Dot":
                    provider.NumberDecimalSeparator = ".";
                    break;
                case "Comma":
                    provider.NumberDecimalSeparator = ",";
                    break;
                // Any other value, "Default" included, takes the current culture's decimal
                // separator, so the output depends on the culture of the calling thread.
                default:
                    provider.NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    break;
            }

            return provider;
        }
    }

    [SkipTypeScriptGeneration]
    public class MobileContext : ObsarioContext
    {
        public MobileContext(ObsarioContextOptions options) : base(options)
        {
        }

        public MeModel Me { get; set; }

        public int MobileDeviceID { get; set; }

        /// <summary>
        /// Read from the current culture on every access rather than cached.
        /// </summary>
        public virtual string DecimalSeparator => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    }
}
