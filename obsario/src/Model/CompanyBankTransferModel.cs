/*
 * Holds a company's bank-transfer file delivery settings: transfer type, connection settings
 * string, optional language, and a mail notifications list that is null until assigned.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class CompanyBankTransferModel : obsarioModel
    {
        public string FileTransferConnectionSettings { get; set; }

        public string FileTransferType { get; set; }

        public int Id { get; set; }

        public int? LanguageID { get; set; }

        public List<CompanyBankTransferMailNotificationModel> CompanyBankTransferMailNotifications { get; set; }

        public LanguageModel Language { get; set; }
    }
}
