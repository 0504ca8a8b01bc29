using obsario.Attributes;
using obsario.Framework.Model;
using System;

namespace obsario.Model
{
    /// <summary>
    /// DTO pour la transaction bancaire (synchronisé en local)
    /// </summary>
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    [SyncInitialCondition("UserID = {UserID} and Deleted is null and exists (select * from BankAccounts a inner join BankConnections c on c.ID = a.BankConnectionID where BankAccountID = a.ID and a.Deleted is null and c.Deleted is null)")]
    public class BankTransactionModel : obsarioModel
    {
        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string AdditionalMatchingInfo { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string AggregatorId { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public Nullable<decimal> Amount { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(BankAccountModel))]
        public Nullable<int> BankAccountID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string CategoryType { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string Comment { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public Nullable<decimal> CompanyDeviseConvRate { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string ConnectorCreditCardNumber { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(PaymentMethodModel))]
        public Nullable<int> CreditCardID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public Nullable<System.DateTime> Deleted { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long DeviseID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public Nullable<DateTime> ExpenseDate { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public Nullable<bool> IsCommission { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public Nullable<decimal> OriginalAmount { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public Nullable<long> OriginalDeviseID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string SourceName { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string SourceType { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string Status { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string UniqueID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public Nullable<int> UserID { get; set; }

        /// <summary>
        /// Libellé du type de carte
        /// </summary>
        public string CreditCardTradCode { get; set; }

        /// <summary>
        /// Nom de la devise de la transaction dans le navigateur
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Nom de la devise de la transaction originale dans le navigateur
        /// </summary>
        public string OriginalCurrency { get; set; }

        /// <summary>
        /// Login user of the connected/viewed user regarding the current settings
        /// </summary>
        public string UserMail { get; set; }
        /// <summary>
        /// Lastname of the connected/viewed user regarding the current settings
        /// </summary>
        public string UserLastName { get; set; }
        /// <summary>
        /// Firstname of the connected/viewed user regarding the current settings
        /// </summary>
        public string UserFirstName { get; set; }

        /// <summary>
        /// Credit card number
        /// </summary>
        public string CreditCardNumber { get; set; }

        /// <summary>
        /// Calcule les montants effectifs de la transaction
        /// Selon les cas, on peut se retrouver avec des montants différents aux valeurs d'origine
        /// Par exemple quand carte GoldContact
        /// </summary>
        public void ComputeProperAmounts(Lazy<DeviseModel> defaultCurrency)
        {
            // Only Amount: the transaction is in the account currency; when a conversion rate
            // other than 1 exists, the company currency amount is Amount times the rate, e.g. 100
            // at 1.1 gives 110 in defaultCurrency.
            if (Amount.HasValue && !OriginalAmount.HasValue)
            {
                TransactionAmount = Amount.Value;
                TransactionCurrency = Currency;
                TransactionDeviseID = DeviseID;

                // A rate of exactly 1 or none leaves the BankAccount fields null, meaning there is
                // no second currency.
                if (CompanyDeviseConvRate.HasValue && CompanyDeviseConvRate.Value != 1.0M)
                {
                    BankAccountAmount = Amount.Value * CompanyDeviseConvRate.Value;
                    // defaultCurrency is only evaluated when a conversion is needed.
                    BankAccountCurrency = defaultCurrency.Value.Sigle;
                    BankAccountDeviseID = defaultCurrency.Value.ID;
                }
            }
            else if (Amount.HasValue && OriginalAmount.HasValue)
            {
                TransactionAmount = OriginalAmount.Value;
                TransactionCurrency = OriginalCurrency;
                TransactionDeviseID = OriginalDeviseID;

                if (CompanyDeviseConvRate.HasValue && CompanyDeviseConvRate.Value != 1.0M)
                {
                    // No multiplication here; Amount is already the bank side.
                    BankAccountAmount = Amount;
                    BankAccountCurrency = Currency;
                    BankAccountDeviseID = DeviseID;
                }
            }
        }
        /// <summary>
        /// Transaction amount (amount is transaction currency)
        /// </summary>
        public decimal TransactionAmount { get; set; }
        /// <summary>
        /// Transaction currency (in the currency on where the bank transaction was made)
        /// </summary>
        public string TransactionCurrency { get; set; }
        /// <summary>
        /// Transaction currency id (in the currency on where the bank transaction was made)
        /// </summary>
        public Nullable<long> TransactionDeviseID { get; set; }
        /// <summary>
        /// Transaction amount (amount is bank account currency)
        /// Null if the transaction is in same currency than bank account
        /// </summary>
        public Nullable<decimal> BankAccountAmount { get; set; }
        /// <summary>
        /// Transaction currency (in the currency of the bank account)
        /// Null if the transaction is in same currency than bank account
        /// </summary>
        public string BankAccountCurrency { get; set; }
        /// <summary>
        /// Transaction currency id (in the currency of the bank account)
        /// Null if the transaction is in same currency than bank account
        /// </summary>
        public Nullable<long> BankAccountDeviseID { get; set; }

        /// <summary>
        /// Bank transaction is a feeres
        /// </summary>
        public bool IsFee { get; set; }

        /// <summary>
        /// Bank transaction is a reimbursment
        /// </summary>
        public bool IsReimbursment { get; set; }
    }
}
