/*
 * Reads a user's bank transactions from the local SQLite database and adds currency codes from the
 * app manager and payment-method codes from the axe provider. GetTransactions does the querying
 * and enrichment. HasTransaction reuses it for the connected user over a recent window and keeps a
 * positive answer in a nullable field. The remaining members return fixed empty, null or false
 * values without touching any dependency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Provider;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using AutoMapper = obsario.Mobile.Provider.AutoMapper;

namespace obsario.Mobile.Provider
{
    public class BankProvider : IBankProvider
    {
        private readonly IDbProvider dbProvider;
        private readonly IAppManager appManager;
        private readonly IAxeProvider axeProvider;
        /// <summary>
        /// HasTransaction queries with this user's ID, while the other members take their user or
        /// account from their arguments.
        /// </summary>
        private readonly ConnectedUser connectedUser;

        public BankProvider(IAxeProvider axeProvider, IAppManager appManager, IDbProvider dbProvider, ConnectedUser connectedUser)
        {
            this.axeProvider = axeProvider;
            this.appManager = appManager;
            this.dbProvider = dbProvider;
            this.connectedUser = connectedUser;
        }

        public List<BankTransactionModel> GetTransactions(int userId, DateTime since, DateTime to)
        {
            // Keeps only this user's transactions that have no deletion date and whose ExpenseDate
            // lies between since and to, with both bounds inclusive. Results are sorted oldest
            // first.
            var bankTransactionModels = dbProvider.Get().Table<BankTransaction>()
                .Where(t => t.UserID == userId && t.Deleted == default(DateTime?) && t.ExpenseDate >= since && t.ExpenseDate <= to)
                .OrderBy(t => t.ExpenseDate).Select(t => new BankTransactionModel
                {
                    Deleted = t.Deleted,
                    BankAccountID = t.BankAccountID,
                    AccountID = t.AccountID,
                    ExpenseDate = t.ExpenseDate,
                    ID = t.ID,
                    CreditCardID = t.CreditCardID,
                    Amount = t.Amount,
                    UniqueID = t.UniqueID,
                    CreationDate = t.CreationDate,
                    AggregatorId = t.AggregatorId,
                    Status = t.Status,
                    ConnectorCreditCardNumber = t.ConnectorCreditCardNumber,
                    CategoryType = t.CategoryType,
                    Comment = t.Comment,
                    CompanyDeviseConvRate = t.CompanyDeviseConvRate,
                    DeviseID = t.DeviseID,
                    SourceName = t.SourceName,
                    SourceType = t.SourceType,
                    UserID = t.UserID,
                    OriginalAmount = t.OriginalAmount,
                    OriginalDeviseID = t.OriginalDeviseID
                }).ToList();

            // Maps a credit card ID to its trade code, so each card is looked up once per call
            // even when many transactions share it. The cache lives only for this call.
            Dictionary<int, string> cache = new Dictionary<int, string>();

            foreach (var r in bankTransactionModels)
            {
                // First throws if a transaction's DeviseID has no match in appManager.Devises,
                // which fails the whole call. The original currency on the next line falls back to
                // null instead.
                r.Currency = appManager.Devises.First(d => d.ID == r.DeviseID).Sigle;
                if (r.OriginalDeviseID != null) r.OriginalCurrency = appManager.Devises.FirstOrDefault(d => d.ID == r.OriginalDeviseID)?.Sigle;
                
                if (r.CreditCardID.HasValue)
                {
                    if (!cache.ContainsKey(r.CreditCardID.Value))
                    {
                        var method = axeProvider.GetAxeValeur<PaymentMethodModel>(r.CreditCardID.Value);
                        // An unknown card leaves CreditCardTradCode unset for this transaction and
                        // is not cached. The next transaction with the same card asks the axe
                        // provider again. The currency fields set above are kept.
                        if (method == null) continue;
                        cache.Add(r.CreditCardID.Value, method.TradCode);
                    }

                    r.CreditCardTradCode = cache[r.CreditCardID.Value];
                }
            }

            return bankTransactionModels;
        }

        public bool HasTransaction
        {
            get
            {
                // Only a true result is kept. A null or false value runs a new query on every
                // read, so the answer switches to true once a transaction appears.
                if (hasTransaction == null || hasTransaction == false)
                {
                    // The window starts at the current time three months back and ends at midnight
                    // at the start of today. With the inclusive upper bound, transactions dated
                    // later today are not counted; at 14:00, for example, the range covers 14:00
                    // three months earlier up to 00:00 today.
                    hasTransaction = GetTransactions(connectedUser.ID, DateTime.Now.AddMonths(-3), DateTime.Today).Any();
                }

                return hasTransaction.Value;
            }
        }

        private bool? hasTransaction = null;

        /// <summary>
        /// These members return a new empty list, null or false without using any dependency.
        /// Callers therefore receive null from DownloadTransactionFile and
        /// GetAvailableLocalFileToProcess.
        /// </summary>
        public List<int> GetPaymentMethodAccountIdsByUser(int userId)
        {
            return new List<int>();
        }

        public bool AnyAccountLinkedToCreditCard(int creditCardAxeValueID)
        {
            return false;
        }

        public BankImportResult DownloadTransactionFile(string sourceName, string sourceSettings, int accountID, string file)
        {
            return null;
        }

        public List<BankConnectionModel> GetBankConnections(int accountID)
        {
            return new List<BankConnectionModel>();
        }

        public List<LocalFileInfo> GetAvailableLocalFileToProcess(string settings, int accountID, string sourceName)
        {
            return null;
        }
        
        public Task<bool> DeleteBankAccountTransactionsAsync(int accountId)
        {
            return Task.FromResult(false);
        }
        
        public Task<bool> DeleteBankTransactionsAsync(int bankId)
        {
            return Task.FromResult(false);
        }
    }
}
