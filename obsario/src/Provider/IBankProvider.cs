/*
 * Bank data for users and accounts: transactions for a user between since and to, bank
 * connections, transaction file imports located through source settings, and deletion of
 * transactions per account or per bank.
 */
using obsario.Model;
using obsario.Model.Provider;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface IBankProvider
    {
        List<BankTransactionModel> GetTransactions(int userId, DateTime since, DateTime to);
        List<int> GetPaymentMethodAccountIdsByUser(int userId);
        bool AnyAccountLinkedToCreditCard(int iD);
        BankImportResult DownloadTransactionFile(string sourceName, string sourceSettings, int accountID, string file);
        List<LocalFileInfo> GetAvailableLocalFileToProcess(string settings, int accountID, string sourceName);
        List<BankConnectionModel> GetBankConnections(int accountID);
        Task<bool> DeleteBankAccountTransactionsAsync(int accountId);
        Task<bool> DeleteBankTransactionsAsync(int bankId);
        /// <summary>
        /// Read-only property rather than a query with an ID.
        /// </summary>
        bool HasTransaction { get; }
    }
}
