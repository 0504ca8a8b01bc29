/*
 * Carries the hints a scan is deduced with: culture, request date, the known currencies and tax
 * rates, and the currency per country culture. It only holds data, with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace obsario.common.SmartScan
{
    /// <summary>
    /// The hints a scan is deduced with: culture, known currencies and tax rates.
    /// </summary>
    public class SmartScanOption
    {
        public string Culture { get; set; }
        public DateTime? RequestDate { get; set; }
        /// <summary>
        /// The lists start empty, so they can be enumerated without a null check. UserCurrency and
        /// CompanyCurrency have no default and may be null.
        /// </summary>
        public List<SmartScanCurrencyOption> Currencies { get; set; } = new List<SmartScanCurrencyOption>();
        public SmartScanCurrencyOption UserCurrency { get; set; }
        public SmartScanCurrencyOption CompanyCurrency { get; set; }
        public List<decimal> TaxeRates { get; set; } = new List<decimal>();
        public List<SmartScanCountryCurrencyOption> CountriesCurrencies { get; set; } = new List<SmartScanCountryCurrencyOption>();
    }

    public class SmartScanCurrencyOption
    {
        public string Code { get; set; }
        /// <summary>
        /// The currency symbol, regex-escaped by the caller.
        /// </summary>
        public string Sigle { get; set; }
    }

    public class SmartScanCountryCurrencyOption
    {
        public string CountryCulture { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencySigle { get; set; }
    }

    public enum SmartScanEgineType
    {
        OBSARIOLocalOcr,
        PdfReader,
        OBSARIOCloudVision
    }
}
