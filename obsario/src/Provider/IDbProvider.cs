using System;
using System.Collections.Generic;
using System.Data;

namespace obsario.Provider
{
    /// <summary>
    /// Shared database connection with transaction and database switching.
    /// </summary>
    public interface IDbProvider
    {
        bool Connected { get; }
        void Connect();
        /// <summary>
        /// Typed as object, so callers have to cast it to the concrete connection type.
        /// </summary>
        object GetConnection();
        /// <summary>
        /// Release the shared connection of the Provider
        /// Return false if the Provider is not connected, or if there are active transactions
        /// </summary>
        /// <returns>True if the connection have been released</returns>
        bool ReleaseConnection();
        /// <summary>
        /// Commit is explicit; disposing without Commit ends the transaction uncommitted.
        /// </summary>
        IDbTransaction BeginTransaction();
        T ExecuteScalar<T>(string sql);
        List<T> ExecuteReader<T>(string sql);
        bool InTransaction { get; }
        string GetDbName();
        /// <summary>
        /// null when no audit group is active.
        /// </summary>
        Guid? GetAuditEntriesGroupID();
        /// <summary>
        /// Try pattern that returns false instead of throwing when no name is available.
        /// </summary>
        bool TryGetDbName(out string dbname);
        string GetDbCode();
        /// <summary>
        /// Set the connection to another database for a couple of statements.
        /// 
        /// This method returns an IDisposable object that, when disposed, sets the connection back to the database specify by the regular settings.
        /// </summary>
        /// <param name="dbName">The database name or the DbCode (kept for compatibility with legacy code).</param>
        IDisposable UseDb(string dbName);
        /// <summary>
        /// Lists the connection strings that are known to the provider.
        /// </summary>
        List<string> GetDbConnectionStrings();
        
        /// <summary>
        /// Set the connection to another database for a couple of statements.
        /// 
        /// This method returns an IDisposable object that, when disposed, sets the connection back to the database specify by the regular settings.
        /// </summary>
        /// <param name="connectionString">The full connection string as fund in the DbProperty.ProveBDD column.</param>
        IDisposable UseConnectionString(string connectionString);

        /// <summary>
        /// Gives the connection string for a single database name.
        /// </summary>
        string GetDbConnectionString(string dbName);
    }
}
