/*
 * Loads an expense's related rows from the local database into its model, lists a user's expenses
 * in one category over a day range in validation-status order, reads the fuel mileage of a
 * vehicle's latest earlier refill, and picks a fuel tax recovery rate. Each method opens its own
 * connection through dbProvider.Get(). loadExpenseDependancies changes the passed ExpenseModel in
 * place and hands the same connection to the per-diem and pre-approval loaders.
 */
using obsario.common.Strings;
using ZendaNoFramework.Core;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Linq;


namespace obsario.Mobile.Provider
{
    public partial class ExpenseProvider : SqlBaseProvider, IExpenseProvider
    {
        /// <summary>
        /// Replaces the expense's taxes, axis values, receipts and messages with the rows whose
        /// ExpenseID equals expense.ID. Pre-approval and metadata are loaded only when their option
        /// is true; a null option counts as false.
        /// </summary>
        private void loadExpenseDependancies(ExpenseModel expense, ExpenseQueryOptions options)
        {
            var db = dbProvider.Get();
            expense.ExpenseTaxes = DefaultMapper.Mapper.MapToExpenseTaxeModel(db.Table<ExpenseTaxe>().Where(e => e.ExpenseID == expense.ID)).ToList();
            expense.ExpensesAxesValeurs = DefaultMapper.Mapper.MapToExpensesAxesValeurModel(db.Table<ExpensesAxesValeur>().Where(e => e.ExpenseID == expense.ID)).ToList();
            expense.Receipts = DefaultMapper.Mapper.MapToReceiptModel(db.Table<Receipt>().Where(e => e.ExpenseID == expense.ID)).ToList();

            this.loadExpensePerDiemDependancies(db, expense);

            // The pre-approval is also skipped when the expense has no
            // ExpensePreApprovedByExpenseID, so the property keeps whatever value it had.
            if (options.IncludeExpensePreApprovedByExpense ?? false)
            {
                if (expense.ExpensePreApprovedByExpenseID != null)
                {
                    expense.ExpensePreApprovedByExpense = this.mapToExpenseMissionOder((db), (long)expense.ExpensePreApprovedByExpenseID, null, expense.ID);
                }
            }

            // Runs one query per receipt. A receipt with no matching Documents row keeps its
            // Document unset.
            foreach (ReceiptModel receipt in expense.Receipts)
            {
                // retrieve base document
                Document doc = db.FindWithQuery<Document>("select * from Documents where EXISTS (select * from Receipts where Receipts.Document_ID = Documents.ID and Receipts.ID = ?)", receipt.ID);
                if (doc != null)
                {
                    receipt.Document = DefaultMapper.Mapper.MapToDocumentModel(doc);
                }
            }

            // messages
            expense.Messages = DefaultMapper.Mapper.MapToExpenseValidationMessageModel(db.Table<ExpenseValidationMessage>().Where(e => e.ExpenseID == expense.ID)).ToList();
            // Runs one query per message to attach its values.
            foreach (var m in expense.Messages)
            {
                m.MessageValues = DefaultMapper.Mapper.MapToExpenseValidationMessageValueModel(db.Table<ExpenseValidationMessageValue>().Where(v => v.ExpenseValidationMessageID == m.ID)).ToList();
            }

            #region Metadatas
            if (options.IncludeMetadatas ?? false)
            {
                List<ExpenseMetadata> metadatas = db.Table<ExpenseMetadata>().Where(e => e.ExpenseID == expense.ID).ToList();
                expense.ExpenseMetadatas = DefaultMapper.Mapper.MapToExpenseMetadataModel(metadatas).ToList();
            }
            #endregion
        }


        /// <summary>
        /// Keeps non-deleted rows in the category for the affected user. The exclusion tests
        /// ParentExpenseID, not ID, and when no expense is given -1 is used, so only rows whose
        /// parent is -1 are dropped.
        /// </summary>
        public List<ExpenseProjection> GetPeriodExpenses(int categID, DateTime from, DateTime to, int userID, 
        ExpenseModel expenseToExclude = null)
        {
            var db = dbProvider.Get();
            var status = DC.Resolve<IApplicationProvider>().GetStatus();
            long expenseToExcludeID = expenseToExclude != null ? expenseToExclude.ID : -1;

            var sql = 
                $@"select * from Expenses 
                where (
                ExpenseCategoryID = ? and 
                Deleted is null and 
                (ParentExpenseID != ? or ParentExpenseID is null) and 
                AffectedUserID = ? and 
                date(datetime(ExpenseDate, 'localtime')) >= date(?) and 
                date(datetime(ExpenseDate, 'localtime')) <= date(?)
                )
                ";

            // Both bounds are formatted to midnight and compared through date(), and ExpenseDate
            // is first shifted to local time. So from 2024-03-01 and to 2024-03-31 keep every
            // local day from the 1st through the 31st, inclusive.
            var expenses = db.Query<Expense>(sql, categID, expenseToExcludeID, userID, from.ToString("yyyy-MM-dd 00:00:00"), to.ToString("yyyy-MM-dd 00:00:00"));          
            // getLastValidationStepForExpense runs lazily inside the sort, once per expense, on
            // the same connection.
            var projections = expenses.Select(e => new ExpenseCountProjection()
            {
                ActualValidationStep = this.getLastValidationStepForExpense(db, e),
                Expense = e,
            });

            // Sorts by the Code of the status matching the last step, in descending order.
            // Expenses with no step, or with no matching status, get a null key and sort after the
            // others. Ties are broken by expense date and then by step creation date.
            return projections
                .OrderByDescending(e => status.FirstOrDefault(s => s.ID == e.ActualValidationStep?.StatusID)?.Code)
                .ThenBy(e => e.Expense.ExpenseDate)
                .ThenBy(e => e.ActualValidationStep?.CreationDate)
                .Select(e => e.ToProjection(status))
                .ToList();
        }
        public int? GetKmDoneSinceLastRefill(long vehicleID, DateTime date, long skipExpenseID)
        {
            var db = dbProvider.Get();

            // get expences for specific vehicule
            var sql =
               @"select Expenses.*
							from Expenses
							inner join ExpenseReportTypes on Expenses.ExpenseReportTypeID = ExpenseReportTypes.ID
							where FuelVehiculeID = ? and date(datetime(ExpenseDate, 'localtime'))<=date(?) and Expenses.Deleted is null
							and ExpenseReportTypes.MasterType = 'Reports'
							and Expenses.ID != ?
							order by ExpenseDate DESC, FuelMileage DESC, ID DESC";
            // Takes the newest expense for this vehicle on or before the given day, from 'Reports'
            // report types and excluding skipExpenseID. Rows with the same date are ordered by the
            // FuelMileage text, descending, and then by ID. Only the date part of the argument is
            // compared.
            Expense lastFillExpense = db.FindWithQuery<Expense>(sql, vehicleID, date.ToString("yyyy-MM-dd hh:mm:ss"), skipExpenseID);

            if (string.IsNullOrEmpty(lastFillExpense?.FuelMileage?.Trim()))
                return null;

            // Both '.' and ',' become the culture's decimal separator. int.TryParse then accepts
            // only whole numbers: "12345" gives 12345, while "12345.6" fails and gives null.
            string km = lastFillExpense.FuelMileage.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                                                  .Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            if (string.IsNullOrEmpty(km?.Trim()))
                return null;
            int mileage;
            if (int.TryParse(km, out mileage))
                return mileage;
            return null;
        }

        public decimal GetTaxRecoverRate(int accountID, long vehiculeID, int companyCountryID)
        {
            var db = dbProvider.Get();

            // get vehicule classification and fuel
            VehiculeModel veh = DC.Resolve<IVehicleProvider>().GetVehicle((int)vehiculeID);

            int fuelID = veh.VehiculeFuelID;
            int classificationID = veh.VehiculeClassificationID;

            // In this branch the result is 1 only for a non-personal vehicle with classification
            // 2; every other case returns 0, and no rule table is read.
            if (accountID == -1 && companyCountryID == 8)
            {
                if ((!veh.IsVehiculePerso) && (veh.VehiculeClassificationID == 2))
                    return 1;
                else
                    return 0;
            }
            else
            {
                // Uses the first rule that matches account, fuel, classification and country. No
                // rule, or a rule with a null rate, yields 0.
                VatFuelSpecificRule r = db.Table<VatFuelSpecificRule>().Where(f => (f.AccountID == accountID && f.VehiculeFuelID == fuelID && f.VehiculeClassificationID == classificationID && f.CountryID == companyCountryID)).FirstOrDefault();
                if (r != null)
                {
                    if (r.TaxRecoverRate != null)
                    {
                        return (decimal)r.TaxRecoverRate;
                    }
                }
                return 0;
            }
        }
    }
}
