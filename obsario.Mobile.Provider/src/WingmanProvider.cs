/*
 * Implements IWingmanProvider on top of SqlBaseProvider without reading or writing any wingman
 * data. Every method that returns a value throws NotImplementedException, and every void method
 * returns at once with no effect. Callers of this provider get an exception from any query and
 * silence from any write.
 */
using obsario.Model;
using obsario.Model.TextSearchProvider;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using SQLite;
using System;
using System.Collections.Generic;

namespace obsario.Mobile.Provider
{
    public class WingmanProvider : SqlBaseProvider, IWingmanProvider
    {
        public List<WingmanModel> Get(bool padawans, bool? allowedWingmen)
        {
            throw new NotImplementedException();
        }

        public List<WingmanModel> GetActives(int userId)
        {
            throw new NotImplementedException();
        }

        public List<WingmanModel> GetActivesAndFuture(int padawanID, int wingmanID)
        {
            throw new NotImplementedException();
        }

        public WingmanModel Get(int ID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns without storing anything, so a caller that saves and then reads back through Get
        /// gets NotImplementedException rather than the saved wingman.
        /// </summary>
        public void Save(WingmanModel wingman, bool? optionPadawanIsInModel)
        {
        }

        public void Delete(int ID)
        {
        }

        public void DeleteList(List<WingmanModel> list)
        {
        }

        public bool CanConnect(string who, string wingman)
        {
            throw new NotImplementedException();
        }

        public void DeleteFutureWingmen(int padawanID, int wingmanID)
        {
        }

        public void DeleteActivesWingmen(int padawanID, int wingmanID)
        {
        }

        public void UpdateActiveWingmen(int padawanID, int wingmanID)
        {
        }

        /// <summary>
        /// Throws for any input, including an empty userIds list.
        /// </summary>
        public List<int> GetActiveWingmenForForwarding(List<int> userIds)
        {
            throw new NotImplementedException();
        }
    }
}
