/*
 * Loads an expense category's payment-method settings from the local database and keeps only those
 * linked to one company. Settings for the category with a null Deleted are read first, then
 * company link rows with a null Deleted that point at those settings. The settings that have such
 * a link are mapped to models.
 */
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models.CategoryExpenseAccountMapping;
using obsario.Model.Models.CategoryPaymentMethodSettings;
using obsario.Model.Provider;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;

namespace obsario.Mobile.Provider
{
    public partial class CategoryPaymentMethodSettingsProvider : ICategoryPaymentMethodSettingsProvider
    {
        private readonly IDbProvider dbProvider;

        public CategoryPaymentMethodSettingsProvider(
            IDbProvider dbProvider)
        {
            this.dbProvider = dbProvider;
        }

        public List<CategoryPaymentMethodSettingModel> GetPaymentMethodSettingsByCategoryAndCompany(int categoryId, int companyId)
        {
            // The database handle is fetched on every call.
            var db = dbProvider.Get();

            // Materialised so the in-memory ID list below can be used in the link query.
            var settings = db.Table<ExpenseCategoryPaymentMethodSetting>()
                .Where(pms => pms.ExpenseCategoryID == categoryId && pms.Deleted == null).ToList();

            // Get setting IDs that are assigned to the specific company
            var paymentMethodSettingIds = settings.Select(s => s.Id).ToList();

            var paymentMethodSettingsCompanyIds = db.Table<ExpenseCategoryPaymentMethodSettingCompany>()
                .Where(pmsc => paymentMethodSettingIds.Contains(pmsc.ExpenseCategoryPaymentMethodSettingId) &&
                              pmsc.CompanyID == companyId
                              && pmsc.Deleted == null)
                              .Select(r => r.ExpenseCategoryPaymentMethodSettingId);

            // Example: settings 1, 2 and 3 with a company link only to 2 return just setting 2; no
            // settings or no links give an empty list.
            var finalResult = settings.Where(s => paymentMethodSettingsCompanyIds.Contains(s.Id)).ToList();

            return AutoMapper.DefaultMapper.Mapper.MapToCategoryPaymentMethodSettingModel(finalResult).ToList();
        }
    }
}
