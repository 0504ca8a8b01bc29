/*
 * Contract for suppliers and their related documents: lookup and search within an axe, a displayer
 * model by id, custom logo update, and async document save or delete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using obsario.Model;
namespace obsario.Provider
{
    public interface ISupplierProvider
    {
        Task<bool> DeleteRelatedDocumentAsync(int supplierDocumentID);

        /// <summary>
        /// Lookup needs the axe id as well as the supplier id.
        /// </summary>
        SupplierModel Get(int axeID, int id);

        Task<SupplierDocumentModel> SaveOrUpdateSupplierRelatedDocumentAsync(SupplierDocumentModel supplierDocument);

        void UpdateSupplierCustomLogo(int supplierID, string customLogoID, string brandID);

        List<SupplierModel> SuppliersSearch(int axeID, string searchValue);

        SupplierDisplayerModel GetDisplayerModel(int id);
    }
}
