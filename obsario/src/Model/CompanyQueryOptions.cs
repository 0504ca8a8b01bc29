/*
 * Holds flags that choose which company data a query includes; a shared static Empty instance
 * gives the default set, with every flag false or null.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class CompanyQueryOptions
    {
        public bool MultiAccount { get; set; }
        public bool AllAccount { get; set; }
        public bool SimpleModel { get; set; }
        public bool? IncludeReportModuleCompanies { get; set; }
        public bool? IncludeInvoiceModuleCompanies { get; set; }
        public bool? IncludeInvoicesParameter { get; set; }
        public bool? IncludeAutoAccountingParameters { get; set; }
        public bool? IncludeCompanyAccountNumbers { get; set; }
        public bool? IncludeCompanyParameters { get; set; }

        /// <summary>
        /// Empty hands this one instance to every caller and its setters are public, so a change
        /// made through Empty is seen by all later users.
        /// </summary>
        static CompanyQueryOptions _Empty = new CompanyQueryOptions();
        [SkipTypeScriptProperty]
        public static CompanyQueryOptions Empty => _Empty;
    }
}
