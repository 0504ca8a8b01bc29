/*
 * Reads and replaces a category's payment-method settings, and tells whether an expense's payment
 * method forces an additional receipt. Settings and their company links live in two tables, with
 * links keyed by setting Id. Removal is a soft delete that sets Deleted, and reads keep only rows
 * whose Deleted is null. An update replaces each category's settings inside one transaction: it
 * marks the old settings and links as deleted, then inserts new ones with IDs from db.Next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Models.CategoryPaymentMethodSettings;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    public partial class CategoryPaymentMethodSettingsProvider
    {
        public Task<IEnumerable<CategoryPaymentMethodSettingModel>> GetPaymentMethodSettingsByCategoryAndCompanyAsync(int categoryId, int companyId)
        {
            return Task.FromResult<IEnumerable<CategoryPaymentMethodSettingModel>>(GetPaymentMethodSettingsByCategoryAndCompany(categoryId, companyId));
        }

        public Task<IEnumerable<CategoryPaymentMethodSettingModel>> GetPaymentMethodSettingsByCategoryAsync(int categoryId)
        {
            var db = dbProvider.Get();
            var settings = db.Table<ExpenseCategoryPaymentMethodSetting>().Where(s => s.ExpenseCategoryID == categoryId && s.Deleted == null).ToList();
            var models = AutoMapper.DefaultMapper.Mapper.MapToCategoryPaymentMethodSettingModel(settings).ToList();
            foreach (var model in models)
            {
                // Each setting's company IDs come from a separate query, one per setting, using
                // live links only.
                model.CompanyIds = db.Table<ExpenseCategoryPaymentMethodSettingCompany>()
                    .Where(c => c.ExpenseCategoryPaymentMethodSettingId == model.Id && c.Deleted == null).ToList().Select(c => c.CompanyID).ToList();
            }
            return Task.FromResult<IEnumerable<CategoryPaymentMethodSettingModel>>(models);
        }

        /// <summary>
        /// True when the payment method among the expense's axe values has, for the category and
        /// the company, a setting that asks for an additional receipt.
        /// </summary>
        public bool IsMultiReceiptsForcedForPaymentMethod(int categoryId, int companyId, List<ExpensesAxesValeurModel> expensesAxesValeurs)
        {
            var db = dbProvider.Get();
            // A null list counts as empty, and entries without an axe value are skipped.
            var axeValeurIDs = (expensesAxesValeurs ?? new List<ExpensesAxesValeurModel>()).Where(v => v.AxeValeurID != null).Select(v => v.AxeValeurID.Value).ToList();
            foreach (var axeValeurID in axeValeurIDs)
            {
                // The first axe value that has a row in AxeValeurs_PaymentMethod decides the
                // result, because the loop returns there; later values are not checked.
                var type = db.ExecuteScalar<string>("select Type from AxeValeurs_PaymentMethod where ID = ?", axeValeurID);
                if (type == null)
                    continue;
                // True when any setting returned for the category and company has the same payment
                // method type and asks for an additional receipt.
                return GetPaymentMethodSettingsByCategoryAndCompany(categoryId, companyId).Any(s => s.PaymentMethodType == type && s.AdditionalReceipt);
            }
            return false;
        }

        /// <summary>
        /// Replaces the settings of the category, and of the categories it must apply on, by the
        /// request's content.
        /// </summary>
        public Task UpdatePaymentMethodSettingsByCategoryAsync(int categoryId, CategoryPaymentMethodSettingUpdateRequest request)
        {
            var db = dbProvider.Get();
            var categories = new List<int> { categoryId };
            // The category comes first, and other copies of it in the request are dropped. For
            // categoryId 4 and MustApplyOnCategories [4, 9] the list is [4, 9]; a null list gives
            // just [4].
            categories.AddRange((request.MustApplyOnCategories ?? new List<int>()).Where(c => c != categoryId));
            db.RunInTransaction(() =>
            {
                foreach (var category in categories)
                {
                    // One timestamp is shared by both soft-delete statements of a category.
                    var now = DateTime.Now;
                    // The subquery does not filter on Deleted, so links of every setting of the
                    // category are covered.
                    db.Execute("update ExpenseCategoryPaymentMethodSettingCompanies set Deleted = ? where Deleted is null and ExpenseCategoryPaymentMethodSettingId in (select Id from ExpenseCategoryPaymentMethodSettings where ExpenseCategoryID = ?)", now, category);
                    db.Execute("update ExpenseCategoryPaymentMethodSettings set Deleted = ? where ExpenseCategoryID = ? and Deleted is null", now, category);
                    // With null Content the category's settings are only deleted, and the category
                    // is left without live settings.
                    foreach (var content in request.Content ?? new List<CategoryPaymentMethodSettingUpdateContent>())
                    {
                        // Each Id is taken just before its insert, so the next call to Next
                        // already sees it.
                        var setting = new ExpenseCategoryPaymentMethodSetting()
                        {
                            Id = db.Next<ExpenseCategoryPaymentMethodSetting>(s => s.Id),
                            ExpenseCategoryID = category,
                            PaymentMethodType = content.PaymentMethodType,
                            ShowAlert = content.ShowAlert,
                            AlertTradCode = content.AlertTradCode,
                            AdditionalReceipt = content.AdditionalReceipt,
                        };
                        db.Insert(setting);
                        foreach (var companyID in content.CompanyIds ?? new List<int>())
                        {
                            // The link points to the Id given to the setting above, before it was
                            // inserted.
                            db.Insert(new ExpenseCategoryPaymentMethodSettingCompany()
                            {
                                Id = db.Next<ExpenseCategoryPaymentMethodSettingCompany>(c => c.Id),
                                ExpenseCategoryPaymentMethodSettingId = setting.Id,
                                CompanyID = companyID,
                            });
                        }
                    }
                }
            });
            return Task.CompletedTask;
        }
    }
}
