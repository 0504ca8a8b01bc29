using obsario.Model.Models.Invoices;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Provider
{
    /// <summary>
    /// Brandfetch search and logo retrieval, plus the mapping table between brand ids and stored
    /// documents.
    /// </summary>
    public interface IBrandfetchProvider
    {
        /// <summary>
        /// Get the Supplier Logo
        /// </summary>
        /// <param name="searchValue">the field to search</param>
        /// <returns>a list of result search</returns>
        Task<List<BrandfetchSearchResult>> BrandSearchAsync(string searchValue);

        /// <summary>
        /// Get the supplier logo by its id returned by the BrandfetchSearch method
        /// </summary>
        /// <param name="brandID">the brandID </param>
        /// <returns>the image of the supplier</returns>
        Task<BrandfetchImageFormat> GetLogoByBrandIDAsync(string brandID);

        /// <summary>
        /// Get external supplier logo from mapping table
        /// </summary>
        /// <param name="brandID">The bradfetch logo id</param>
        ExternalSupplierLogoModel GetExternalSupplierLogoByBrandID(string brandID);

        /// <summary>
        /// Add a new entry in ExternalSupplierLogo table with brand_id and document_id
        /// </summary>
        /// <param name="brandID">The Brandfetch logo id</param>
        /// <param name="documentID">The stocked document id in the solution</param>
        void AddExternalSupplierLogo(string brandID, string documentID);

        /// <summary>
        /// Remove external supplier logo from mapping table using the BrandID from Brandfetch
        /// </summary>
        /// <param name="brandID">The Brandfetch logo id</param>
        bool RemoveExternalSupplierLogoByBrandID(string brandID);
    }

}
