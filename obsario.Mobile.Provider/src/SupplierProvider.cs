/*
 * Implements ISupplierProvider for the mobile provider layer. Each of its six members throws
 * NotImplementedException when called, so supplier lookups, searches, document saves and deletes,
 * and logo updates do not run through this class.
 */
using obsario.Model;
using obsario.Provider;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    public class SupplierProvider: ISupplierProvider
    {
        public Task<bool> DeleteRelatedDocumentAsync(int supplierDocumentID)
        {
            throw new NotImplementedException();
        }

        public SupplierModel Get(int axeID, int id)
        {
            throw new NotImplementedException();
        }

        public SupplierDisplayerModel GetDisplayerModel(int id)
        {
            throw new NotImplementedException();
        }

        public Task<SupplierDocumentModel> SaveOrUpdateSupplierRelatedDocumentAsync(SupplierDocumentModel supplierDocument)
        {
            throw new NotImplementedException();
        }

        public List<SupplierModel> SuppliersSearch(int axeID, string searchValue)
        {
            throw new NotImplementedException();
        }

        public void UpdateSupplierCustomLogo(int supplierID, string customLogoID, string brandID)
        {
            throw new NotImplementedException();
        }

        
    }
}
