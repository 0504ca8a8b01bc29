/*
 * Reads and writes a category's accounting accounts, kept per company and axe value. Reads keep
 * only rows whose Deleted is null, and removing an account sets Deleted to the current UTC time
 * instead of deleting the row. The settings read groups rows by company and axe and resolves names
 * from whole-table dictionaries. Updates go through every requested category inside one
 * transaction, matching lines to rows by axe value and company, and take new IDs from nextID. The
 * async methods do their work synchronously and return completed tasks.
 */
using obsario.Model;
using obsario.Model.Models.AccountingAccountsByAxe;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Accounting accounts of a category per axis value and company, from the local
    /// ExpenseCategoryAccountingAccounts table; soft-deleted rows are left out.
    /// </summary>
    public class CategoryAccountingAccountsProvider : ICategoryAccountingAccountsProvider
    {
        /// <summary>
        /// Each method asks it for a connection once and uses that connection throughout.
        /// </summary>
        private readonly IDbProvider dbProvider;

        public CategoryAccountingAccountsProvider(IDbProvider dbProvider)
        {
            this.dbProvider = dbProvider;
        }

        public List<ExpenseCategoryAccountingAccountModel> GetCategoryAccountingAccounts(int categoryID, int companyID)
        {
            var rows = dbProvider.Get().Table<ExpenseCategoryAccountingAccount>()
                .Where(a => a.ExpenseCategoryID == categoryID && a.CompanyID == companyID && a.Deleted == null)
                .ToList();

            return AutoMapper.DefaultMapper.Mapper.MapToExpenseCategoryAccountingAccountModel(rows).ToList();
        }

        public Task<IEnumerable<ExpenseCategoryAccountingAccountModel>> GetCategoryAccountingAccountsAsync(int categoryID, int companyID)
            => Task.FromResult<IEnumerable<ExpenseCategoryAccountingAccountModel>>(GetCategoryAccountingAccounts(categoryID, companyID));

        /// <summary>
        /// Returns the first live account of the category and company for that axe value, or null
        /// when there is none.
        /// </summary>
        public Task<ExpenseCategoryAccountingAccountModel> GetAxeValueAccountingAccountAsync(int categoryID, int companyID, int axeValeurID)
            => Task.FromResult(GetCategoryAccountingAccounts(categoryID, companyID).FirstOrDefault(a => a.AxeValeurID == axeValeurID));

        /// <summary>
        /// The category's accounts grouped by company and axis, each axis value with its account.
        /// </summary>
        public Task<IEnumerable<ExpenseCategoryAccountingAccountsSettingsWrapperModel>> GetCategoryAccountingAccountsForSettingsAsync(int categoryID)
        {
            var db = dbProvider.Get();
            var rows = db.Table<ExpenseCategoryAccountingAccount>().Where(a => a.ExpenseCategoryID == categoryID && a.Deleted == null).ToList();
            // Companies, axes and axe values are loaded whole, so that names can be looked up
            // without a query per row; an ID with no match gives a null name instead of an error.
            var companies = db.Table<Company>().ToList().ToDictionary(c => c.ID);
            var axes = db.Table<Axe>().ToList().ToDictionary(a => a.ID);
            var values = db.Table<AxeValeur>().ToList().ToDictionary(v => v.ID);

            // Rows (company 1, axe 2, value 5) and (company 1, axe 2, value 6) form one wrapper
            // holding two values. When TryGetValue fails, value is null, so AxeValeurCode is null
            // as well.
            IEnumerable<ExpenseCategoryAccountingAccountsSettingsWrapperModel> result = rows
                .GroupBy(r => new { r.CompanyID, r.AxeID })
                .Select(g => new ExpenseCategoryAccountingAccountsSettingsWrapperModel
                {
                    CompanyID = g.Key.CompanyID,
                    CompanyName = companies.TryGetValue(g.Key.CompanyID, out var company) ? company.Name : null,
                    AxeID = g.Key.AxeID,
                    AxeName = axes.TryGetValue(g.Key.AxeID, out var axe) ? axe.TradCode : null,
                    ValueByAxeValeur = g.Select(r => new AccountingAccountByAxeValeurModel
                    {
                        ID = r.ID,
                        UniqueID = r.UniqueID,
                        AxeValeurID = r.AxeValeurID,
                        AxeValeur = values.TryGetValue(r.AxeValeurID, out var value) ? value.TradCode : null,
                        AxeValeurCode = value?.Code,
                        AccountingAccount = r.Account
                    }).ToList()
                })
                .ToList();

            return Task.FromResult(result);
        }

        /// <summary>
        /// Per company, its axes that are not deleted with their values.
        /// </summary>
        public Task<IEnumerable<CompanyAccountingAccountAxesWrapperModel>> GetAssignableAxesByCompaniesAsync(int expenseReportTypeID)
        {
            var db = dbProvider.Get();
            // Deleted axes and values are excluded. Every company is still listed, with an empty
            // Axes list when it has no live axe.
            var axes = db.Table<Axe>().Where(a => a.Deleted == null).ToList();
            var values = db.Table<AxeValeur>().Where(v => v.Deleted == null).ToList();

            IEnumerable<CompanyAccountingAccountAxesWrapperModel> result = db.Table<Company>().ToList()
                .Select(c => new CompanyAccountingAccountAxesWrapperModel
                {
                    CompanyID = c.ID,
                    CompanyName = c.Name,
                    Axes = axes.Where(a => a.CompanyID == c.ID).Select(a => new CompanyAccountingAccountAxeModel
                    {
                        AxeID = a.ID,
                        AxeName = a.TradCode,
                        SpecificCode = a.SpecificCode,
                        AxeValeurs = values.Where(v => v.AxeID == a.ID).Select(v => new CompanyAccountingAccountAxeValeur
                        {
                            AxeValeurID = v.ID,
                            AxeValeur = v.TradCode,
                            AxeValeurCode = v.Code
                        }).ToList()
                    }).ToList()
                })
                .ToList();

            return Task.FromResult(result);
        }

        /// <summary>
        /// Applies each line to the initial category and to the other categories asked for: an
        /// emptied account is deleted, a new one created, a changed one updated.
        /// </summary>
        public Task<UpdateAllAccountingAccountsResponse> UpdateAccountingAccountsAsync(AccountingAccountUpdateRequest request)
        {
            var db = dbProvider.Get();
            // The initial category is placed first unless it is already listed, so it is never
            // processed twice through that step.
            var categories = request.MustApplyOnCategories.ToList();
            if (request.InitialCategoryToUpdate.HasValue && !categories.Contains(request.InitialCategoryToUpdate.Value))
                categories.Insert(0, request.InitialCategoryToUpdate.Value);

            // Every category's changes are committed together, or rolled back together when an
            // exception escapes.
            db.RunInTransaction(() =>
            {
                foreach (int categoryID in categories)
                {
                    // Live rows are read once per category; rows inserted later in this loop are
                    // not added to this list.
                    var existing = db.Table<ExpenseCategoryAccountingAccount>().Where(a => a.ExpenseCategoryID == categoryID && a.Deleted == null).ToList();

                    foreach (var line in request.Content)
                    {
                        var row = existing.FirstOrDefault(a => a.AxeValeurID == line.AxeValeurID && a.CompanyID == line.CompanyID);
                        // A blank or whitespace account means removal: an existing row is
                        // soft-deleted, and nothing happens when there is none.
                        if (string.IsNullOrWhiteSpace(line.Account))
                        {
                            if (row != null)
                            {
                                row.Deleted = DateTime.UtcNow;
                                db.Update(row);
                            }
                        }
                        else if (row == null)
                        {
                            // nextID reads the current highest ID inside the transaction, so if
                            // the highest is 41, consecutive inserts get 42 and then 43.
                            db.Insert(new ExpenseCategoryAccountingAccount
                            {
                                ID = nextID(db),
                                UniqueID = Guid.NewGuid().ToString(),
                                ExpenseCategoryID = categoryID,
                                AxeID = line.AxeID,
                                AxeValeurID = line.AxeValeurID,
                                CompanyID = line.CompanyID,
                                Account = line.Account
                            });
                        }
                        else if (row.Account != line.Account)
                        {
                            // A row is written only when its account text actually changed.
                            row.Account = line.Account;
                            db.Update(row);
                        }
                    }
                }
            });

            // ExcludedCategories is always returned empty by this method.
            return Task.FromResult(new UpdateAllAccountingAccountsResponse { ExcludedCategories = new List<int>() });
        }

        /// <summary>
        /// Soft-deletes each live row of the category with a separate update, outside any
        /// transaction.
        /// </summary>
        public Task DeleteAllAccountingAccountsAsync(int categoryId)
        {
            var db = dbProvider.Get();
            foreach (var row in db.Table<ExpenseCategoryAccountingAccount>().Where(a => a.ExpenseCategoryID == categoryId && a.Deleted == null).ToList())
            {
                row.Deleted = DateTime.UtcNow;
                db.Update(row);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Keeps the input order and any repeats: an input of [3, 7, 3] where only category 3 has
        /// live accounts gives [3, 3].
        /// </summary>
        public Task<IEnumerable<int>> FilterCategoriesWithAccountingAccountsAsync(IEnumerable<int> categoryIDs)
        {
            var withAccounts = dbProvider.Get().Table<ExpenseCategoryAccountingAccount>()
                .Where(a => a.Deleted == null)
                .Select(a => a.ExpenseCategoryID)
                .ToList()
                .ToHashSet();

            return Task.FromResult<IEnumerable<int>>(categoryIDs.Where(withAccounts.Contains).ToList());
        }

        /// <summary>
        /// The highest ID plus one, counting soft-deleted rows too, so an ID is never reused; an
        /// empty table gives 1.
        /// </summary>
        private static int nextID(SQLite.SQLiteConnection db)
            => (db.Table<ExpenseCategoryAccountingAccount>().OrderByDescending(a => a.ID).FirstOrDefault()?.ID ?? 0) + 1;
    }
}
