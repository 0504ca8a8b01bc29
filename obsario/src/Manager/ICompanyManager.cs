namespace obsario.Manager
{
    /// <summary>
    /// Manages company import aliases and counts of reverse charge suppliers.
    /// </summary>
    public interface ICompanyManager : In2fManager
    {
        /// <summary>
        /// Check if a given import alias is available
        /// </summary>
        /// <param name="alias">The alias to check</param>
        /// <returns>Wether of if the alias is available</returns>
        bool CheckImportAliasAvailability(string alias);

        /// <summary>
        /// Retrieves an available Import Alias from a given company name
        /// </summary>
        /// <param name="companyName">the company name that will be turned into an alias</param>
        /// <returns>a string import alias</returns>
        string GetAvailableImportAlias(string companyName);

        /// <summary>
        /// Gets the number of suppliers subject to reverse charge registered to this company
        /// </summary>
        int GetSuppliersSubjectToReverseChargeCount(int companyId);

        /// <summary>
        /// Gets the number of suppliers with reverse charge registered to this company
        /// </summary>
        int GetSuppliersWithReverseChargeCount(int companyId);
    }
}
