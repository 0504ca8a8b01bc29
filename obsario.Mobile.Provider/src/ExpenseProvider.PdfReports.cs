/*
 * Builds the data for expense-report PDFs from the local SQLite database. For each requested
 * report it loads the report, its affected user, the connected user's account, the user's company,
 * the report type, validation steps and user parameters into a ReportPdFModel. It then attaches
 * one ExpensePdfModel per printable expense, with its receipts, documents, taxes, category,
 * payment method and display currencies. The currency lookups rely on appManager.Devises, and each
 * expense model links back to its report model.
 */
using obsario.Mobile.Provider.AutoMapper;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

using obsario.Mobile.Provider.DbEntities;
using obsario.Model;
using obsario.common.Models;
using obsario.Mobile.Provider.Command;
using obsario.Provider;
using obsario.common.Helpers;

using ZendaNoFramework.Core;
using obsario.Model.Enum;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Provider d'optimisation sql pour l'obtention des dépenses mobiles
    /// </summary>
    public partial class ExpenseProvider : SqlBaseProvider, IExpenseProvider
    {

        public List<ReportPdFModel> GetPDFReports(ReportPdfQueryOptions query)
        {
            // A null Reports list yields null rather than an empty list, so callers must handle
            // both.
            if(query.Reports == null)
            {
                return null;
            }

            var db = dbProvider.Get();
            var reportIDs = query.Reports.Select(rp=>rp.ReportID).ToList();
            // IDs with no matching row are dropped silently, and the result follows the database
            // order rather than the order of query.Reports.
            var reports = db.Table<DbEntities.ExpenseReport>().Where(r => reportIDs.Contains(r.ID)).ToList();
            
            var result = new List<ReportPdFModel>();

            foreach(var report in reports)
            {
                User affectedUser = db.Table<DbEntities.User>().FirstOrDefault(u => u.ID == report.AffectedUserID);
                // The report model's AccountID is therefore always the connected user's account,
                // whatever the stored user row holds.
                affectedUser.AccountID = connectedUser.AccountID;

                // This lookup depends only on connectedUser, so every report in the loop gets the
                // same account.
                Account account = db.Table<DbEntities.Account>().FirstOrDefault(u => u.ID == connectedUser.AccountID);
                
                // The company subtype table is joined to Entities so that the shared entity
                // columns are filled along with the company-specific ones.
                Company company = db.FindWithQuery<DbEntities.Company>("select * from Entities_Company inner join Entities on Entities.ID = Entities_Company.ID where Entities_Company.ID = ?", affectedUser.CompanyID);

                var reportExpenseType = db.Table<DbEntities.ExpenseReportType>().FirstOrDefault(u => u.ID == report.ExpenseReportTypeID);
                var validations = db.Table<DbEntities.ExpenseReportValidationStep>().Where(u => u.ExpenseReportID == report.ID).ToList();
                var parameters = db.Table<DbEntities.UserParameter>().Where(u=>u.UserID == report.AffectedUserID).ToList();
                
                var reportModel = new ReportPdFModel()
                {
                    AffectedUser = AutoMapper.DefaultMapper.Mapper.MapToUserModel(affectedUser),
                    AccountID = affectedUser.AccountID,
                    CompanyID = affectedUser.CompanyID,
                    CompanyLogoID = company.LogoID,
                    CompanyName = company.Name,
                    MasterType = reportExpenseType.MasterType,
                    Name = report.Name,
                    Number = report.ReportNumber,
                    AccountType = account.Type,
                    AdvancePaymentMode = account.AdvancePaymentMode,
                    CompanyCountryID = company.CountryID,
                    ExpenseReportValidationSteps = AutoMapper.DefaultMapper.Mapper.MapToExpenseReportValidationStepModel(validations).ToList(),
                    ID = report.ID,
                    TaxActivated = reportExpenseType.TaxActivated,
                    TaxName = reportExpenseType.TaxName,
                    Expenses = new()
                };

                // User parameters are attached only when the user mapping produced a model.
                if(reportModel.AffectedUser != null)
                {
                    reportModel.AffectedUser.UserParameters = AutoMapper.DefaultMapper.Mapper.MapToUserParameterModel(parameters).ToList();
                }

                // Expenses with any Deleted value are left out of the PDF.
                var expenses = db.Table<DbEntities.Expense>().Where(u => u.ExpenseReportID == report.ID && u.Deleted == null).ToList();
                var selectedCategoriesToPrint = new List<ExpenseCategory>();

                //Filtre uniquement si des dépenses sont selectionnées
                bool expenseToPrintIsSelected = query.Reports.Any(r => r.ReportID == report.ID && r.ExpenseIDs != null && r.ExpenseIDs.Any());
                // This entry always exists, because the report was loaded from an ID taken from
                // query.Reports.
                var expensesIdToPrint = query.Reports.First(r => r.ReportID == report.ID).ExpenseIDs;//Des dépenses selectionnées

                // If the report's entry lists expense IDs, only those are printed; with a null or
                // empty list, every non-deleted expense is printed. Ties on ExpenseDate are broken
                // by the number after the first character of Reference, so "E2" sorts before
                // "E10", which a string sort would not do.
                foreach (var expense in expenses.Where(e=>(expenseToPrintIsSelected && (expensesIdToPrint != null && expensesIdToPrint.Contains(e.ID)) || !expenseToPrintIsSelected)).OrderBy(e => e.ExpenseDate).ThenBy(e => int.Parse(e.Reference.Substring(1))))
                {
                    // First throws if a currency has no entry in appManager.Devises.
                    DeviseModel userCurrency = appManager.Devises.First(d => d.ID == affectedUser.DeviseID);
                    string userCurrencyIsSpecificInFont = CommonHelper.IsSpecificCurrencySigleNotInFont(userCurrency);
                    DeviseModel companyCurrency = appManager.Devises.First(d => d.ID == company.DeviseID);
                    string companyCurrencyIsSpecificInFont = CommonHelper.IsSpecificCurrencySigleNotInFont(companyCurrency);
                    DeviseModel currencyExpense = appManager.Devises.First(d => d.ID == expense.DeviseID);
                    string expensecurrencyIsSpecificInFont = CommonHelper.IsSpecificCurrencySigleNotInFont(currencyExpense);

                    //Si les devises ne sont pas les mêmes et si deux devises utilisent le même sigle 
                    if (currencyExpense.Code != companyCurrency.Code && appManager.DeviseWithSameSigle.Any(d=> d.Sign == currencyExpense.Sign))
                    {
                        // When the expense currency differs from the company's and its sign is
                        // shared with another currency, the ISO code is shown instead, so that for
                        // example two dollar currencies can be told apart.
                        expensecurrencyIsSpecificInFont = currencyExpense.Code;
                    }

                   // Receipts link to documents through Document_ID, and the matching documents
                   // are fetched in one query per expense.
                   var receipts = db.Table<DbEntities.Receipt>().Where(c => c.ExpenseID == expense.ID).ToList();
                   var receiptDocumentIDs = receipts.Select(r => r.Document_ID).ToList();
                   var documents = db.Table<DbEntities.Document>().Where(c => receiptDocumentIDs.Contains(c.ID)).ToList();

                   var taxes = db.Table<DbEntities.ExpenseTaxe>().Where(c => c.ExpenseID == expense.ID).ToList();

                    DbEntities.ExpenseCategory selectedCategory;

                    // Categories are cached per report, because the list is recreated for each
                    // report. A category that is not found is not cached, so it is queried again
                    // for each expense that uses it.
                    if (selectedCategoriesToPrint.Any(c => c.ID == expense.ExpenseCategoryID))
                    {
                        selectedCategory = selectedCategoriesToPrint.FirstOrDefault(c => c.ID == expense.ExpenseCategoryID);   
                    }
                    else
                    {
                        selectedCategory = db.Table<ExpenseCategory>().FirstOrDefault(c => c.ID == expense.ExpenseCategoryID);

                        if (selectedCategory != null)
                            selectedCategoriesToPrint.Add(selectedCategory);

                    }
                                                          

                    // The mapped expense model is filled in place below, with taxes and per-diem
                    // data, before it is wrapped.
                    var expenseModel = AutoMapper.DefaultMapper.Mapper.MapToExpenseModel(expense);
                    
                    var receiptModels = AutoMapper.DefaultMapper.Mapper.MapToReceiptModel(receipts).ToList();
                    var documentModels = AutoMapper.DefaultMapper.Mapper.MapToDocumentModel(documents).ToList();

                    foreach (var receipt in receiptModels)
                    {

                        // A receipt whose document was not found keeps its Document unset.
                        var doc = documentModels.FirstOrDefault(d => d.ID == receipt.Document_ID);

                        if (doc != null)
                        {
                            receipt.Document = doc;
                        }


                    }

                    var expenseTaxeModels = AutoMapper.DefaultMapper.Mapper.MapToExpenseTaxeModel(taxes).ToList();
                    expenseModel.ExpenseTaxes = expenseTaxeModels;


                    // The payment method is stored as an analytic axis value: first the company's
                    // "Specific" axis with code "PaymentMethod", then this expense's value on that
                    // axis.
                    int? axeIDPm = db.Table<DbEntities.Axe>().Where(v => v.Type == "Specific" && v.SpecificCode == "PaymentMethod" && v.CompanyID == company.ID).Select(v => v.ID).FirstOrDefault();

                    int? paymentMethodAxeValeurID = db.Table<DbEntities.ExpensesAxesValeur>().Where(av => av.AxeID == axeIDPm && av.ExpenseID == expense.ID).Select(av => av.AxeValeurID).FirstOrDefault();

                    PaymentMethodModel paymentMethodValue = null;
                    if (paymentMethodAxeValeurID != null)
                    {

                        // The payment-method subtype table is joined to AxeValeurs to get the base
                        // axis-value columns.
                        var paymentMethod = db.FindWithQuery<DbEntities.PaymentMethod>("select * from AxeValeurs_PaymentMethod inner join AxeValeurs on AxeValeurs.ID = AxeValeurs_PaymentMethod.ID where AxeValeurs_PaymentMethod.ID = ?", paymentMethodAxeValeurID.Value);

                        if (paymentMethod != null)
                        {
                            paymentMethodValue = AutoMapper.DefaultMapper.Mapper.MapToPaymentMethodModel(paymentMethod);
                            // Name is overwritten with the translation code so the PDF layer can
                            // translate it.
                            paymentMethodValue.Name = paymentMethodValue.TradCode;
                        }                    
                    }

                    // This runs before the expense model is wrapped in pdfModel, so the expense
                    // model carries whatever it sets.
                    loadExpensePerDiemDependancies(db, expenseModel);

                    var pdfModel = new ExpensePdfModel()
                    {
                        Expense = expenseModel,
                        UserCurrency = userCurrencyIsSpecificInFont,
                        UserCurrencyCode = userCurrency.Code,
                        CompanyCurrency = companyCurrencyIsSpecificInFont,
                        CompanyCurrencyCode = companyCurrency.Code,
                        CategoryTradCode = selectedCategory?.TradCode ?? default,
                        CategoryAccountingAccount = selectedCategory?.AccountingAccount ?? default,
                        TaxRecoverRateIsSpecFuel = selectedCategory?.TaxRecoverRateIsSpecFuel ?? default,
                        TaxRecoverRate = selectedCategory?.TaxRecoverRate ?? default,
                        CategoryType = selectedCategory?.Type ?? default,
                        PaymentMethodValue = paymentMethodValue,
                        Receipts = receiptModels,
                        Currency = expensecurrencyIsSpecificInFont,
                        CurrencyCode = currencyExpense.Code
                    };

                    // The back-reference lets each expense entry reach report-level data such as
                    // tax settings and company while rendering.
                    pdfModel.Report = reportModel;
                    reportModel.Expenses.Add(pdfModel);
                }
                // A report is added even when no expense passes the filter, and it then has an
                // empty Expenses list.
                result.Add(reportModel);
            }

            return result;
        }
    }
}
