using obsario.Model.Models.Invoices;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    /// <summary>
    /// This Manager is used to process supplier logos using Brandfetch API.
    /// </summary>
    public interface IBrandfetchManager
    {
        /// <summary>
        /// Website and name are optional hints for finding the supplier's logo.
        /// </summary>
        Task<BrandfetchAllLogoResponse> ProcessSupplierLogosAsync(int supplierID, string supplierWebsite = null, string supplierName = null);

        /// <summary>
        /// Get the BrandfetchLogo from brand id, stock it on CardIssuing/ManageExternalSupplierLogosProvider and return the documentModel 
        /// </summary>
        /// <param name="supplierID"> the supplier to set the external logo on</param>
        /// <param name="brandID"> the brand handled by Brandfetch</param>
        Task<DocumentModel> SetSupplierLogoByBrandIDAsync(int supplierID, string brandID);
    }
}
