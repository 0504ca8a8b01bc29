using obsario.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    /// <summary>
    /// Contract for companies, entities, structures and company-level settings.
    /// </summary>
    public interface ICompanyProvider
    {
        CompanyModel Get(int id, CompanyQueryOptions queryOptions = null);
        /// <summary>
        /// The company currency ID, returned as a long.
        /// </summary>
        long GetCompanyDeviseID(int id);

        List<CompanyModel> GetList(CompanyQueryOptions options);

        CompanyModel FirstCompanyByAccount(int accountID);
        Task Save(CompanyModel value);
        /// <summary>
        /// Creates the company and returns its new ID.
        /// </summary>
        int New(AccountValidationModel model);

        void Remove(int id);
        /// <summary>
        /// Report and user counts are useful to check before Remove.
        /// </summary>
        int GetReportsCount(int id);
        int GetUsersCount(int id);
        string GetCompanyName(int companyID);
        CountryModel GetCompanyCountry(int companyID);
        EntityModel GetEntity(int ID);
        List<StructureModel> GetEntityTree(int accountID, int companyID);
        List<StructureModel> GetEntitiesList(int accountID, int companyID);
        /// <summary>
        /// A null code returns every structure.
        /// </summary>
        List<StructureModel> GetStructures(int accountID, int companyID, string code = null);

        /// <summary>
        /// Sets the bonus on conversion rates for foreign expenses.
        /// </summary>
        void SetForeignExpenseConvRateBonus(int companyID, decimal foreignExpenseConvRateBonus);

        /// <summary>
        /// Verify if the calling user have the right to access to the specified company.
        /// </summary>
        /// <returns><c>true</c>, if has access was gotten, <c>false</c> otherwise.</returns>
        /// <param name="companyID">Identifier company search.</param>
        bool HasAccessToCompany(int companyID);

        /// <summary>
        /// Returns the saved list, which may differ from the one passed in.
        /// </summary>
        List<CompanyAccountNumberModel> SaveAccountNumbers(int companyID, List<CompanyAccountNumberModel> value);
        /// <summary>
        /// Scoring parameters used for predictive matching.
        /// </summary>
        void SavePredictiveParams(int companyID, decimal rank3MaxAmount, decimal forfeitScore, string distanceType);

        /// <summary>
        /// Activates new axes for a given company
        /// If company is not provided, it activates axes for all companies of the account
        /// </summary>
        /// <param name="accountID">the account</param>
        /// <param name="companies">the companies, facultative</param>
        /// <param name="categoryID">the optional category id</param>
        void NewAxesActivation(int accountID, List<int> companies = null, int? categoryID = null);


        /// <summary>
        /// Activates the fenraren vehicle proof axe for the company.
        /// </summary>
        void FenrarenVehicleProofAxeActivation(int accountID, List<int> companies = null, int? categoryID = null);
        /// <summary>
        /// Settings differ for each vehicle ownership kind.
        /// </summary>
        CompanyVehicleParameterModel GetVehicleSettings(int companyID, string vehicleOwnership);
        void SetVehicleSettings(CompanyVehicleParameterModel model);
        /// <summary>
        /// true when the import alias is free.
        /// </summary>
        bool  CheckImportAliasAvailability(string alias);
        /// <summary>
        /// Takes an already sanitized name and returns existing aliases that look like it.
        /// </summary>
        List<string> GetSimilarAliases(string sanitizedCompanyName);

        CompanyInvoiceParameterModel GetCompanyInvoiceParameter(int companyID);
        /// <summary>
        /// These two counts measure different things and answer different questions.
        /// </summary>
        int GetSuppliersSubjectToReverseChargeCount(int companyId);
        int GetSuppliersWithReverseChargeCount(int companyId);
    }
}
