/*
 * Carries one export setting of a balance account configuration: the export type, whether it is
 * activated, its daily or monthly frequency, the FTP settings, and whether the local IBAN is used.
 */
using obsario.Framework.Model;

namespace obsario.Model
{
    public class BalanceAccountExportOptionModel : obsarioModel
    {
        public int BalanceAccountConfigurationId { get; set; }
        public string FTPConfiguration { get; set; }
        public int Id { get; set; }
        public bool IsActivated { get; set; }
        public bool IsDaily { get; set; }
        public bool IsFTPActivated { get; set; }
        public bool IsMonthly { get; set; }
        public bool UseLocalIban { get; set; }
        public IssuedCardExportType ExportType { get; set; }
    }
}
