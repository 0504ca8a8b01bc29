/*
 * Holds a company's accounting export settings: connector name and settings strings, auto-create
 * flags and start date, alert emails, file name, encoding and module name, with no sync
 * attributes.
 */
using System;

namespace obsario.Model
{
    public class CompanyAdvanceFileModel : obsarioModel
    {
        public string AccountingConnector { get; set; }

        public string AccountingConnectorSettings { get; set; }

        public string AccountingSettings { get; set; }

        public string AutoAlertEmails { get; set; }

        public bool? AutoCreateAccountingFile { get; set; }

        public bool? AutoCreatePunctualAccountingFile { get; set; }

        public DateTime? AutoCreateStartDate { get; set; }

        public int CompanyID { get; set; }

        public string Encoding { get; set; }

        public string ExportName { get; set; }

        public string FileName { get; set; }

        public string ModuleName { get; set; }
    }
}
