/*
 * Prepares expense data for report screens and PDF export, and applies bulk state changes to
 * single expenses. GetReportDetails loads a report's expenses with their axis values and sets each
 * value's display text from the axis provider and the translation service. GetPDFReports takes the
 * report models built by the expense provider and, for each expense, parses hotel tax and tip
 * strings, derives tax, pre-tax and currency-converted amounts, prices rebillable mileage for "Km"
 * expenses, and composes two display lines. The fields are per-instance caches and a lock object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using obsario.Model;
using obsario.Provider;
using obsario.common;
using ZendaNoFramework.Base;
using obsario.Manager.DTO;
using Newtonsoft.Json;

namespace obsario.Manager
{
    public partial class ExpenseManager: BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// Each field is initialised per manager instance, so whatever is stored in them lasts as
        /// long as that instance.
        /// </summary>
        private List<ExpenseCategoryModel> categs = new List<ExpenseCategoryModel>();
        private Dictionary<int, ExpenseReportModel> reports = new Dictionary<int, ExpenseReportModel>();
        private Dictionary<string, string> tradCache = new Dictionary<string, string>();
        private Dictionary<int, PaymentMethodModel> pmCache = new Dictionary<int, PaymentMethodModel>();
        private Dictionary<int, ExpensePerDiemModel> epdCache = new Dictionary<int, ExpensePerDiemModel>();
        private Dictionary<int, int> companyPaymentAxeID = new Dictionary<int, int>();
        private Dictionary<int, CompanyModel> companies = new Dictionary<int, CompanyModel>();
        private Dictionary<int, bool> vehiculesIsPro = new Dictionary<int, bool>();
        private object locker = new object();


        /// <inheritdoc/>
        public List<ExpenseModel> GetReportDetails(int reportId)
        {
            // Axis values must be requested here; the loop below only fills display text on values
            // the provider has already loaded.
            System.Collections.Generic.List<ExpenseModel> expenses = this.expenseProvider.GetExpenses(new ExpenseQueryOptions()
            {
                ReportID = new int?(reportId),
                Details = new bool?(true),
                LoadAxeValues = new bool?(true),
                LoadValidationMessage = new bool?(true)
            });
            foreach (ExpenseModel expenseModel in expenses)
            {
                foreach (ExpensesAxesValeurModel axesValeurModel in expenseModel.ExpensesAxesValeurs)
                {
                    ExpensesAxesValeurModel av = axesValeurModel;
                    // Null entries and entries without an AxeValeurID keep whatever Value they
                    // already have.
                    if ((av != null) && av.AxeValeurID.HasValue)
                    {
                        // One provider lookup is made per axis value, so a report of 20 expenses
                        // with 3 axes each makes 60 calls.
                        AxeValeurModel axeValeur = this.axeProvider.GetAxeValeur<AxeValeurModel>(av.AxeValeurID.Value);
                        // A value with code "A12" and a label that translates to "Marketing" is
                        // shown as "A12 - Marketing".
                        av.Value = axeValeur.Code + " - " + this.appManager.Translate(axeValeur.TradCode);
                    }
                }
            }
            return expenses;
        }

        /// <inheritdoc/>
        public List<ReportPDFModel> GetPDFReports(List<int> reportIDs, bool isRebillableExport)
        {
            List<ReportPDFModel> pdfReports = this.expenseProvider.GetPDFReports(reportIDs, isRebillableExport);
            bool generateLine = true;

            foreach (ReportPDFModel pdfReport in pdfReports)
            {
                // Mission-order reports take their element name from the connected user's trad
                // code; every other master type gets the fixed "EXPENSE_REPORT" code.
                if (pdfReport.MasterType == "MissionOrders")
                {
                    pdfReport.ElementName = this.connectedUser.MissionOrderSingularNameTradCode;
                }
                else
                {
                    pdfReport.ElementName = "EXPENSE_REPORT";
                }

                foreach (ExpensePDFModel pdfExpense in pdfReport.Expenses)
                {
                    ExpenseModel expense = pdfExpense.Expense;

                    decimal value;
                    if (!string.IsNullOrEmpty(expense.HotelTaxAmount))
                    {
                        try
                        {
                            // Both '.' and ',' become the current culture's decimal separator, so
                            // either form parses. Under a culture that uses ',', "12.50" becomes
                            // "12,50" and parses to 12.50. If parsing fails, HotelTaxAmount keeps
                            // its previous value.
                            var v = expense.HotelTaxAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            if (decimal.TryParse(v, out value))
                            {
                                pdfExpense.HotelTaxAmount = value;
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    if (!string.IsNullOrEmpty(expense.TipAmount))
                    {
                        try
                        {
                            // Tips are parsed the same way as the hotel tax above.
                            var v = expense.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            if (decimal.TryParse(v, out value))
                            {
                                pdfExpense.TipAmount = value;
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }

                    #region Taxes

                    pdfExpense.Taxes = new List<ExpenseTaxeModel>();
                    // Only the first tax for each rate is kept. Other taxes at the same rate are
                    // dropped, so their amounts are not included in the sum below.
                    pdfExpense.Taxes.AddRange(expense.ExpenseTaxes.Distinct(new GenericCompare<ExpenseTaxeModel>(a => a.Rate)));

                    #endregion

                    if (pdfExpense.Taxes != null && pdfExpense.Taxes.Count == 1)
                    {
                        // With a single rate, that tax's TTC becomes the expense total minus hotel
                        // tax and tip. For example, 120 − 10 − 5 gives 105. If AmountTTC is null,
                        // the result is null.
                        pdfExpense.Taxes[0].AmountTTC = expense.AmountTTC - pdfExpense.HotelTaxAmount.GetValueOrDefault() - pdfExpense.TipAmount.GetValueOrDefault();
                    }

                    pdfExpense.AmountTaxe = pdfExpense.Taxes.Sum(t => t.Amount);
                    // For example, 120 − 10 hotel tax − 5 tip − 17.50 tax gives 87.50. A null
                    // AmountTTC makes AmountHT null, which the conversions below then treat as 0.
                    pdfExpense.AmountHT = expense.AmountTTC - pdfExpense.HotelTaxAmount.GetValueOrDefault() - pdfExpense.TipAmount.GetValueOrDefault() - pdfExpense.AmountTaxe;

                    pdfExpense.AmountReimbursed = expense.AmountReimbursableEffective;
                    pdfExpense.AmountReimbursedCalculated = expense.AmountReimbursableCalculated;

                    // Each converted figure is the source amount times the rate, rounded to 2
                    // decimals away from zero. For example, 100 × 1.08345 = 108.345 becomes
                    // 108.35. A missing rate yields 0. Because each part is rounded separately,
                    // the converted parts may not add up exactly to UserAmount.
                    pdfExpense.UserAmount = Math.Round(expense.AmountTTC.GetValueOrDefault() * expense.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
                    pdfExpense.UserAmountHT = Math.Round(pdfExpense.AmountHT.GetValueOrDefault() * expense.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
                    pdfExpense.UserAmountTaxe = Math.Round(pdfExpense.AmountTaxe.GetValueOrDefault() * expense.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
                    pdfExpense.UserHotelTaxAmount = Math.Round(pdfExpense.HotelTaxAmount.GetValueOrDefault() * expense.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
                    pdfExpense.UserTipAmount = Math.Round(pdfExpense.TipAmount.GetValueOrDefault() * expense.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
                    // Company figures use the imputation company's rate. No company-currency hotel
                    // tax or tip amounts are produced.
                    pdfExpense.CompanyAmount = Math.Round(expense.AmountTTC.GetValueOrDefault() * expense.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
                    pdfExpense.CompanyAmountHT = Math.Round(pdfExpense.AmountHT.GetValueOrDefault() * expense.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
                    pdfExpense.CompanyAmountTaxe = Math.Round(pdfExpense.AmountTaxe.GetValueOrDefault() * expense.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
                    pdfExpense.UserConvertionRate = expense.UserDeviseConvRate.GetValueOrDefault();
                    pdfExpense.CompanyConvertionRate = expense.ImputCompanyDeviseConvRate.GetValueOrDefault();

                    #region Kilometres

                    if (pdfExpense.CategoryType == "Km")
                    {
                        // A report without a CompanyID looks up company 0.
                        CompanyModel comp = this.getCompany(pdfReport.CompanyID.GetValueOrDefault());

                        // When there is no company or no configured method, pricing falls back to
                        // "SameThanEmployeeReimbursedRate".
                        pdfExpense.CompanyMileageRebillablePriceMethod = comp?.MileageRebillablePriceMethod ?? "SameThanEmployeeReimbursedRate";
                        pdfExpense.CompanyMileageRebillableDefaultPrice = comp?.MileageRebillableDefaultPrice;


                        // Under this method a price is set here only for a professional vehicle
                        // whose expense amount is 0. For example, a default price of 0.30 over 150
                        // km gives 45. In every other case MileageRebillablePrice is left as it
                        // was.
                        if(pdfExpense.CompanyMileageRebillablePriceMethod == "SameThanEmployeeReimbursedRate")
                        {
                            if (expense.MileageVehiculeID.HasValue)
                            {
                                pdfExpense.MileageIsVehiculePro = this.isVehiclePro(expense.MileageVehiculeID.GetValueOrDefault());
                                if (pdfExpense.MileageIsVehiculePro && expense.AmountTTC.GetValueOrDefault() == 0)
                                {
                                    pdfExpense.MileageRebillablePrice = pdfExpense.CompanyMileageRebillableDefaultPrice.GetValueOrDefault() * expense.MileageDistance;
                                }
                            }
                        }

                        if (pdfExpense.CompanyMileageRebillablePriceMethod == "FixedRatePerCompany")
                        {
                            // With a fixed company rate, price = company default price × distance,
                            // whatever vehicle was used.
                            pdfExpense.MileageRebillablePrice = pdfExpense.CompanyMileageRebillableDefaultPrice.GetValueOrDefault() * expense.MileageDistance;
                        }
                        else if (pdfExpense.CompanyMileageRebillablePriceMethod == "RatePerClient")
                        {
                            // The client is resolved from the expense. The company default price
                            // is used when there is no client or the client has no mileage price.
                            ClientModel vClient = this.axeProvider.GetClientByExpense(expense.ID);

                            pdfExpense.MileageRebillablePrice = (vClient?.MileageRebillablePrice ?? pdfExpense.CompanyMileageRebillableDefaultPrice.GetValueOrDefault()) * expense.MileageDistance;
                        }

                    }
                   
                    #endregion

                    // Line1 is built as reference, then translated category, then description,
                    // joined by " - ". The category is translated in the affected user's culture
                    // for the report's account.
                    pdfExpense.Line1 = generateLine ? expense.Reference : "→ ";

                    if (pdfExpense.CategoryTradCode != null)
                    {
                        // The " - " separator is added only after a reference. After the "→ "
                        // prefix, the category follows directly.
                        pdfExpense.Line1 += (generateLine ? " - " : string.Empty) + translationProvider.GetUserTranslation(pdfExpense.CategoryTradCode, pdfReport.AffectedUser.Culture, pdfReport.AccountID);
                    }
                    if (!string.IsNullOrEmpty(expense.Description) & generateLine)
                    {
                        pdfExpense.Line1 += " - " + expense.Description.ToString();
                    }
                    // "Detail" expenses discard the reference and category and show only the
                    // description, which may be null.
                    if (pdfExpense.CategoryType == "Detail")
                    {
                        pdfExpense.Line1 = expense.Description;
                    }

                    // Line2 is given the computed rebillable mileage price and the export flag, so
                    // it must be built after the Km pricing above.
                    pdfExpense.Line2 = getLine2(expense, pdfExpense.CategoryType, pdfReport.AffectedUser.Culture, pdfExpense.MileageRebillablePrice, isRebillableExport);

                   
                    // When lines are not generated, any Line2 text is appended to Line1 and Line2
                    // is cleared.
                    if (!generateLine && !string.IsNullOrEmpty(pdfExpense.Line2))
                    {
                        pdfExpense.Line1 += " - " + pdfExpense.Line2;
                        pdfExpense.Line2 = string.Empty;
                    }

                }
            }
            return pdfReports;
        }

        /// <inheritdoc/>
        public void SetCheckedState(int expenseId, Boolean? state)
        {
            // The nullable state goes to the provider unchanged, so null is forwarded as-is.
            this.expenseProvider.SetCheckedState(expenseId, state);
        }

        /// <inheritdoc/>
        public void SetNonReimbursable(List<int> ids)
        {
            // Each id is loaded, changed and saved on its own, one Save per id. Nothing is rolled
            // back if a later id fails.
            foreach(int id in ids)
            {
                ExpenseModel e = this.GetExpense(id);
                e.IsReimbursable = false;
                // Both the calculated and the effective reimbursable amounts are zeroed along with
                // the flag, so no amount stays owed on the expense.
                e.AmountReimbursableCalculated = 0M;
                e.AmountReimbursableEffective = 0M;
                this.Save(e);
            }
        }

        /// <summary>
        /// Holds the settings of a spending limit: an optional date window, category, optional axis
        /// value, maximum amount and count, a blocking flag, and a message trad code.
        /// </summary>
        private sealed class Rule
        {
            public string UniqueID { get; set; }
            public DateTime? DateMin { get; set; }
            public DateTime? DateMax { get; set; }
            public long ExpenseID { get; set; }
            public int ExpenseCount { get; set; }
            public decimal AmountMax { get; set; }
            public bool Blocking { get; set; }
            public string TradCode { get; set; }
            public string Period { get; set; }
            public int CategoryID { get; set; }
            public int? AxeValeurID { get; set; }
            public bool DoNotGenerateMessage { get; set; }
            /// <summary>
            /// Defaults to 1 when not set.
            /// </summary>
            public decimal AmountPercent { get; set; } = 1M;
        }

        /// <summary>
        /// Pairs an amount with an optional axis value.
        /// </summary>
        private sealed class ExpenseForfeit
        {
            public decimal Amount { get; set; }
            public int? AxeValeurID { get; set; }
        }
    }

}
