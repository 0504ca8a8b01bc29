/*
 * Exception for database transaction errors; without a message, it reports that a transaction is
 * already running.
 */
using System;

namespace obsario.Mobile.Provider
{
    public class SqliteTransactionException : Exception {
        public SqliteTransactionException(): base("Db transaction already running") {}

        public SqliteTransactionException(string message): base(message) {}
        /// <summary>
        /// Keeps the underlying failure as InnerException.
        /// </summary>
        public SqliteTransactionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
