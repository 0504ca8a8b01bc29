/*
 * Describes a rate tied to a tax type through TaxTypeID, with its activation flag, accounting
 * account and the date it applies from.
 */
using System;

namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class InitialTaxRateModel {
        public decimal Rate { get; set; }
        public bool Activated { get; set; }
        public string AccountingAccount { get; set; }
        public DateTime AppliesFrom { get; set; }
        public int TaxTypeID { get; set; }
    }
}
