/*
 * Records one sending of an invalid-KYC mail for a balance account and user, with the date of the
 * last invalid KYC and the send status. The only constructor fills every field except Id, which
 * stays 0.
 */
using System;
using obsario.Attributes;
using obsario.Framework.Model;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class BalanceAccountInvalidKycMailAttemptModel : obsarioModel
    {
        public int BalanceAccountId { get; set; }
   
        public int Id { get; set; }

        public DateTime LastInvalidKycReceivedDate { get; set; }

        public DateTime SentDate { get; set; }

        public string Status { get; set; }

        public int UserID { get; set; }

        public BalanceAccountInvalidKycMailAttemptModel(DateTime lastInvalidKycReceivedDate, DateTime sentDate, string status, int balanceAccountId, int userId)
        {
            LastInvalidKycReceivedDate = lastInvalidKycReceivedDate;
            SentDate = sentDate;
            Status = status;
            BalanceAccountId = balanceAccountId;
            UserID = userId;
        }
    }
}
