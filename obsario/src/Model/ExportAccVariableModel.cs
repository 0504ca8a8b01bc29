/*
 * Describes a variable available to accounting exports. It covers flags for the row kinds it
 * serves (header, charge, tax, counterpart, reverse-charge, bank, supplier, reporting), an
 * aggregate function, a query level, a sort order and axis or constant settings, and it has its
 * linked module rows in Modules.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class ExportAccVariableModel : obsarioModel
    {
       public string AggregateFunction { get; set; }
        public string Code { get; set; }
        public int ID { get; set; }
        public bool IsAvailableIfRegrouped { get; set; }
        public bool IsForChargeRow { get; set; }
        public bool IsForCounterPartRow { get; set; }
        public bool? IsForCreditBankAccount { get; set; }
        public bool? IsForCreditReverseChargeRow { get; set; }
        public bool? IsForDebitReverseChargeRow { get; set; }
        public bool? IsForDebitSupplierAccount { get; set; }
        public bool IsForHeaderRow { get; set; }
        public bool? IsForReporting { get; set; }
        public bool IsForTaxeRow { get; set; }
        public string Label { get; set; }
        public int? PdfColSize { get; set; }
        public string QueryLevel { get; set; }
        public int SortOrder { get; set; }
        public string Type { get; set; }
        public int? AxeID { get; set; }
        public string ConstantValue { get; set; }
        public string AxeSpecificCase { get; set; }
        public string InitialCode { get; set; }
        public string InitialLabel { get; set; }
        /// <summary>
        /// Each ExportAccVariableModuleModel in this list carries an ExportAccVariableID and flags
        /// for accounting and reporting use.
        /// </summary>
        public List<ExportAccVariableModuleModel> Modules { get; set; }
    }
}
