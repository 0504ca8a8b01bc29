/*
 * Reads company data from the local SQLite store and maps rows to models through DefaultMapper.
 * Get joins the two company tables for one ID, sets the two BIC-optional flags from a per-account
 * JSON parameter, and, when the options ask for it, builds invoice parameters with defaults filled
 * in. GetList runs the same joins plus country columns for every company and applies the same BIC
 * lookup to each row. Each method takes its connection from the injected dbProvider at call time,
 * so the provider holds no connection of its own.
 */
using ZendaNoFramework;
using obsario.common.Helpers;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Mobile.Provider.SqlGeneration;
using obsario.Provider;
using obsario.Model;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Every database access in this class is a read; no member writes to the store.
    /// </summary>
    public class CompanyProvider : ICompanyProvider, ISmartScanExcludedTermProvider
    {
        /// <summary>
        /// Set by the injection attribute; it must be assigned before any method runs, since every
        /// query starts with dbProvider.Get().
        /// </summary>
        [InjectField]
        private IDbProvider dbProvider;

        /// <summary>
        /// Returns the mapped company, or whatever the mapper yields for a missing row; the null
        /// check below skips the BIC and invoice lookups in that case.
        /// </summary>
        public CompanyModel Get(int id, CompanyQueryOptions queryOptions = null)
        {
            SQLiteConnection db = dbProvider.Get();

            // The inner join means a company needs a row in both TableName and TableNameSpecific;
            // if either is missing, no row is found. The ID is an int, so only digits are added to
            // the SQL text.
            Company company = db.FindWithQuery<Company>("select * from " + Company.TableName + " inner join " + Company.TableNameSpecific + " on " + Company.TableNameSpecific + ".ID = " + Company.TableName + ".ID where " + Company.TableName + ".ID = " + id);

            CompanyModel model = DefaultMapper.Mapper.MapToCompanyModel(company);
            if(model != null)
            {
                // Uses the company's own AccountID to find the account-level SEPA parameter keyed
                // by this company ID.
                AccountParamSepaNoBicAllowed accountParamSepaNoBicAllowed = getAccountParamSepaNoBicAllowed(id, company.AccountID);
                model.IsCompanyBicOptional = accountParamSepaNoBicAllowed.CompanyWithoutBIC;
                model.IsEmployeeBicOptional = accountParamSepaNoBicAllowed.EmployeeWithoutBIC;

                if (queryOptions != null)
                {
                    // Invoice parameters are loaded only when the option is exactly true; a null
                    // options object or a false or null flag leaves InvoiceParameter unset.
                    if (queryOptions.IncludeInvoicesParameter == true)
                    {
                        model.InvoiceParameter = loadInvoiceParameters(db, id, company.CountryID);
                    }
                }
            }

            return model;
        }

        /// <summary>
        /// Reads the company's invoice-parameter rows and keeps only the first one. It also needs
        /// the company's country, because the default mail texts depend on its culture and the
        /// reverse-charge defaults depend on its UniqueID.
        /// </summary>
        private CompanyInvoiceParameterModel loadInvoiceParameters(SQLiteConnection db, int id, int countryID)
        {
            List<CompanyInvoiceParameter> companyInvoiceParameter = db.Query<CompanyInvoiceParameter>("select * from " + CompanyInvoiceParameter.TableName + " where CompanyId = " + id.ToString());
            Country country = db.FindWithQuery<Country>("select * from " + Country.TableName + " where " + Country.TableName + ".ID = " + countryID.ToString());
            InternalRecipientsModel recipientsModel = new InternalRecipientsModel()
            {
                RecipientsType = ImportAknowledgementInternalRecipientsType.Both,
                Recipients = new List<string>()
            };

            // If there is no parameter row, a fresh model is used so that every field below falls
            // back to its default.
            CompanyInvoiceParameterModel model = DefaultMapper.Mapper.MapToCompanyInvoiceParameterModel(companyInvoiceParameter.FirstOrDefault()) ?? new CompanyInvoiceParameterModel();

            // The ?? defaults replace only null. For example, a stored ToleranceBeforeExpiryDate
            // of 0 stays 0, while a null value becomes 5.
            model.ToleranceBeforeExpiryDate = model.ToleranceBeforeExpiryDate ?? 5;
            model.AlertBeforeExpiryDate = model.AlertBeforeExpiryDate ?? true;
            model.DateTypeBeforeExpiryDate = StringHelper.GetValueOrDefault(model.DateTypeBeforeExpiryDate, "CalculatedDate");
            model.DelayBeforeExpiryDate = model.DelayBeforeExpiryDate ?? 15;
            model.AlertAfterExpiryDate = model.AlertAfterExpiryDate ?? false;
            model.DateTypeAfterExpiryDate = StringHelper.GetValueOrDefault(model.DateTypeAfterExpiryDate, "CalculatedDate");
            model.DelayAfterExpiryDate = model.DelayAfterExpiryDate ?? 15;
            model.ImportAknowledgementEnabled = model.ImportAknowledgementEnabled ?? true;
            // Mail bodies and recipient lists left empty here are filled in by the culture and
            // JSON defaults further down.
            model.ImportAknowledgementMailBody = StringHelper.GetValueOrDefault(model.ImportAknowledgementMailBody, String.Empty);
            model.ImportAknowledgementInternalEnabled = model.ImportAknowledgementInternalEnabled ?? true;
            model.ImportAknowledgementExcludedDomains = StringHelper.GetValueOrDefault(model.ImportAknowledgementExcludedDomains, String.Empty);
            model.ImportAknowledgementInternalRecipients = StringHelper.GetValueOrDefault(model.ImportAknowledgementInternalRecipients, String.Empty);
            model.ImportEmptyAnswerEnabled = model.ImportEmptyAnswerEnabled ?? true;
            model.ImportEmptyAnswerMailBody = StringHelper.GetValueOrDefault(model.ImportEmptyAnswerMailBody, String.Empty);
            model.ImportEmptyTransferEnabled = model.ImportEmptyTransferEnabled ?? true;
            model.ImportEmptyTransferRecipients = StringHelper.GetValueOrDefault(model.ImportEmptyTransferRecipients, string.Empty);
            model.ReverseChargeEnabled = model.ReverseChargeEnabled ?? false;

            // A country culture of "fr" selects the French default text; any other culture,
            // including null, selects the English text.
            if (String.IsNullOrEmpty(model.ImportAknowledgementMailBody))
            {
                model.ImportAknowledgementMailBody = (country.Culture == "fr" ? SupplierInvoicesHelper.DefaultImportAknowledgementMailBodyFr : SupplierInvoicesHelper.DefaultImportAknowledgementMailBodyEn);
            }
            // Line-return cleanup runs on every body, whether it was stored or is the default.
            model.ImportAknowledgementMailBody = StringHelper.CleanLineReturn(model.ImportAknowledgementMailBody);

            // An empty recipient list becomes the shared default: type Both with an empty list,
            // kept both as an object and as its JSON string. When a stored string exists, the
            // Mapped property keeps whatever the mapper produced.
            if (String.IsNullOrEmpty(model.ImportAknowledgementInternalRecipients))
            {
                // The same recipientsModel instance is also given to
                // ImportEmptyTransferRecipientsMapped below, so a change to one list shows in the
                // other.
                model.ImportAknowledgementInternalRecipientsMapped = recipientsModel;
                model.ImportAknowledgementInternalRecipients = JsonConvert.SerializeObject(recipientsModel);
            }

            if (String.IsNullOrEmpty(model.ImportEmptyAnswerMailBody))
            {
                model.ImportEmptyAnswerMailBody = (country.Culture == "fr" ? SupplierInvoicesHelper.DefaultImportEmptyAnswerMailBodyFr : SupplierInvoicesHelper.DefaultImportEmptyAnswerMailBodyEn);
            }
            model.ImportEmptyAnswerMailBody = StringHelper.CleanLineReturn(model.ImportEmptyAnswerMailBody);

            if (String.IsNullOrEmpty(model.ImportEmptyTransferRecipients))
            {
                model.ImportEmptyTransferRecipientsMapped = recipientsModel;
                model.ImportEmptyTransferRecipients = JsonConvert.SerializeObject(recipientsModel);
            }

            // ReverseCharge

            if (country.UniqueID == "Country_8")
            {
                // These account defaults apply only to the country matched above. For other
                // countries, the reverse-charge fields keep their mapped values, even null.
                model.ReverseChargeDebitAccount = StringHelper.GetValueOrDefault(model.ReverseChargeDebitAccount, "445690");
                model.ReverseChargeCreditAccount = StringHelper.GetValueOrDefault(model.ReverseChargeCreditAccount, "445790");
                // A null rate becomes 20.0; any stored rate is kept.
                model.ReverseChargeRate = model.ReverseChargeRate ?? 20.0M;
            }

            return model;
        }

        /// <summary>
        /// Calls Get without options, so invoice parameters are not loaded; returns 0 when no
        /// company model is found.
        /// </summary>
        public long GetCompanyDeviseID(int id)
        {
            var model = Get(id);
            return model != null ? model.DeviseID : 0;
        }

        public CountryModel GetCompanyCountry(int companyID)
        {
            // Joins the country to the company-specific row through CountryID and filters on the
            // company ID, so the result is the country of that one company or no row.
            Country country = dbProvider.Get().FindWithQuery<Country>("select " + Country.TableName + ".* from " + Country.TableName + " inner join " + Company.TableNameSpecific + " on " + Company.TableNameSpecific + ".CountryID = " + Country.TableName + ".ID and " + Company.TableNameSpecific + ".ID = " + companyID);
            return DefaultMapper.Mapper.MapToCountryModel(country);
        }

        public CompanyModel FirstCompanyByAccount(int accountID)
        {
            throw new NotImplementedException();
        }

        public EntityModel GetEntity(int ID)
        {
            throw new NotImplementedException();
        }

        public List<StructureModel> GetEntityTree(int accountID, int companyID)
        {
            throw new NotImplementedException();
        }

        public List<StructureModel> GetStructures(int accountID, int companyID, string code = null)
        {
            throw new NotImplementedException();
        }

        public List<CompanyModel> GetList(CompanyQueryOptions options)
        {
            // Query fills CompanyModel by column name. The aliases CountryFlag and CountryCaption
            // carry the country culture and name. There is no WHERE clause, so every company
            // present in both tables and linked to a country is returned.
            List<CompanyModel> list = dbProvider.Get().Query<CompanyModel>("select Entities.*, " + Company.TableNameSpecific + ".*, " + Country.TableName + ".Culture CountryFlag, " + Country.TableName + ".Name CountryCaption from " + Company.TableName + " inner join " + Company.TableNameSpecific + " on " + Company.TableNameSpecific + ".ID = " + Company.TableName + ".ID inner join " + Country.TableName + " on " + Country.TableName + ".ID = " + Company.TableNameSpecific + ".CountryID");

            foreach (CompanyModel model in list)
            {
                // Runs one AccountParam query per company in the list, so the number of queries
                // grows with the number of companies.
                AccountParamSepaNoBicAllowed accountParamSepaNoBicAllowed = getAccountParamSepaNoBicAllowed(model.ID, model.AccountID);
                model.IsCompanyBicOptional = accountParamSepaNoBicAllowed.CompanyWithoutBIC;
                model.IsEmployeeBicOptional = accountParamSepaNoBicAllowed.EmployeeWithoutBIC;
            }

            return list;
        }

        public int GetReportsCount(int id)
        {
            throw new NotImplementedException();
        }

        public int GetUsersCount(int id)
        {
            throw new NotImplementedException();
        }

        public int New(AccountValidationModel model)
        {
            throw new NotImplementedException();
        }

        public void Remove(int id)
        {
            throw new NotImplementedException();
        }

        public Task Save(CompanyModel value)
        {
            throw new NotImplementedException();
        }

        public void SetForeignExpenseConvRateBonus(int companyID, decimal foreignExpenseConvRateBonus)
        {
            throw new NotImplementedException();
        }

        public bool HasAccessToCompany(int companyID)
        {
            throw new NotImplementedException();
        }

        public List<CompanyAccountNumberModel> SaveAccountNumbers(int companyID, List<CompanyAccountNumberModel> value)
        {
            throw new NotImplementedException();
        }

        public void SavePredictiveParams(int companyID, decimal rank3MaxAmount, decimal forfeitScore, string distanceType)
        {
            throw new NotImplementedException();
        }

        public void NewAxesActivation(int accountID, List<int> companies = null, int? categoryID = null)
        {
            throw new NotImplementedException();
        }

        public List<StructureModel> GetEntitiesList(int accountID, int companyID)
        {
            throw new NotImplementedException();
        }

        public void FenrarenVehicleProofAxeActivation(int accountID, List<int> companies = null, int? categoryID = null)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Returns the first row whose company ID and ownership string both match; the ownership
        /// string is compared as given.
        /// </summary>
        public CompanyVehicleParameterModel GetVehicleSettings(int companyID, string vehicleOwnership)
        {
            CompanyVehicleParameter model = dbProvider.Get().Table<CompanyVehicleParameter>()
                .FirstOrDefault(p => p.CompanyID == companyID && p.VehicleOwnership == vehicleOwnership);

            return DefaultMapper.Mapper.MapToCompanyVehicleParameterModel(model);
        }
        
        /// <summary>
        /// Finds the account parameter named SepaNoBicAllowed_ followed by the company ID and reads
        /// both BIC flags from its JSON value.
        /// </summary>
        private AccountParamSepaNoBicAllowed getAccountParamSepaNoBicAllowed(int companyID, int accountID)
        {
            // Rows are filtered by account in the query, then the key is compared in memory
            // ignoring case. For companyID 12, a key stored as sepanobicallowed_12 still matches.
            AccountParam accountParamSepa = dbProvider.Get().Table<AccountParam>()
                .Where(ap => ap.AccountID == accountID)
                .ToList()
                .FirstOrDefault(ap => string.Equals(ap.Key, $"SepaNoBicAllowed_{companyID}", StringComparison.OrdinalIgnoreCase));

            // With no parameter, a default instance is returned, so callers read that type's
            // default flag values.
            if (accountParamSepa == null)
                return new AccountParamSepaNoBicAllowed();

            // Value must hold JSON for AccountParamSepaNoBicAllowed; property names missing from
            // the JSON keep their default values.
            return JsonConvert.DeserializeObject<AccountParamSepaNoBicAllowed>(accountParamSepa.Value);
        }

        public void SetVehicleSettings(CompanyVehicleParameterModel model)
        {
            throw new NotImplementedException();
        }

        SmartScanExcludedTermModel ISmartScanExcludedTermProvider.Save(SmartScanExcludedTermModel model)
        {
            throw new NotImplementedException();
        }

        List<SmartScanExcludedTermModel> ISmartScanExcludedTermProvider.GetList(int companyID)
        {
            throw new NotImplementedException();
        }

        void ISmartScanExcludedTermProvider.Delete(int termID)
        {
            throw new NotImplementedException();
        }
        
        public string GetCompanyName(int companyID)
        {
            throw new NotImplementedException();
        }

        public bool CheckImportAliasAvailability(string alias)
        {
            throw new NotImplementedException();
        }

        public List<string> GetSimilarAliases(string sanitizedCompanyName)
        {
            throw new NotImplementedException();
        }

        public CompanyInvoiceParameterModel GetCompanyInvoiceParameter(int companyID)
        {
            throw new NotImplementedException();
        }

        public int GetSuppliersSubjectToReverseChargeCount(int companyId)
        {
            throw new NotImplementedException();
        }

        public int GetSuppliersWithReverseChargeCount(int companyId)
        {
            throw new NotImplementedException();
        }
    }
}
