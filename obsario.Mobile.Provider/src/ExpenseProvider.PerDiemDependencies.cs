/*
 * Loads the per-diem details of one expense from the local SQLite database into its ExpenseModel.
 * loadExpensePerDiemDependancies first finds the expense's per-diem row. It reads the per-diem
 * type and step count through joins, then maps the stored variable amounts and sorts them into
 * rates, deductions and overnights. After that it asks the daily allowance provider for each
 * rate's per diem and adds the overnights and deductions the expense lacks.
 * _GetBestPerDiemAmountMatch picks each added amount by place and the expense's creation date.
 */
using obsario.Model;
using SQLite;
using System.Linq;
using obsario.Mobile.Provider.DbEntities;
using System;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Logging;
using System.Collections.Generic;
using obsario.Provider;

namespace obsario.Mobile.Provider
{
    public partial class ExpenseProvider : SqlBaseProvider, IExpenseProvider
    {
        /// <summary>
        /// Fills the per-diem fields of expense in place on the open connection; an expense with no
        /// per-diem row ends with a null ExpensePerDiemExpenseID and no other per-diem field set
        /// here.
        /// </summary>
        private void loadExpensePerDiemDependancies(SQLiteConnection db, ExpenseModel expense)
        {
            DbEntities.ExpensePerDiemExpense ppdExpense = db.Table<DbEntities.ExpensePerDiemExpense>()
                    .FirstOrDefault(e => e.ExpenseID == expense.ID);
            // Set before the null check, so the second block below, which tests
            // ExpensePerDiemExpenseID, runs only when a row was found.
            expense.ExpensePerDiemExpenseID = ppdExpense?.ID;
            if (ppdExpense != null)
            {
                // Goes from the per-diem expense to its step and from the step to its per diem,
                // since the expense row holds only the step ID.
                var per = db.Query<DbEntities.ExpensePerDiem>($"select p.* from {db.Table<DbEntities.ExpensePerDiemExpense>().Table.TableName} e inner join {db.Table<DbEntities.ExpensePerDiemStep>().Table.TableName} s on s.ID=e.ExpensePerDiemStepID inner join {db.Table<DbEntities.ExpensePerDiem>().Table.TableName} p on p.ID=s.ExpensePerDiemID where e.ID = ?", expense.ExpensePerDiemExpenseID).FirstOrDefault();
                // A per diem with no stored type is treated as ClassicRule.
                expense.ExpensePerDiemType = per.PerDiemType ?? "ClassicRule";
                // Counts every step of the per diem that owns this expense's step.
                int stepCounts = db.ExecuteScalar<int>("select count(*) from ExpensePerDiemSteps where ExpensePerDiemSteps.ExpensePerDiemID = (select ExpensePerDiemSteps.ExpensePerDiemID from ExpensePerDiemSteps where ExpensePerDiemSteps.ID = ?)", ppdExpense.ExpensePerDiemStepID);
                // For example, three steps give true and two give false.
                expense.IsExpensePerDiemManyDays = stepCounts > 2;
                expense.ExpensePerDiemExpense = DefaultMapper.Mapper.MapToExpensePerDiemExpenseModel(ppdExpense);
                int? reImbVriableID = ppdExpense.AdditionalReimbursmentVariableID;
                if (reImbVriableID.HasValue)
                {
                    PerDiemVariableModel addReimbursmentVariable = DefaultMapper.Mapper.MapToPerDiemVariableModel(db.Find<DbEntities.PerDiemVariable>(ppdExpense.AdditionalReimbursmentVariableID));
                    expense.ExpensePerDiemExpense.AdditionalReimbursmentVariable = addReimbursmentVariable;
                }
            }
            if (expense.ExpensePerDiemExpenseID.HasValue)
            {
                // Fresh lists, so the loop and the completion pass below fill them from empty on
                // every load.
                expense.ExpensePerDiemExpense.Rates = new List<ExpensePerDiemVariableAmountModel>();
                expense.ExpensePerDiemExpense.Deductions = new List<ExpensePerDiemVariableAmountModel>();
                expense.ExpensePerDiemExpense.Overnights = new List<ExpensePerDiemVariableAmountModel>();
                var variablesAmnts = DefaultMapper.Mapper
                     .MapToExpensePerDiemVariableAmountModel(db.Table<DbEntities.ExpensePerDiemVariableAmount>()
                                             .Where(e => e.ExpensePerDiemExpenseID == expense.ExpensePerDiemExpenseID)).ToList();
                // This query and the next fetch, one query each, the amounts and variables
                // referenced by this expense's variable amounts, so the loop can link them by ID
                // in memory.
                var perDiemAmounts = DefaultMapper.Mapper.MapToPerDiemAmountModel(db.Query<DbEntities.PerDiemAmount>(@"select a.* from ExpensePerDiemExpenses e
                                                                                      inner join ExpensePerDiemVariableAmounts va on e.ID = va.ExpensePerDiemExpenseID
                                                                                      inner join PerDiemAmounts a on va.PerDiemAmountID = a.ID
                                                                                      where e.ID = ?", expense.ExpensePerDiemExpenseID)).ToList();
                var perDiemVariables = DefaultMapper.Mapper.MapToPerDiemVariableModel(db.Query<DbEntities.PerDiemVariable>(@"select v.* from ExpensePerDiemExpenses e
                                                                                      inner join ExpensePerDiemVariableAmounts va on e.ID = va.ExpensePerDiemExpenseID
                                                                                      inner join PerDiemAmounts a on va.PerDiemAmountID = a.ID
                                                                                      inner join PerDiemVariables v on a.PerDiemVariableID = v.ID
                                                                                      where e.ID = ?", expense.ExpensePerDiemExpenseID)).ToList();
                foreach (var variableAmount in variablesAmnts)
                {
                    var perDiemAmnt = perDiemAmounts.FirstOrDefault(v => v.ID == variableAmount.PerDiemAmountID);
                    if (perDiemAmnt != null)
                    {
                        variableAmount.PerDiemAmount = perDiemAmnt;
                    }
                    var perDiemVar = perDiemVariables.FirstOrDefault(v => v.ID == variableAmount.PerDiemVariableID);
                    if (perDiemVar != null)
                    {
                        variableAmount.PerDiemVariable = perDiemVar;
                    }
                    // Every stored amount counts as activated; the Type string picks its list, and
                    // an amount whose variable is missing or of another type goes into none.
                    variableAmount.Activated = true;
                    if (variableAmount.PerDiemVariable?.Type == "Rate")
                        expense.ExpensePerDiemExpense.Rates.Add(variableAmount);
                    else if (variableAmount.PerDiemVariable?.Type == "Deduction")
                        expense.ExpensePerDiemExpense.Deductions.Add(variableAmount);
                    else if (variableAmount.PerDiemVariable?.Type == "Overnight")
                        expense.ExpensePerDiemExpense.Overnights.Add(variableAmount);
                }
                // Under these two per-diem types the added entries get their full amount as
                // AmountCalculated; other types do not set it here.
                var totalPerDiemAmountModes = new List<string> { "CalendarDayRule", "TwentyFourHoursRule" };
                //check if all overnights and deciduction lists are contains perdiem amount and perdiem variable
                foreach (var rate in expense.ExpensePerDiemExpense.Rates)
                {
                    // The per diem behind each rate supplies the full set of overnights and
                    // deductions that the expense may lack.
                    var perDiem = DC.Resolve<IDailyAllowanceProvider>().Get(rate.PerDiemVariable.PerDiemID, true);
                    // Only overnights with a positive MinDays are candidates.
                    foreach (var overnight in perDiem.Overnights.Where(v => v.MinDays > 0))
                    {
                        // Variables the expense already holds are skipped, so stored amounts are
                        // not added twice.
                        if (!expense.ExpensePerDiemExpense.Overnights.Any(v => v.PerDiemVariableID == overnight.ID))
                        {
                            // Only variables with at least one amount for the rate's place are
                            // added here.
                            if (overnight.PerDiemAmounts.Any(v => v.PerDiemPlaceID == rate.PerDiemAmount.PerDiemPlaceID))
                            {
                                // New entry for a missing overnight, linked to this per-diem
                                // expense and given a fresh UniqueID.
                                var overnightAmount = new ExpensePerDiemVariableAmountModel
                                {
                                    PerDiemVariable = overnight,
                                    ExpensePerDiemExpenseID = expense.ExpensePerDiemExpense.ID,
                                    UniqueID = context.NewGuid()
                                };
                                // Drops the variable's amounts for other places, leaving only
                                // those for the rate's place.
                                overnightAmount.PerDiemVariable.PerDiemAmounts.RemoveAll(v => v.PerDiemPlaceID != rate.PerDiemAmount.PerDiemPlaceID);
                                // Picks the amount in force when the expense was created; with no
                                // creation date only undeleted amounts qualify.
                                var perDiemAmount = _GetBestPerDiemAmountMatch(overnight.PerDiemAmounts, rate.PerDiemAmount.PerDiemPlaceID, expense.ExpensePerDiemExpense.Expense?.CreationDate);
                                overnightAmount.PerDiemAmount = perDiemAmount;
                                if (totalPerDiemAmountModes.Contains(perDiem.Type))
                                {
                                    overnightAmount.AmountCalculated = overnightAmount.PerDiemAmount.Amount;
                                }
                                expense.ExpensePerDiemExpense.Overnights.Add(overnightAmount);
                            }
                        }
                    }
                    // Deductions follow the same steps as overnights, but without the MinDays
                    // filter.
                    foreach (var deduction in perDiem.Deductions)
                    {
                        if (!expense.ExpensePerDiemExpense.Deductions.Any(v => v.PerDiemVariableID == deduction.ID))
                        {
                            if (deduction.PerDiemAmounts.Any(v => v.PerDiemPlaceID == rate.PerDiemAmount.PerDiemPlaceID))
                            {
                                var dedcutionAmount = new ExpensePerDiemVariableAmountModel
                                {
                                    PerDiemVariable = deduction,
                                    ExpensePerDiemExpenseID = expense.ExpensePerDiemExpense.ID,
                                    UniqueID = context.NewGuid()
                                };
                                dedcutionAmount.PerDiemVariable.PerDiemAmounts.RemoveAll(v => v.PerDiemPlaceID != rate.PerDiemAmount.PerDiemPlaceID);
                                var perDiemAmount = _GetBestPerDiemAmountMatch(deduction.PerDiemAmounts, rate.PerDiemAmount.PerDiemPlaceID, expense.ExpensePerDiemExpense.Expense?.CreationDate);
                                dedcutionAmount.PerDiemAmount = perDiemAmount;
                                if (totalPerDiemAmountModes.Contains(perDiem.Type))
                                {
                                    dedcutionAmount.AmountCalculated = dedcutionAmount.PerDiemAmount.Amount;
                                }
                                expense.ExpensePerDiemExpense.Deductions.Add(dedcutionAmount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses, from the amounts of one place, the one in force at creationDate, or null when
        /// none qualifies.
        /// </summary>
        private static PerDiemAmountModel _GetBestPerDiemAmountMatch(List<PerDiemAmountModel> perdiemAmountsCollection, int perDiemPlaceId, DateTime? creationDate)
        {
            // Keeps amounts for the place that are undeleted or were deleted after creationDate; a
            // null creationDate makes the lifted comparison false, so then only undeleted ones
            // remain.
            var localAmounts = perdiemAmountsCollection
                                                .Where(o => o.PerDiemPlaceID == perDiemPlaceId && (o.Deleted == null ||
                                                                                    (o.Deleted != null &&
                                                                                    o.Deleted >
                                                                                    creationDate))).ToList();
            if (localAmounts.Count == 0)
            {
                return null;
            }
            // Expects at most one undeleted amount per place, as SingleOrDefault throws on more.
            var perDiemAmnt = localAmounts.SingleOrDefault(o => o.Deleted == null);
            // A lone undeleted amount is returned directly; a lone deleted one falls through to
            // the query below.
            if (localAmounts.Count == 1)
            {
                if (perDiemAmnt != null)
                {
                    return perDiemAmnt;
                }
            }
            //get perdiemAmounts which is not current and locally deleted
            var lastDeletedAmount = localAmounts
                .Where(s => s.Deleted != null).OrderBy(o => o.Deleted).FirstOrDefault();
            // Otherwise the deleted amount with the earliest Deleted date wins, even when an
            // undeleted one exists: with creation on day 10, A deleted on day 20, B on day 30 and
            // C undeleted, the result is A.
            return lastDeletedAmount;
        }
    }
}
