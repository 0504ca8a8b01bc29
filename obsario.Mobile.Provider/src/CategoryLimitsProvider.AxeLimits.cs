/*
 * Builds display entries for a category's per-axe-value limits or forfeits. The mode is chosen by
 * a case-insensitive match on "Forfeit". Any other value, including null, reads limit rows that
 * carry an axe value, and forfeit mode reads forfeit rows. Each axe value is mapped to its axe,
 * and one entry is made for each distinct axe, holding its company and the rows of its values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    public partial class CategoryLimitsProvider
    {
        /// <summary>
        /// The category's limits ("Limit"/"Proportional") or forfeits ("Forfeit") on axe values,
        /// grouped by axe.
        /// </summary>
        public Task<List<ExpenseCategoryAxeLimitDisplayModel>> GetAxeLimitsAsync(int categoryID, string limitOrForfeit)
        {
            var db = dbProvider.Get();
            var result = new List<ExpenseCategoryAxeLimitDisplayModel>();
            bool forfeit = string.Equals(limitOrForfeit, "Forfeit", StringComparison.OrdinalIgnoreCase);
            var limits = forfeit ? new List<ExpenseCategoryLimit>() : db.Table<ExpenseCategoryLimit>().Where(l => l.ExpenseCategoryID == categoryID && l.AxeValeurID != null).ToList();
            var forfeits = forfeit ? db.Table<AxeValeurForfeit>().Where(f => f.ExpenseCategoryID == categoryID).ToList() : new List<AxeValeurForfeit>();
            var axeValeurIDs = limits.Select(l => l.AxeValeurID.Value).Concat(forfeits.Select(f => f.AxeValeurID)).Distinct().ToList();
            // Maps each axe value ID used by the limits or forfeits to its axe ID; the distinct
            // axe IDs drive the loop below.
            var axeOfValue = db.Table<AxeValeur>().Where(v => axeValeurIDs.Contains(v.ID)).ToList().ToDictionary(v => v.ID, v => v.AxeID);
            foreach (var axeID in axeOfValue.Values.Distinct())
            {
                var axe = db.Find<Axe>(axeID);
                // An axe missing from the table is skipped along with all its rows.
                if (axe == null)
                    continue;
                // The company must exist in both the general and the specific company tables,
                // joined on ID; otherwise Company is null.
                var company = db.FindWithQuery<Company>("select * from " + Company.TableName + " inner join " + Company.TableNameSpecific + " on " + Company.TableNameSpecific + ".ID = " + Company.TableName + ".ID where " + Company.TableName + ".ID = ?", axe.CompanyID);
                result.Add(new ExpenseCategoryAxeLimitDisplayModel()
                {
                    Axe = DefaultMapper.Mapper.MapToAxeModel(axe),
                    Company = company != null ? DefaultMapper.Mapper.MapToCompanyModel(company) : null,
                    ExpenseCategoryAxeValeurLimits = DefaultMapper.Mapper.MapToExpenseCategoryLimitModel(limits.Where(l => axeOfValue[l.AxeValeurID.Value] == axeID)).ToList(),
                    ExpenseCategoryAxeValeurForfeits = DefaultMapper.Mapper.MapToAxeValeurForfeitModel(forfeits.Where(f => axeOfValue[f.AxeValeurID] == axeID)).ToList(),
                });
            }
            return Task.FromResult(result);
        }
    }
}
