/*
 * Reads and writes per diem data in the local SQLite store through the injected connection
 * provider. On the rule side, stored per diems are turned into models together with their affected
 * companies, host place and variables; each variable is linked to its related variables and to its
 * amounts and places. On the expense side, a header record owns ordered steps, each step owns
 * expense rows, and each expense row owns variable amounts. Methods create that hierarchy, read it
 * back, move its expenses to another report and delete it from the bottom up. Lookups keyed by an
 * expense row climb through its step to the shared header.
 */
using ZendaNoFramework;
using obsario.Common;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using obsario.Resources;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Mobile.Provider
{
    public class DailyAllowanceProvider : SqlBaseProvider, IDailyAllowanceProvider
    {

        #region Fields
        /// <summary>
        /// Filled through the attribute rather than a constructor; each method calls Get() on it to
        /// obtain the SQLite connection it works on.
        /// </summary>
        [InjectField]
        private IDbProvider dbProvider = null;
        /// <summary>
        /// Used only to resolve the user whose company and account filter the active per diems.
        /// </summary>
        [InjectField]
        private IUserManager userManager = null;
        #endregion

        #region Public Methods
        public void Delete(long id)
        {
            throw new NotImplementedException();
        }
        
        #region this region needs to stay the same as api
        private PerDiemModel mapWithCompanies(PerDiem dbValue)
        {
            // Builds the lighter model: the per diem plus its companies and, for calendar-day
            // rules, the host place; mapAll builds on it.
            PerDiemModel perDiemModel = DefaultMapper.Mapper.MapToPerDiemModel(dbValue);
            perDiemModel.Companies = new List<CompanyModel>();

            var db = dbProvider.Get();
            // Companies come through the PerDiemCompanyAffected link rows, one model per link;
            // First throws if a link points at a company row that is missing.
            foreach (var companyAffected in db.Table<PerDiemCompanyAffected>().Where(c => c.PerDiemID == perDiemModel.ID))
            {
                var company = db.Table<Company>().First(c => c.ID == companyAffected.CompanyID);
                var companyModel = DefaultMapper.Mapper.MapToCompanyModel(company);
                perDiemModel.Companies.Add(companyModel);
            }

            // Only calendar-day rules get their host place here; First throws when no place row
            // has the stored HostPlaceID.
            if (perDiemModel.Type == PerDiemType.CalendarDayRule.ToString())
            {
                var place = db.Table<PerDiemPlace>().First(c => c.ID == dbValue.HostPlaceID);
                perDiemModel.HostPlace = DefaultMapper.Mapper.MapToPerDiemPlaceModel(place); 
            }

            return perDiemModel;
        }

        /// <summary>
        /// Full mapping: starts from mapWithCompanies, then sorts every non-deleted variable into
        /// one of four lists and attaches amounts or places to it.
        /// </summary>
        private PerDiemModel mapAll(PerDiem dbValue)
        {
            var db = dbProvider.Get();
            var perDiemModel = mapWithCompanies(dbValue);
            // All four lists are created even when empty, so callers can enumerate them without
            // null checks.
            perDiemModel.Rates = new List<PerDiemVariableModel>();
            perDiemModel.Deductions = new List<PerDiemVariableModel>();
            perDiemModel.Overnights = new List<PerDiemVariableModel>();
            perDiemModel.AdditionalReimbursments = new List<PerDiemVariableModel>();

            var listDbValue = db.Table<PerDiemVariable>().Where(p => p.PerDiemID == dbValue.ID);
            // Only variables whose Deleted is null are kept, and the link lookups below search
            // only this list.
            var list = DefaultMapper.Mapper.MapToPerDiemVariableModel(listDbValue.Where(v => v.Deleted == null).ToList()).ToList();

            HashSet<string> placeTypes = new HashSet<string>() { PerDiemType.CalendarDayRule.ToString(), PerDiemType.TwentyFourHoursRule.ToString() };
            // Covers the 24-hour rule as well, and replaces any host place already set by
            // mapWithCompanies when HostPlaceID is present.
            if (placeTypes.Contains(perDiemModel.Type) && perDiemModel.HostPlaceID.HasValue)
            {
                var dbPlace = db.Find<PerDiemPlace>(perDiemModel.HostPlaceID);
                perDiemModel.HostPlace = DefaultMapper.Mapper.MapToPerDiemPlaceModel(dbPlace);
            }
            // Ordering by RatesAndDeductionPerDiemVariableID puts variables with no parent (null
            // sorts first) ahead of their children; every UniqueIDLink is assigned before the loop
            // so any link target can be read whatever its position.
            foreach (var linkModel in list)
                linkModel.UniqueIDLink = Guid.NewGuid().ToString();
            foreach (var model in list.OrderBy(v => v.RatesAndDeductionPerDiemVariableID))
            {
                model.UniqueIDLink = model.UniqueIDLink ?? Guid.NewGuid().ToString();

                // Database IDs are turned into UniqueIDLink values. First throws if the referenced
                // variable is not in the list, for example when it has been soft-deleted.
                if (model.RatesAndDeductionPerDiemVariableID.HasValue)
                    model.ParentUniqueIDLink = list.First(v => v.ID == model.RatesAndDeductionPerDiemVariableID).UniqueIDLink;
                if (model.DeductionApplyIfApplyPerDiemVariableID.HasValue)
                    model.DeductionApplyIfApplyPerDiemVariableUniqueIDLink = list.First(v => v.ID == model.DeductionApplyIfApplyPerDiemVariableID).UniqueIDLink;
                if (model.ApplyIfIsAppliedPerDiemVariableID.HasValue)
                    model.ApplyIfIsAppliedPerDiemVariableUniqueIDLink = list.First(v => v.ID == model.ApplyIfIsAppliedPerDiemVariableID).UniqueIDLink;

                // The type string picks the list. A variable whose type matches none of the four
                // cases is added to no list, but it still gets its amounts loaded below.
                switch (model.Type)
                {
                    case "Rate":
                        perDiemModel.Rates.Add(model);
                        break;
                    case "Deduction":
                        perDiemModel.Deductions.Add(model);
                        break;
                    case "Overnight":
                        perDiemModel.Overnights.Add(model);
                        break;
                    case "AdditionalReimbursment":
                        perDiemModel.AdditionalReimbursments.Add(model);
                        break;
                }

                // Rates, deductions and overnights carry per-place amounts; additional
                // reimbursements point to at most one place instead.
                if (model.Type != PerDiemVariableType.AdditionalReimbursment.ToString())
                {
                    // Both queries filter on the same PerDiemVariableID and on amounts that are
                    // not deleted, so every loaded amount can find its place in the joined result.
                    var amounts = db.Query<PerDiemAmount>($@"select * from {db.Table<PerDiemAmount>().Table.TableName}  where PerDiemVariableID = ? and Deleted is null", model.ID);
                    var places = db.Query<PerDiemPlace>($@"select p.* from {db.Table<PerDiemAmount>().Table.TableName} a inner join " +
                        $@"{db.Table<PerDiemPlace>().Table.TableName} p on a.PerDiemPlaceID = p.ID " +
                        $@" where a.PerDiemVariableID = ? and a.Deleted is null", model.ID);
                    model.PerDiemAmounts = DefaultMapper.Mapper.MapToPerDiemAmountModel(amounts).ToList();
                    var modelPerDiemPlaces = DefaultMapper.Mapper.MapToPerDiemPlaceModel(places).ToList();
                    foreach (var modelPerDiemAmount in model.PerDiemAmounts)
                    {
                        // Pairs each amount with its place model by ID. If an amount's place row
                        // is missing, the join drops it and First throws.
                        var modelPerDiemPlace = modelPerDiemPlaces.First(p => p.ID == modelPerDiemAmount.PerDiemPlaceID);
                        modelPerDiemAmount.PerDiemPlace = modelPerDiemPlace;
                    }
                }
                else
                {
                    if (model.AdditionalApplyOnPerDiemPlaceID.HasValue)
                    {
                        var dbPlace = db.Find<PerDiemPlace>(model.AdditionalApplyOnPerDiemPlaceID);
                        model.AdditionalApplyOnPerDiemPlace = DefaultMapper.Mapper.MapToPerDiemPlaceModel(dbPlace);
                    }
                }
            }
            return perDiemModel;
        }

        /// <summary>
        /// Returns null when no per diem has this id. With mapData it builds the full model with
        /// variables; otherwise it builds only companies and host place.
        /// </summary>
        public PerDiemModel Get(int id, bool mapData = true)
        {
            var db = dbProvider.Get();
            var dbValue = db.Find<PerDiem>(id);
            if (dbValue == null)
            {
                return null;
            }
            if (mapData)
            {
                return mapAll(dbValue);
            }
            else
            {
                return mapWithCompanies(dbValue);
            }
        }
        #endregion

      

        /// <summary>
        /// Lists the non-deleted per diems linked to the user's company and account, oldest
        /// AppliesFrom first, each fully mapped.
        /// </summary>
        public List<PerDiemModel> GetActiveUserPerDiems(int userId, bool allData = true, string type = null)
        {
            var db = dbProvider.Get();

            var user = userManager.GetUser(userId, false);

            string query = $@"select p.* from {db.Table<PerDiem>().Table.TableName} p inner join " +
                            $@"{db.Table<PerDiemCompanyAffected>().Table.TableName} c on p.ID=c.PerDiemID" +
                            $@" where c.CompanyID = ? and p.AccountID = ? and p.Deleted is null";

            // Argument order must match the placeholders: company first, then account, then the
            // optional type.
            var args = new List<object> { user.CompanyID, user.AccountID };

            // Asking for the classic rule also matches rows with no Type. For "ClassicRule" the
            // query gains "and (Type = ? or Type is null)" with args [companyID, accountID,
            // "ClassicRule"]. A null type adds no filter at all.
            if (type == PerDiemType.ClassicRule.ToString())
            {
                query += " and (Type = ? or Type is null)";
                args.Add(type);
            }
            else if (type != null)
            {
                query += " and Type = ?";
                args.Add(type);
            }

            query += " order by p.AppliesFrom";

            var list = db.Query<PerDiem>(query, args.ToArray());

            var perDiemModels = new List<PerDiemModel>();

            foreach (var dbValue in list)
            {
                // Each row is reloaded through Get, which looks the per diem up again by ID and
                // maps all of its variables.
                perDiemModels.Add(Get(dbValue.ID)); 
            }

            return perDiemModels;
        }

        /// <summary>
        /// Returns the Expense IDs linked to the header's expense rows. It hard-deletes the steps,
        /// expense rows and variable amounts, and soft-deletes the header only when asked.
        /// </summary>
        public List<ExpenseIDModel> DeleteExpensePerDiem(int expensePerDiemID, bool removeExpensePerDiem)
        {
            var db = dbProvider.Get();
            var perdiemExpenses = new List<ExpenseIDModel>();

            var expensePerDiem = db.Find<ExpensePerDiem>(expensePerDiemID);
            // A missing or already soft-deleted header yields an empty list and deletes nothing.
            if (expensePerDiem == null || expensePerDiem.Deleted.HasValue)
                return perdiemExpenses;

            //Récupérer les perdiemExpenses
            perdiemExpenses = db.Query<ExpensePerDiemExpense>($@"select * from {db.Table<ExpensePerDiem>().Table.TableName} p inner join " +
                $@"{db.Table<ExpensePerDiemStep>().Table.TableName} s on p.ID=s.ExpensePerDiemID" +
                $@" inner join {db.Table<ExpensePerDiemExpense>().Table.TableName} e on s.ID=e.ExpensePerDiemStepID" +
                $@" where p.ID = ?", expensePerDiemID).Select(e => new ExpenseIDModel { ID = e.ExpenseID.Value }).ToList();

            //Suppression des perdiemvariableamount
            db.Execute($"delete from {db.Table<ExpensePerDiemVariableAmount>().Table.TableName} where EXISTS (select * from {db.Table<ExpensePerDiem>().Table.TableName} p inner join " +
                $"{db.Table<ExpensePerDiemStep>().Table.TableName} s on p.ID=s.ExpensePerDiemID " +
                $"inner join ExpensePerDiemExpenses e on s.ID=e.ExpensePerDiemStepID " +
                $" where p.ID = ? and e.ID={db.Table<ExpensePerDiemVariableAmount>().Table.TableName}.ExpensePerDiemExpenseID)", expensePerDiemID);

            //Suppression des expensePerdiemexpenses
            db.Execute($"delete from {db.Table<ExpensePerDiemExpense>().Table.TableName} " +
                $"where EXISTS ( select * from {db.Table<ExpensePerDiem>().Table.TableName} p inner join " +
                $"{db.Table<ExpensePerDiemStep>().Table.TableName} s on p.ID=s.ExpensePerDiemID " +
                $"where p.ID = ? and s.ID={db.Table<ExpensePerDiemExpense>().Table.TableName}.ExpensePerDiemStepID)", expensePerDiemID);

            //Suppression des steps
            db.Execute($"delete from {db.Table<ExpensePerDiemStep>().Table.TableName} " +
                $"where EXISTS ( select * from {db.Table<ExpensePerDiem>().Table.TableName} p " +
                $"where p.ID = ? and p.ID={db.Table<ExpensePerDiemStep>().Table.TableName}.ExpensePerDiemID)", expensePerDiemID);

            // Flag Main per Diem Expense as deleted
            if (removeExpensePerDiem)
            {
                // Soft delete: the header row stays, stamped with the local time, and later calls
                // see it as already deleted.
                expensePerDiem.Deleted = DateTime.Now;
                db.Update(expensePerDiem);
            }

            return perdiemExpenses;
        }

        /// <summary>
        /// Writes the whole step/expense/amount tree for an expense per diem model. It returns the
        /// Expense models, each carrying its new ExpensePerDiemExpenseID.
        /// </summary>
        public List<ExpenseModel> GenerateExpensePerDiemExpenses(ExpensePerDiemModel expensePerDiem)
        {
            var db = dbProvider.Get();

            var modelExpenses = new List<ExpenseModel>();

            //Main ExpensePerDiem
            var dbExpensePerDiem = db.Find<ExpensePerDiem>(expensePerDiem.ID);
            // A new header is inserted with an ID from db.Next. An existing one keeps its row but
            // loses its old steps, expense rows and amounts, so the tree below is rebuilt rather
            // than merged.
            if (dbExpensePerDiem == null)
            {
                dbExpensePerDiem = DefaultMapper.Mapper.MapToExpensePerDiem(expensePerDiem);
                dbExpensePerDiem.ID = db.Next<ExpensePerDiem>(p => p.ID);
                db.Insert(dbExpensePerDiem);
            }
            else
            {
                DeleteExpensePerDiem(expensePerDiem.ID, false);

            }
            dbExpensePerDiem.Label = expensePerDiem.Label;
            db.Update(dbExpensePerDiem);


            //Steps
            var dbExpensePerDiemSteps = DefaultMapper.Mapper.MapToExpensePerDiemStep(expensePerDiem.ExpensePerDiemSteps).ToList();
            //Rates
            int expensePerDiemVariableAmountID = db.Next<ExpensePerDiemVariableAmount>(r => r.ID);
            foreach (var dbExpensePerDiemStep in dbExpensePerDiemSteps)
            {
                dbExpensePerDiemStep.ID = db.Next<ExpensePerDiemStep>(p => p.ID);
                dbExpensePerDiemStep.ExpensePerDiemID = dbExpensePerDiem.ID;
                db.Insert(dbExpensePerDiemStep);

                //Expenses
                var expensePerDiemExpenseModels = expensePerDiem.ExpensePerDiemSteps.First(s => s.UniqueID == dbExpensePerDiemStep.UniqueID).ExpensePerDiemExpenses;
                var dbExpensePerDiemExpenses = DefaultMapper.Mapper.MapToExpensePerDiemExpense(expensePerDiemExpenseModels).ToList();
                foreach (var dbExpensePerDiemExpense in dbExpensePerDiemExpenses)
                {
                    dbExpensePerDiemExpense.ID = db.Next<ExpensePerDiemExpense>(p => p.ID);
                    dbExpensePerDiemExpense.ExpensePerDiemStepID = dbExpensePerDiemStep.ID;
                    // The expense row is stored with ExpenseID 0; nothing in this method assigns a
                    // real Expense ID to it.
                    dbExpensePerDiemExpense.ExpenseID = 0;
                    db.Insert(dbExpensePerDiemExpense);

                    var variableAmountList = new List<ExpensePerDiemVariableAmount>();
                    var exepnsePerDiemExpenseModel = expensePerDiemExpenseModels.First(e => e.UniqueID == dbExpensePerDiemExpense.UniqueID);
                    // For rates the link IDs are set on the models before mapping, so the mapped
                    // entities carry them. For deductions and overnights they are set on each
                    // entity after mapping.
                    foreach (var r in exepnsePerDiemExpenseModel.Rates)
                    {
                        r.ExpensePerDiemExpenseID = dbExpensePerDiemExpense.ID;
                        r.PerDiemAmountID = r.PerDiemAmount.ID;
                    }

                    foreach (var r in DefaultMapper.Mapper.MapToExpensePerDiemVariableAmount(exepnsePerDiemExpenseModel.Rates).ToList())
                    {
                        r.ID = expensePerDiemVariableAmountID++;
                        variableAmountList.Add(r);
                    }
                    // Deductions and Overnights may be null and are skipped then; Rates is
                    // enumerated without a check.
                    if (exepnsePerDiemExpenseModel.Deductions != null)
                    {
                        foreach (var d in exepnsePerDiemExpenseModel.Deductions)
                        {
                            var r = DefaultMapper.Mapper.MapToExpensePerDiemVariableAmount(d);
                            r.ID = expensePerDiemVariableAmountID++;
                            r.PerDiemAmountID = d.PerDiemAmount.ID;
                            r.ExpensePerDiemExpenseID = dbExpensePerDiemExpense.ID;
                            variableAmountList.Add(r);

                        }
                    }
                    if (exepnsePerDiemExpenseModel.Overnights != null)
                    {
                        foreach (var r in exepnsePerDiemExpenseModel.Overnights)
                        {
                            var dbRate = DefaultMapper.Mapper.MapToExpensePerDiemVariableAmount(r);
                            dbRate.ID = expensePerDiemVariableAmountID++;
                            dbRate.PerDiemAmountID = r.PerDiemAmount.ID;
                            dbRate.ExpensePerDiemExpenseID = dbExpensePerDiemExpense.ID;
                            variableAmountList.Add(dbRate);
                        }
                    }

                    //Save in db
                    exepnsePerDiemExpenseModel.Expense.ExpensePerDiemExpenseID = dbExpensePerDiemExpense.ID;
                    // More than two steps counts as many days: three steps give true, two give
                    // false.
                    exepnsePerDiemExpenseModel.Expense.IsExpensePerDiemManyDays = dbExpensePerDiemSteps.Count > 2;
                    // Both reimbursable amounts start equal to the full AmountTTC.
                    exepnsePerDiemExpenseModel.Expense.AmountReimbursableCalculated = exepnsePerDiemExpenseModel.Expense.AmountTTC;
                    exepnsePerDiemExpenseModel.Expense.AmountReimbursableEffective = exepnsePerDiemExpenseModel.Expense.AmountTTC;
                    modelExpenses.Add(exepnsePerDiemExpenseModel.Expense);
                    // One batch insert per expense row, after all its rates, deductions and
                    // overnights are collected.
                    db.InsertAll(variableAmountList, true);

                }

            }

            return modelExpenses;
        }

        /// <summary>
        /// Climbs from an expense row through its step to the header and maps only the header,
        /// without steps. Returns null when the row or its parents are not found.
        /// </summary>
        public ExpensePerDiemModel GetExpensePerDiemByExpenseID(int expensePerDiemExpenseID, bool onlyExpensePerDiem = false)
        {
            var db = dbProvider.Get();
            //Récupérer les perdiemExpenses
            var perDiem = db.Query<ExpensePerDiem>($"select p.* from {db.Table<ExpensePerDiemExpense>().Table.TableName} e inner join " +
                $"{db.Table<ExpensePerDiemStep>().Table.TableName} s on s.ID=e.ExpensePerDiemStepID" +
                $" inner join {db.Table<ExpensePerDiem>().Table.TableName} p on p.ID=s.ExpensePerDiemID" +
                $" where e.ID = ?", expensePerDiemExpenseID).FirstOrDefault();

            if (perDiem != null)
            {
                return DefaultMapper.Mapper.MapToExpensePerDiemModel(perDiem);
            }
            return null;
        }

        /// <summary>
        /// Counts every expense row under the same header as the given row, the given row included.
        /// A header with two steps of two expenses each gives 4; an unknown id gives 0.
        /// </summary>
        public int CountExpenses(int expensePerDiemExpenseID)
        {
            var db = dbProvider.Get();
            return db.ExecuteScalar<int>(@"
select count(*)
from ExpensePerDiemExpenses e
inner join ExpensePerDiemSteps st on st.id = e.ExpensePerDiemStepID
where  exists (select *
			   from ExpensePerDiemSteps st2
			   inner join ExpensePerDiemExpenses e2 on e2.ExpensePerDiemStepID = st2.ID
			   where st2.ExpensePerDiemID = st.ExpensePerDiemID
			   and e2.ID = ?)", expensePerDiemExpenseID);

        }

        /// <summary>
        /// Moves every expense of the header to the given report, giving each one a new reference,
        /// and returns the moved Expense IDs.
        /// </summary>
        public List<long> ChangeExpenseReport(int expensePerDiemID, int reportID)
        {
            var db = dbProvider.Get();

            var expenseIds = new List<long>();
            var expensePerDiemExpenses = db.Query<ExpensePerDiemExpense>($@"select e.* from {db.Table<ExpensePerDiem>().Table.TableName} p inner join " +
                $@"{db.Table<ExpensePerDiemStep>().Table.TableName} s on p.ID=s.ExpensePerDiemID inner join " +
                $@"{db.Table<ExpensePerDiemExpense>().Table.TableName} e on s.ID=e.ExpensePerDiemStepID " +
                $@"where p.ID = ?", expensePerDiemID);
            foreach (var expensePerDiemExpense in expensePerDiemExpenses)
            {
                // Expects each row's ExpenseID to point to an existing Expense, since the result
                // of Find is used directly.
                var expense = db.Find<Expense>(expensePerDiemExpense.ExpenseID);
                expense.ExpenseReportID = reportID;
                // The report manager is resolved and asked for a reference once per expense,
                // before that expense is saved.
                expense.Reference = ZendaNo.Resolve<IReportManager>().GetNextReference(reportID);
                expenseIds.Add(expense.ID);
                db.Update(expense);
            }

            return expenseIds;
        }

        /// <summary>
        /// Loads the header with its steps in StepOrder. All of its expense rows are fetched in one
        /// query and then split by step in memory. Returns null when no header has this id.
        /// </summary>
        public ExpensePerDiemModel GetExpensePerDiem(int expensePerDiemID)
        {
            var db = dbProvider.Get();

            var expensePerDiem = db.Query<ExpensePerDiem>("select * from " + db.Table<ExpensePerDiem>().Table.TableName + " where ID = ?", expensePerDiemID).FirstOrDefault();

            if (expensePerDiem != null)
            {
                var modelExpensePerDiem = DefaultMapper.Mapper.MapToExpensePerDiemModel(expensePerDiem);
                var steps = db.Query<ExpensePerDiemStep>("select * from " + db.Table<ExpensePerDiemStep>().Table.TableName + " where ExpensePerDiemID = ? order by StepOrder", expensePerDiemID);
                //Récupérer les perdiemStepExpenses
                var expenses = db.Query<ExpensePerDiemExpense>($@"select * from {db.Table<ExpensePerDiemExpense>().Table.TableName} where EXISTS " +
                    $@"(select * from {db.Table<ExpensePerDiem>().Table.TableName} p inner join " +
                    $@"{db.Table<ExpensePerDiemStep>().Table.TableName} s on p.ID=s.ExpensePerDiemID where p.ID = ? and s.ID={db.Table<ExpensePerDiemExpense>().Table.TableName}.ExpensePerDiemStepID)", expensePerDiemID);

                modelExpensePerDiem.ExpensePerDiemSteps = DefaultMapper.Mapper.MapToExpensePerDiemStepModel(steps).ToList();
                foreach (var expensePerDiemStepModel in modelExpensePerDiem.ExpensePerDiemSteps)
                {
                    expensePerDiemStepModel.ExpensePerDiemExpenses = DefaultMapper.Mapper.MapToExpensePerDiemExpenseModel(expenses.Where(e => e.ExpensePerDiemStepID == expensePerDiemStepModel.ID).ToList()).ToList();
                }


                return modelExpensePerDiem;
            }
            return null;

        }

        /// <summary>
        /// Returns the step that owns the given expense row, or null when the row is not found.
        /// </summary>
        public ExpensePerDiemStepModel GetExpensePerDiemStepByExpenseID(int expensePerDiemExpenseID)
        {
            var db = dbProvider.Get();

            var expensePerDiemStep = db.Query<ExpensePerDiemStep>($@"select s.* from {db.Table<ExpensePerDiemExpense>().Table.TableName} e inner join " +
                $@"{db.Table<ExpensePerDiemStep>().Table.TableName} s on s.ID=e.ExpensePerDiemStepID" +
                $@" where e.ID = ? order by StepOrder", expensePerDiemExpenseID).FirstOrDefault();

            if (expensePerDiemStep == null)
            {
                return null;
            }
            return DefaultMapper.Mapper.MapToExpensePerDiemStepModel(expensePerDiemStep);
        }

        public List<PerDiemModel> GetList()
        {
            throw new NotImplementedException();
        }

        public void Save(PerDiemModel perDiemModel)
        {
            throw new NotImplementedException();
        }


        public PerDiemModel Clone(int id, DateTime appliesDate, int accountID, int? companyID = default)
        {
            throw new NotImplementedException();
        }

        public List<PerDiemModel> GetTemplateList()
        {
            throw new NotImplementedException();
        }

        public void AddCompany(int perDiemID, int companyID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same join and filters as the base query of GetActiveUserPerDiems, without a type filter;
        /// true as soon as one row matches.
        /// </summary>
        public bool HasPerDiemActive(int accountID, int companyID)
        {
            var db = dbProvider.Get();

           var res= db.Query<PerDiem>($@"select * from {db.Table<PerDiem>().Table.TableName} p inner join " +
                           $@"{db.Table<PerDiemCompanyAffected>().Table.TableName} c on p.ID=c.PerDiemID" +
                           $@" where c.CompanyID = ? and p.AccountID = ? and p.Deleted is null", companyID, accountID);

            return res.Any();
        }
        public PerDiemModel Clone(int id, DateTime appliesDate, string updateCode, int accountID, int? companyID = null)
        {
            throw new NotImplementedException();
        }

        public PerDiemModel GetTemplateByUpdateCode(string updateCode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Counts distinct report IDs over all expenses of the same header. Values {5, 5, 7} give 2
        /// and return false; only a count of exactly 1 returns true. COUNT(DISTINCT) ignores NULLs,
        /// so expenses without a report are not counted.
        /// </summary>
        public bool AllExpensesAreInTheSameReport(int expensePerDiemExpenseID)
        {
            var db = dbProvider.Get();
            var reportIds = db.ExecuteScalar<int>(@"
select count(distinct e3.ExpenseReportID)
from ExpensePerDiemExpenses e
inner join Expenses e3 on e.ExpenseID = e3.ID
inner join ExpensePerDiemSteps st on st.id = e.ExpensePerDiemStepID
where  exists (select *
			   from ExpensePerDiemSteps st2
			   inner join ExpensePerDiemExpenses e2 on e2.ExpensePerDiemStepID = st2.ID
			   where st2.ExpensePerDiemID = st.ExpensePerDiemID
			   and e2.ID = ?)", expensePerDiemExpenseID);

            return reportIds == 1;
        }







        public List<PerDiemVariableModel> GetVariables(int perdiemId, int placeId, string type)
        {
            throw new NotImplementedException();
        }

        public List<PerDiemPlaceModel> GetPlacesForEpxenseStep(int expenseStepId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null only when no id is given; otherwise the stored column value is read as an
        /// int scalar.
        /// </summary>
        public int? GetHostPlaceID(int? perDiemID)
        {
            if (!perDiemID.HasValue)
            {
                return null;
            }
            var db = dbProvider.Get();
            return db.ExecuteScalar<int>("select HostPlaceID from PerDiems where ID = ?", perDiemID.Value);
        }

        public void LoadExpensePerDiemVariables(ExpensePerDiemExpenseModel ex, string perDiemType, bool loadPerDiemVariables, ExpensePerDiemModel expensePerDiem = null)
        {
            throw new NotImplementedException();
        }

        public void UnlockVariable(int perDiemVariabelID)
        {
            throw new NotImplementedException();
        }

        public CloneTemplateResultModel CloneFromTemplate(int perDiemID, int perDiemTemplateID, DateTime appliesDate, int accountID)
        {
            throw new NotImplementedException();
        }

        public bool SaveVariableName(int perdiemVariableID, List<TraductionModel> translations)
        {
            throw new NotImplementedException();
        }

        public List<ExpenseModel> GetAllPerdiemExpenses(ExpenseModel expense)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
