/*
 * Describes an export definition for display: its name, type and target companies, and the row
 * templates for each section, with every section kept in its own list of ExportRowModel.
 */
namespace obsario.Model
{
    using System;
    using System.Collections.Generic;
    using obsario.Attributes;

    [SkipTypeScriptResourceGeneration]
    public class ExportDisplayModel
    { 
        public int ID { get; set; }
        public string ExportName { get; set; }
        public string ExportType { get; set; }
        public List<CompanyModel> Companies { get; set; }
        public List<ExportRowModel> HeaderRows { get; set; }
        public List<ExportRowModel> CsvDataRows { get; set; }
        public List<ExportRowModel> AdvancesDataRows { get; set; }
        public List<ExportRowModel> CounterPartRows { get; set; }
        public List<ExportRowModel> ChargeRows { get; set; }
        public List<ExportRowModel> TaxRows { get; set; }
        public List<ExportRowModel> DebitReverseChargeRows { get; set; }
        public List<ExportRowModel> CreditReverseChargeRows { get; set; }
        public List<ExportRowModel> DebitSupplierAccountRows { get; set; }
        public List<ExportRowModel> CreditBankAccountRows { get; set; }
        /// <summary>
        /// PostProcessingModules is a single string, not a list, so any separation of several
        /// modules is carried in its content.
        /// </summary>
        public string PostProcessingModules { get; set; }
        /// <summary>
        /// Deleted is a nullable timestamp; null means no deletion date is set.
        /// </summary>
        public DateTime? Deleted { get; set; }
    }
}
