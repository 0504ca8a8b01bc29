/*
 * Gives the mobile sync process its local-database operations. These cover queued client call
 * records, client and server packages, sync log entries, server-sent SQL scripts and the device's
 * initial-load flag. Each method takes a connection from the injected provider and converts
 * between rows and models through the default mapper. A package stays pending while its
 * DateProcessing is null, and the Set...Processed methods stamp that date to retire it.
 * IsInitialRequired, SetInitialRequired and SetInitialDone all read or write the InitialRequired
 * column of MobileDevice rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Galratix;
using obsario.Exceptions;
using obsario.Model;
using obsario.Provider;
using obsario.Provider.Coeo;
using obsario.WebServices;
using ZendaNoFramework;
using Newtonsoft.Json;
using SQLite;
using obsario.Sync;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    public class SyncMobileProvider : SqlBaseProvider
    {
        [InjectField]
        private IDbProvider dbProvider;

        public List<SyncClientDataModel> GetDataToSync()
        {
            var dbCnx = dbProvider.Get();

            // Reads the whole queue with no filter; Delete removes rows by the IDs these models
            // carry.
            var clientDataToSync = dbCnx.Table<SyncClientData>().ToList();

            return DefaultMapper.Mapper.MapToSyncClientDataModel(clientDataToSync).ToList();
        }

        public void Delete(List<SyncClientDataModel> syncDatas)
        {
            var dbCnx = dbProvider.Get();
            foreach (var sync in syncDatas)
            {
                dbCnx.Delete<SyncClientData>(sync.ID);
            }
        }

        public void Save(SyncClientPackageModel value)
        {
            var dbCnx = dbProvider.Get();
            var syncClientPackage = DefaultMapper.Mapper.MapToSyncClientPackage(value);
            // Whatever ID the mapped model had is overwritten with one from Next before the
            // insert.
            syncClientPackage.ID = dbCnx.Next<SyncClientPackage>(r => r.ID);

            dbCnx.Insert(syncClientPackage);
        }

        public List<SyncClientPackageModel> GetPendingClientPackages()
        {
            var dbCnx = dbProvider.Get();
            var syncClientPackages = dbCnx.Table<SyncClientPackage>().Where(p => p.DateProcessing == null).ToList();

            return DefaultMapper.Mapper.MapToSyncClientPackageModel(syncClientPackages).ToList();
        }

        /// <summary>
        /// Opens a log entry holding only its start time; the Save(SyncLogModel) overload later
        /// fills in DateEnd.
        /// </summary>
        public SyncLogModel CreateLog()
        {
            var dbCnx = dbProvider.Get();
            var log = new SyncLog();
            log.DateStart = DateTime.Now;
            log.ID = dbCnx.Next<SyncLog>(l => l.ID);

            dbCnx.Insert(log);

            return DefaultMapper.Mapper.MapToSyncLogModel(log);
        }

        public void Save(SyncLogModel syncLog)
        {
            var dbCnx = dbProvider.Get();
            // Only DateEnd is copied from the model. Find returns null for an unknown ID, so the
            // next line throws in that case.
            var log = dbCnx.Find<SyncLog>(syncLog.ID);

            log.DateEnd = syncLog.DateEnd;

            dbCnx.Update(log);
        }

        public void SetClientPackagesProcessed(IEnumerable<string> packagesProcessed)
        {
            var dbCnx = dbProvider.Get();

            foreach (var p in packagesProcessed)
            {
                // Looks packages up by UniqueID, and unknown IDs are skipped. The table name comes
                // from the entity mapping rather than a literal.
                var currentClientPackage = dbCnx.FindWithQuery<SyncClientPackage>("select * from " + dbCnx.Table<SyncClientPackage>().Table.TableName + " where UniqueID = ?", p);

                if (currentClientPackage != null)
                {
                    currentClientPackage.DateProcessing = DateTime.Now;
                    dbCnx.Update(currentClientPackage);
                }
            }
        }

        public void Save(IEnumerable<SyncPackage> packages)
        {
            // The context is resolved from the container here instead of through an injected
            // field.
            var context = DC.Resolve<In2fContext>() as MobileContext;
            var dbCnx = dbProvider.Get();

            foreach (var package in packages)
            {
                var currentServerPackage = dbCnx.FindWithQuery<SyncServerPackage>("select * from " + dbCnx.Table<SyncServerPackage>().Table.TableName + " where UniqueID = ?", package.UniqueID);

                // A package whose UniqueID is already stored is left untouched. Receiving it twice
                // keeps one row with its first Json and its processing date.
                if (currentServerPackage == null)
                {
                    currentServerPackage = new SyncServerPackage();
                    currentServerPackage.ID = dbCnx.Next<SyncServerPackage>(p => p.ID);
                    currentServerPackage.DateCreation = DateTime.Now;
                    currentServerPackage.MobileDeviceID = context.MobileDeviceID;
                    currentServerPackage.UniqueID = package.UniqueID;
                    currentServerPackage.Json = package.Json;

                    dbCnx.Insert(currentServerPackage);
                }
            }
        }

        public List<SyncServerPackageModel> GetPendingServerPackages()
        {
            var dbCnx = dbProvider.Get();
            var syncServerPackages = dbCnx.Table<SyncServerPackage>().Where(p => p.DateProcessing == null);

            return DefaultMapper.Mapper.MapToSyncServerPackageModel(syncServerPackages).ToList();
        }

        /// <summary>
        /// Runs statements in order and returns true if any of them inserted into one of the listed
        /// reference tables, which marks the script as an initial data load. The first failure
        /// stops the loop and is rethrown with the statement text; statements already run are not
        /// undone here.
        /// </summary>
        public bool RunScript(List<SqlLine> stmts)
        {
            bool isInitial = false;

            var dbCnx = dbProvider.Get();

            foreach (var stmt in stmts)
            {
                try
                {
                    // A statement with null parameters runs with an empty argument array.
                    dbCnx.Execute(stmt.Sql, stmt.Parameters != null ? stmt.Parameters.ToArray() : new object[0]);

                    // This is a case-sensitive prefix test on the exact text, so "INSERT INTO
                    // [Accounts]" or extra spaces would not set the flag.
                    if (stmt.Sql.StartsWith("insert into [Entities_User]") ||
                       stmt.Sql.StartsWith("insert into [UserParameters]") ||
                       stmt.Sql.StartsWith("insert into [Entities_Company]") ||
                       stmt.Sql.StartsWith("insert into [ExpenseReportTypes]") ||
                       stmt.Sql.StartsWith("insert into [Accounts]") ||
                       stmt.Sql.StartsWith("insert into [AccountParams]") ||
                       stmt.Sql.StartsWith("insert into [AxePreFills]") ||
                       stmt.Sql.StartsWith("insert into [Traductions]") ||
                       stmt.Sql.StartsWith("insert into [Countries]") ||
                       stmt.Sql.StartsWith("insert into [AccountCountryArchivingModules]"))
                    {
                        isInitial = true;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("SQL exception while executing: " + stmt.ToString(), ex);
                }
            }
            return isInitial;
        }

        public void SetServerPackageProcessed(long iD)
        {
            var dbCnx = dbProvider.Get();

            // As with the log update, an unknown ID gives a null row and the next line throws.
            var serverPackage = dbCnx.Find<SyncServerPackage>(iD);
            serverPackage.DateProcessing = DateTime.Now;

            dbCnx.Update(serverPackage);
        }

        /// <summary>
        /// Without a connection nothing happens. Any failure, such as the context not being a
        /// MobileContext, is swallowed, and an unknown device is skipped.
        /// </summary>
        public void SetInitialRequired()
        {
            if (!dbProvider.Connected)
            {
                return;
            }

            try
            {
                int deviceId = (DC.Resolve<In2fContext>() as MobileContext).MobileDeviceID;
                var database = dbProvider.Get();
                var device = database.Find<MobileDevice>(deviceId);
                if (device != null)
                {
                    device.InitialRequired = true;
                    database.Update(device);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Leans toward requiring an initial load: a missing device row or any exception returns
        /// true. Only a disconnected provider returns false.
        /// </summary>
        public bool IsInitialRequired()
        {
            if (!dbProvider.Connected)
            {
                return false;
            }

            try
            {
                int deviceId = (DC.Resolve<In2fContext>() as MobileContext).MobileDeviceID;
                var device = dbProvider.Get().Find<MobileDevice>(deviceId);

                return device == null || device.InitialRequired;
            }
            catch (Exception)
            {
                return true;
            }
        }

        public int GetDeviceID(string deviceUniqueID)
        {
            var database = dbProvider.Get();
            // Unlike the package lookups, this query names its table literally.
            var device = database.FindWithQuery<MobileDevice>("select * from [MobileDevices] where UniqueID = ?", deviceUniqueID);
            if (device != null)
            {
                return device.ID;
            }
            
            throw new Exception("Unknown device");
        }

        /// <summary>
        /// Clears the flag on every device row, not only the current device.
        /// </summary>
        public void SetInitialDone()
        {
            var database = dbProvider.Get();
            var devices = database.Table<MobileDevice>();

            foreach (var d in devices)
            {
                d.InitialRequired = false;
                database.Update(d);
            }
        }
        
        public int GetFirstUserIDFromDB()
        {
            var cnx = dbProvider.Get();
            // Returns the first ID the unordered query yields, so with several users the result is
            // not fixed.
            return cnx.ExecuteScalar<int>("select ID from Entities_User");
        }

        /// <summary>
        /// Any failure, including an empty Account table, surfaces as the same SyncException. The
        /// one thrown inside the try is caught and replaced, and the original cause is not kept as
        /// the inner exception.
        /// </summary>
        public void CheckIfDatabaseIsAccessible()
        {
            try
            {
                var database = dbProvider.Get();
                int accountCount = database.Table<Account>().Count();
                if (accountCount <= 0)
                {
                    throw new SyncException(obsarioErrorCode.DatabaseCouldNotBeAccess);
                }
            }
            catch (Exception)
            {
                var syncEx = new SyncException(obsarioErrorCode.DatabaseCouldNotBeAccess);
                throw syncEx;
            }
        }
    }
}
