/*
 * Links a mail address, and optionally a user, to a company bank-transfer setting.
 */
namespace obsario.Model
{
    public class CompanyBankTransferMailNotificationModel: obsarioModel
    {
        public int CompanyBankTransferId { get; set; }

        public int Id { get; set; }

        public string Mail { get; set; }

        public int? UserID { get; set; }

        public UserModel User { get; set; }
    }
}
