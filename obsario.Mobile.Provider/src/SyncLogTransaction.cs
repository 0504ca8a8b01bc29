/*
 * Extends a sync transaction so that committing also stores the call's class name, method name and
 * JSON parameters as a SyncClientData row tagged with the mobile device. Disposing without a
 * commit logs a rollback warning instead. Commit writes the row before the base commit, then sets
 * the flag that Dispose checks.
 */
using System;
using System.Data.Common;
using ZendaNoFramework;
using Galratix;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using obsario.Provider.Coeo;
using Newtonsoft.Json;
using SQLite;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    public class SyncLogTransaction : SyncTransaction
    {        
        [InjectField]
        private IDbProvider dbProvider;

        [InjectField]
        private In2fContext obsarioContext;

        [InjectField]
        private ITraceService tracer;

        bool commited;

        public override void Commit()
        {
            log(ClassName, MethodName, Json);
            base.Commit();
            // The flag is set only after base.Commit returns, so a commit that throws is still
            // reported as a rollback in Dispose.
            commited = true;
        }

        void log(string className, string methodName, string json)
        {
            var dbCnx = dbProvider.Get();
            SyncClientData syncLog = new SyncClientData();
            syncLog.ID = dbCnx.Next<SyncClientData>(r => r.ID);
            syncLog.InsertionDate = DateTime.Now;
            syncLog.ClassName = className;
            syncLog.MethodName = methodName;
            syncLog.Parameters = json;
            // The injected context must be a MobileContext; the as cast gives null otherwise and
            // this line throws.
            syncLog.MobileDeviceID = (obsarioContext as MobileContext).MobileDeviceID;

            dbCnx.Insert(syncLog);            
        }

        public override void Dispose()
        {
            if (!commited)
            {
                tracer.Warning("Rollback " + ClassName + "." + MethodName, Json);
            }
            base.Dispose();
        }
    }
}
