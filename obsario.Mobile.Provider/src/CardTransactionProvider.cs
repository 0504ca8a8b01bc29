/*
 * Reads and updates card transactions in the local SQLite store through the injected db provider,
 * mapping entities to models with DefaultMapper. Supported members run their queries synchronously
 * and return already-completed tasks. Unsupported members throw NotSupportedException directly at
 * the call. A transaction links to an expense by ExpenseID and to a card by IssuedCardId, and the
 * card holds the payment method id; the notification builder and the payment method lookup follow
 * that chain in this order.
 */
using ZendaNoFramework;
using obsario.Model;
using obsario.Model.Models;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Card transaction data access for the phone app; supports lookup by unique id or expense,
    /// the check that a transaction is linked to another expense, notification building, payment
    /// method lookup and update, and throws for everything else.
    /// </summary>
    public class CardTransactionProvider : ICardTransactionProvider
    {
        /// <summary>
        /// Filled through the InjectField attribute rather than a constructor, so it must be set
        /// before any method here runs.
        /// </summary>
        [InjectField]
        private IDbProvider dbProvider;

        public Task<CardTransactionModel> CreateCardTransactionAsync(CardTransactionModel cardTransactionModel)
        {
            throw new System.NotSupportedException();
        }

        public Task<CardTransactionModel> FindExistingTransactionAsync(TransactionEventReceived transactionEventReceived)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Gives a completed task holding null when no row has that unique id. If several rows
        /// match, only the first is mapped.
        /// </summary>
        public Task<CardTransactionModel> GetByUniqueIdAsync(string uniqueId)
        {
            var cardTransaction = dbProvider.Get().Table<CardTransaction>().FirstOrDefault(t => t.UniqueID == uniqueId);
            if (cardTransaction == null)
            {
                return Task.FromResult<CardTransactionModel>(null);
            }
            return Task.FromResult(DefaultMapper.Mapper.MapToCardTransactionModel(cardTransaction));
        }

        public Task<CardTransactionForNotification> GetCardTransactionForNotificationAsync(int transactionId)
        {
            var db = dbProvider.Get();

            // First throws InvalidOperationException when the transaction, its original currency
            // or its card has no matching row, so a notification is built only when all three
            // exist.
            var transaction = db.Table<CardTransaction>().First(t => t.Id == transactionId);
            var devise = db.Table<Devise>().First(d => d.ID == transaction.OriginalDeviseID);
            var card = db.Table<IssuedCard>().First(c => c.Id == transaction.IssuedCardId);
            // The join fetches the payment method row together with its AxeValeurs base row
            // sharing the same ID, so both rows are needed for a match.
            var paymentMethod = db.FindWithQuery<PaymentMethod>("select * from AxeValeurs_PaymentMethod inner join AxeValeurs on AxeValeurs.ID = AxeValeurs_PaymentMethod.ID where AxeValeurs_PaymentMethod.ID = ?", card.PaymentMethodId);

            CardTransactionForNotification returnedTransaction = new CardTransactionForNotification()
            {
                OriginalAmount = System.Math.Abs(transaction.OriginalAmount),
                TransactionDate = transaction.ReceivedDate ?? System.Data.SqlTypes.SqlDateTime.MinValue.Value,
                OriginalCurrencySigle = devise.Sigle,
                OriginalCurrencyId = devise.ID,
                PaymentMethodId = paymentMethod.ID,
                Merchant = transaction.MerchantName + " " + transaction.MerchantCity,
                UniqueId = transaction.UniqueID,
                Amount = transaction.Amount,
                CurrencyId = transaction.DeviseID,
                RefusalReason = transaction.RefusalReason,
                MCC = transaction.MCC
            };

            return Task.FromResult(returnedTransaction);
        }

        public Task<int> GetCardTransactionsCountForAccountAsync(CardTransactionQueryOptions cardTransactionQueryOptions = null)
        {
            throw new System.NotSupportedException();
        }

        public Task<List<CardTransactionItem>> GetCardTransactionsForAccountAsync(CardTransactionQueryOptions cardTransactionQueryOptions)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// True only when a row with this unique id is linked to a different expense. If it is
        /// linked to expense 42, asking with 42 gives false and asking with 7 gives true. An
        /// unlinked row gives false.
        /// </summary>
        public bool IsAlreadyLinkedToOtherExpense(string cardTransactionUniqueId, long expenseToLinkId)
        {
            return dbProvider.Get().Table<CardTransaction>().Any(t => t.UniqueID == cardTransactionUniqueId && t.ExpenseID != null && t.ExpenseID != expenseToLinkId);
        }

        public Task<CardTransactionStats> GetCardTransactionsStatsAsync()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns the first transaction linked to the expense, or a completed task holding null
        /// when none is linked.
        /// </summary>
        public Task<CardTransactionModel> GetCardTransactionByExpenseIdAsync(long expenseId)
        {
            var cardTransaction = dbProvider.Get().Table<CardTransaction>().FirstOrDefault(t => t.ExpenseID == expenseId);
            if (cardTransaction == null)
            {
                return Task.FromResult<CardTransactionModel>(null);
            }
            return Task.FromResult(DefaultMapper.Mapper.MapToCardTransactionModel(cardTransaction));
        }

        public void UnlinkTransaction(long expenseId)
        {
            throw new System.NotSupportedException();
        }

        public int? GetRelatedPaymentMethodForTransaction(long expenseId)
        {
            // Zero is taken as "no expense" and answered without a query.
            if (expenseId == 0) return null;
            
            var db = dbProvider.Get();
            var transaction = db.Table<CardTransaction>().FirstOrDefault(t => t.ExpenseID == expenseId);
            // Each missing link in the chain (transaction, then card) ends the lookup with null
            // rather than throwing.
            if (transaction == null) return null;

            var card = db.Table<IssuedCard>().FirstOrDefault(c => c.Id == transaction.IssuedCardId);
            if (card == null) return null;

            return card.PaymentMethodId;
        }

        public Task UpdateCardTransactionAsync(CardTransactionModel cardTransactionModel)
        {

            var connection = dbProvider.Get();
            // Loads the stored row by primary key, and the mapper copies the model onto that
            // entity. Columns the mapper does not touch keep their stored values when Update
            // writes the whole row back.
            var entity = connection.Find<CardTransaction>(cardTransactionModel.Id);
            DefaultMapper.Mapper.MapToCardTransaction(cardTransactionModel, entity);
            connection.Update(entity);
            return Task.CompletedTask;
        }


        /// <summary>
        /// From here on, every member throws NotSupportedException.
        /// </summary>
        public List<CardTransactionReportInfo> GetBalanceAccountTransactionsByExternalId(string externalBalanceAccountId, System.DateTime start)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Lookup by numeric id throws, even though lookups by unique id and by expense id above
        /// are supported.
        /// </summary>
        public Task<CardTransactionModel> GetByIdAsync(int transactionId)
        {
            throw new System.NotSupportedException();
        }

        public bool HasTransactionsWithNoExpense(int userId)
        {
            throw new System.NotSupportedException();
        }

        public Task<List<CardTransactionModel>> GetCardTransactionsToJustifiedByIssuedCardIdAsync(long issuedCardId)
        {
            throw new System.NotSupportedException();
        }

        public Task<List<CardTransactionIssuedCardItem>> GetCardsForAccountAsync()
        {
            throw new System.NotSupportedException();
        }

        public Task<List<CardTransactionDetail>> GetBalanceAccountTransactionsByExternalIdsAsync(string externalBalanceAccountId, IEnumerable<string> transactionExternalIds)
        {
            throw new System.NotSupportedException();
        }

        public List<CardTransactionReportInfo> GetCardTransactionsByExternalIds(string externalBalanceAccountId, IEnumerable<string> transactionExternalIds)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The privilege-checked lookup also throws NotSupportedException, like the plain lookup by
        /// id.
        /// </summary>
        public Task<CardTransactionModel> GetByIdWithPrivilegesAsync(int transactionId)
        {
            throw new System.NotSupportedException();
        }
    }
}
