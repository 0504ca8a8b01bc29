/*
 * Opens one SQLiteConnection per provider instance on first use, hands it out, and wraps SQLite
 * transactions. The first construction in the process shuts down, configures and reinitializes the
 * native SQLite library. Lock and Unlock switch a gate that every instance shares and that
 * GetConnection waits on. SQLiteTransaction holds a separate process-wide gate, so only one
 * transaction is open at a time. Its Dispose clears the inTransaction flag that BeginTransaction
 * sets.
 */
using SQLite;
using System;
using System.Threading;
using static SQLite.SQLite3;

namespace obsario.Mobile.Provider
{
    using obsario.Provider;
    using System.Collections.Generic;
    using System.Threading;

    public class SQLiteDbProvider : IDbProvider
    {
        /// <summary>
        /// Null until Connect runs and again after ReleaseConnection closes it.
        /// </summary>
        SQLiteConnection db;
        readonly Func<string> databasePath;
        readonly object locker = new object();
        internal bool inTransaction;
        static bool serialized;

        static ManualResetEvent waitHandle = new ManualResetEvent(true);

        private bool _connected;
        public bool Connected
        {
            get
            {
                return this._connected;
            }
        }

        public bool InTransaction
        {
            get
            {
                return this.inTransaction;
            }
        }

        public SQLiteDbProvider(Func<string> databasePath)
        {
          
            // serialized is shared by all instances, so SQLite is shut down and configured
            // only on the first construction.
            if (!serialized)
            {
                SQLitePCL.Batteries.Init();
                // Shutdown comes first because SQLite accepts sqlite3_config only while the
                // library is not initialized.
                SQLitePCL.raw.sqlite3_shutdown();

                //Flags for sqlite3_config().
                //https://www.sqlite.org/c3ref/c_config_covering_index_scan.html#sqliteconfigserialized
                //https://www.sqlite.org/c3ref/c_config_covering_index_scan.html
                SQLitePCL.raw.sqlite3_config(3);
                SQLitePCL.raw.sqlite3_initialize();
                serialized = true;
            }
            this.databasePath = databasePath;
        }

        public void Connect()
        {
            // databasePath is evaluated on each Connect, so a reconnect picks up the current path;
            // false keeps sqlite-net from storing DateTime values as ticks.
            this.db = new SQLiteConnection(this.databasePath(), false);
            this.db.Execute("PRAGMA foreign_keys = OFF;");
            this._connected = true;
        }

        public IDbTransaction BeginTransaction()
        {
            // The flag is set before any connection exists; only SQLiteTransaction.Dispose sets it
            // back to false.
            this.inTransaction = true;
            this.createIfNeeded();
            return new SQLiteTransaction(this.db, this);
        }

        public void Dispose()
        {
            this.ReleaseConnection();
        }

        private void createIfNeeded()
        {
            if (this.db == null)
            {
                this.Connect();
            }
        }

        public object GetConnection()
        {
            // Waits at most 3000 ms for Unlock and then continues either way.
            waitHandle.WaitOne(3000);
            lock (this.locker)
            {
                this.createIfNeeded();
                return this.db;
            }
        }

        public bool ReleaseConnection()
        {
            if (this.db != null)
            {
                try
                {

                    lock (this.locker)
                    {
                        // An open transaction keeps the connection alive and the call returns
                        // false; a close failure also returns false. With no connection the call
                        // returns true.
                        if (this.db.IsInTransaction)
                            return false;
                        this.db.Close();
                        this.db = null;
                        this._connected = false;
                    }
                }
                catch (SQLiteException)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skips both the Lock gate and the instance lock that GetConnection uses.
        /// </summary>
        public T ExecuteScalar<T>(string sql)
        {
            this.createIfNeeded();
            return this.db.ExecuteScalar<T>(sql);
        }
        /// <summary>
        /// Closes the gate that all instances share until Unlock is called.
        /// </summary>
        public void Lock()
        {
            waitHandle.Reset();
        }

        public void Unlock()
        {
            waitHandle.Set();
        }


        public string GetDbName()
        {
            return string.Empty;
        }

        public string GetDbCode()
        {
            return string.Empty;
        }

        public IDisposable UseDb(string dbName)
        {
            throw new NotImplementedException();
        }

        public string GetDbConnectionString(string dbName)
        {
            throw new NotImplementedException();
        }

        public IDisposable UseConnectionString(string connectionString)
        {
            throw new NotImplementedException();
        }

        List<T> IDbProvider.ExecuteReader<T>(string sql)
        {
            throw new NotImplementedException();
        }

        public List<string> GetDbConnectionStrings()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Always reports success with GetDbName's value.
        /// </summary>
        public bool TryGetDbName(out string dbname)
        {
            dbname = this.GetDbName();
            return true;
        }

        public Guid? GetAuditEntriesGroupID()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Opens a SQLite transaction in its constructor and rolls it back on Dispose unless Commit
    /// completed.
    /// </summary>
    public class SQLiteTransaction : IDbTransaction
    {
        /// <summary>
        /// Static, so one transaction at a time across all providers; this gate is separate from
        /// the provider's Lock gate.
        /// </summary>
        static ManualResetEvent waitHandle = new ManualResetEvent(true);

        bool _commited;
        readonly SQLiteConnection _db;
        readonly SQLiteDbProvider _sqlProvider;

        public SQLiteTransaction(SQLiteConnection db, SQLiteDbProvider sqlProvider)
        {
            // The lock makes the wait and the Reset one step between threads; a second transaction
            // waits 1000 ms and then throws SqliteTransactionException.
            lock (waitHandle)
            {
                var waitOk = waitHandle.WaitOne(1000);
                if (!waitOk)
                {
                    throw new SqliteTransactionException();
                }
                waitHandle.Reset();
            }
            this._sqlProvider = sqlProvider;
            this._db = db;
            try
            {
                this._db.BeginTransaction();
            }
            catch
            {
                waitHandle.Set();
                throw;
            }
        }

        public void Commit()
        {
            this._db.Commit();
            // The flag is set only after Commit returns, so a commit that throws is still rolled
            // back by Dispose.
            this._commited = true;
        }

        public void Dispose()
        {
            if (!this._commited)
                this._db.Rollback();
            waitHandle.Set();
            this._sqlProvider.inTransaction = false;
        }
    }
}
