/*
 * Describes a tax by name, code, decimal rate, activation flag and accounting account; nothing
 * here bounds Rate.
 */
namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class InitialTaxModel {
        public string Name { get; set; }
        public string Code { get; set; }
        public decimal Rate { get; set; }
        public bool Activated { get; set; }
        public string AccountingAccount { get; set; }
    }
}
