/*
 * Turns one stored expense into the flat model that expense lists show, as part of the partial
 * ExpenseManager class. Category, report and payment-method lookups go through the manager's
 * shared collections under locker, so repeated calls reuse earlier lookups, and per-diem records
 * are cached in epdCache. The method derives totals in the expense, user and company currencies,
 * checks that the declared taxes fit the total, and sets a rebillable mileage price for "Km"
 * categories. It then builds the two display lines and passes each attached message to
 * MessageBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;


using obsario.common;

using obsario.Provider;
using obsario.Model;
using obsario.Model.Enum;

using System.Net.Http;

using Mivoza.Pdf;

using telveTor.Pdf;
using telveTor.Pdf.Graphics;
using telveTor.Pdf.Util;


namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// primary marks a top-level line; false marks a child line, which gets an arrow prefix and
        /// a single merged text line. isRebillableExport is only passed on to getLine2. The
        /// expense's ExpenseReportID may be filled in as a side effect.
        /// </summary>
        private obsario.Model.ExpenseDisplayModel expenseToModel(ExpenseModel e, string culture, int accountID, bool primary, bool isRebillableExport)
        {
            // Category names come from the account's own dictionary when the app enables custom
            // dictionaries, and from the app dictionary otherwise.
            Func<string, string> getTrad = (tradCode) =>
            {
                if (appManager.UseCustomDictionary)
                {
                    return translationProvider.GetUserTranslation(tradCode, culture, accountID);
                }
                else
                {
                    return translationProvider.GetAppTranslation(tradCode, culture);
                }
            };

            ExpenseCategoryModel categ = null;
            // A missing category is fetched through cacheService and added to the shared categs
            // list, so later expenses with the same ID reuse it. This list is filled under the same
            // lock used for reports.
            if (e.ExpenseCategoryID != null && e.ExpenseCategoryID > 0)
            {
                lock (locker)
                {
                    if (categs.Any(c => c.ID == e.ExpenseCategoryID) == false)
                    {
                        categs.Add(cacheService.Get(e.ExpenseCategoryID.Value, () =>
                        {
                            return this.expenseProvider.GetCategory(e.ExpenseCategoryID.Value);
                        }));
                    }
                    categ = categs.First(c => c.ID == e.ExpenseCategoryID);
                }
            }

            // Either ExpenseReportID or DetailExpenseReportID must hold a value, because .Value is
            // read right after the fallback.
            ExpenseReportModel report;
            lock (locker)
            {
                if (e.ExpenseReportID == null)
                {
                    // Writes the fallback back into the expense, so the caller's object then
                    // carries the detail report ID as its report ID.
                    e.ExpenseReportID = e.DetailExpenseReportID;
                }
                if (reports.ContainsKey(e.ExpenseReportID.Value) == false)
                {
                    reports.Add(e.ExpenseReportID.Value, reportProvider.Get(e.ExpenseReportID.Value));
                }
                // The read happens inside the lock, after the entry is guaranteed to exist.
                report = reports[e.ExpenseReportID.Value];
            }

            ExpenseDisplayModel m = new ExpenseDisplayModel();
            m.ID = e.ID;
            m.UniqueID = e.UniqueID;
            m.Date = e.ExpenseDate;
            m.CreationDate = e.CreationDate;
            m.Type = e.ExpenseType;
            m.Reference = e.Reference;
            m.Description = e.Description;
            m.AffectedUserID = e.AffectedUserID;
            m.AutoCreated = e.AutoCreated;
            m.DeductionAmountApplied = e.DeductionAmountApplied;

            // The text fields below are parsed leniently; text that does not parse leaves the
            // display field at its default instead of failing the whole conversion.
            if (!string.IsNullOrEmpty(e.HotelNights))
            {
                try
                {
                    int hotelNights = 0;
                    if (int.TryParse(e.HotelNights, out hotelNights))
                    {
                        m.HotelNights = hotelNights;
                    }
                }
                catch (Exception) { }
            }
            if (!string.IsNullOrEmpty(e.HotelTaxAmount))
            {
                try
                {
                    decimal taxAmount = 0;
                    // Both '.' and ',' become the current culture's decimal separator before
                    // parsing, so "12.50" and "12,50" both read as 12.5. Text containing both
                    // characters ends up with two separators, fails TryParse, and leaves the field
                    // unset.
                    if (decimal.TryParse(e.HotelTaxAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out taxAmount))
                    {
                        m.HotelTaxAmount = taxAmount;
                    }
                }
                catch (Exception) { }
            }
            if (!string.IsNullOrEmpty(e.TipAmount))
            {
                try
                {
                    decimal tipAmount = 0;
                    // Same separator handling as the hotel tax: "3,20" and "3.20" both give 3.2
                    // under any current culture.
                    if (decimal.TryParse(e.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out tipAmount))
                    {
                        m.TipAmount = tipAmount;
                    }
                }
                catch (Exception) { }
            }

            // getDevise is called for each of the three currency IDs; only the expense currency's
            // model d is kept, because its VatDecimalRound is needed later in the tax check.
            DeviseModel d = getDevise(e.DeviseID);
            m.Currency = d.Sigle;
            m.UserCurrency = getDevise(e.UserDeviseID).Sigle;
            m.CompanyCurrency = getDevise(e.ImputCompanyDeviseID).Sigle;

            // A ventilation header is a primary expense with child lines. It shows the sum of
            // itself and its children: a parent of 50 with children of 20 and 30 displays 100.
            bool ventilationHeader = e.Childs != null && e.Childs.Count > 0 && primary;
            if (ventilationHeader)
            {
                // A missing parent total counts as 0 here, so a header with no amount of its own
                // still shows its children's sum.
                m.AmountTTC = (e.AmountTTC ?? 0) + (e.Childs.Sum(c => c.AmountTTC));
                m.AmountReimbursed = e.AmountReimbursableEffective + (e.Childs.Sum(c => c.AmountReimbursableEffective));
                m.AmountReimbursedCalculated = e.AmountReimbursableCalculated + (e.Childs.Sum(c => c.AmountReimbursableCalculated));                    
            }
            else
            {
                m.AmountTTC = e.AmountTTC;
                m.AmountReimbursed = e.AmountReimbursableEffective;
                m.AmountReimbursedCalculated = e.AmountReimbursableCalculated;                
            }



            // Category icons go on plain expenses and on ventilation headers, but not on a
            // non-primary line that has children of its own.
            if (((e.Childs == null || e.Childs.Count == 0) || ventilationHeader) && categ != null)
            {
                m.IconBgColor = categ.IconBgColor;
                m.IconTextColor = categ.IconTextColor;
                m.IconGlyph = categ.IconGlyph;
            }
            m.CategAutoCreatedExpenseAllowDelete = categ?.AutoCreateExpenseAllowDelete ?? false;

            // Amounts are converted with a missing rate treated as 0 and rounded to two places
            // away from zero. For example, 100 at a rate of 1.08 gives 108.00, and 10.005 rounds
            // to 10.01.
            m.UserAmount = Math.Round(m.AmountTTC.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.UserConvertionRate = e.UserDeviseConvRate.GetValueOrDefault();
            m.CompanyConvertionRate = e.ImputCompanyDeviseConvRate.GetValueOrDefault();
            m.Comment = e.Comment;
            m.ReceiptCount = e.Receipts?.Count ?? 0;
            if (m.ReceiptCount > 0 && e.Receipts[0].Document != null)
            {
                m.FirstReceiptID = e.Receipts[0].Document.ID;
                m.FirstReceiptType = e.Receipts[0].Document.Type;
                m.FirstReceiptFileName = e.Receipts[0].Document.Filename;
                // True only when at least one receipt document has a probating request and none of
                // the requested ones is still waiting for a process date.
                m.ReceiptProbatingDone = e.Receipts.Any(r => r.Document != null && r.Document.ProbatingRequestDate.HasValue && !r.Document.ProbatingProcessDate.HasValue) == false &&
                                            e.Receipts.Any(r => r.Document != null && r.Document.ProbatingRequestDate.HasValue);
            }
            m.ReportID = report.ID;
            m.ReportName = report?.Name;
            m.ReportNumber = report?.ReportNumber;
            // Covers a report with no name, so the list never shows an empty report column.
            if (String.IsNullOrEmpty(m.ReportName))
            {
                m.ReportName = appManager.Translate("NOT_SPECIFIED");
            }
            if (categ != null)
            {
                m.CategoryName = getTrad(categ.TradCode);
                m.CategoryType = categ.Type;
            }
            m.ReportTypeID = report.ExpenseReportTypeID;
            m.IsReimbursable = e.IsReimbursable.GetValueOrDefault();
            m.IsRebillable = e.IsRebillable.GetValueOrDefault();
            m.IsIncomplete = e.IsIncomplete.GetValueOrDefault();
            m.AccountingAccount = e.AccountingAccount;
            m.Taxes = new List<ExpenseTaxeModel>();
            // Keeps one tax per rate, as judged by the comparer built on Rate, so duplicate rows
            // with the same rate do not inflate the tax total.
            m.Taxes.AddRange(e.ExpenseTaxes.Distinct(new GenericCompare<ExpenseTaxeModel>(a => a.Rate)));
            m.AlertCloneExpenseID = e.AlertCloneExpenseID;
            m.AlertPerDiemMealExpenseID = e.AlertPerDiemMealExpenseID;
            m.AlertDayOff = e.AlertDayOff;
            m.AlertVehicleStatus = e.AlertVehicleStatus;
            m.CheckFlag = e.CheckUserID != null;
            m.CheckUserID = e.CheckUserID;
            m.CheckDate = e.CheckDate;

            // Si une dépense n'a qu'une seule taxe alors on déduit le montant des taxes du montant TTC !!!
            if (m.Taxes != null && m.Taxes.Count == 1)
            {
                var taxe = m.Taxes[0];
                // With exactly one tax, its taxable total is the expense total less hotel tax and
                // tip. For example, 130 − 5 − 5 = 120.
                taxe.AmountTTC = (m.AmountTTC - (m.HotelTaxAmount ?? 0)) - (m.TipAmount ?? 0);
            }

            m.AmountTaxe = m.Taxes.Sum(t => t.Amount);
            // Net amount is the total less hotel tax, tip and summed tax. For example, 130 − 5 − 5
            // − 20 = 100. It stays null when AmountTTC is null.
            m.AmountHT = ((m.AmountTTC - (m.HotelTaxAmount ?? 0)) - (m.TipAmount ?? 0)) - m.AmountTaxe;

            m.UserAmountHT = Math.Round(m.AmountHT.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.UserAmountTaxe = Math.Round(m.AmountTaxe.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.UserHotelTaxAmount = Math.Round(m.HotelTaxAmount.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.UserTipAmount = Math.Round(m.TipAmount.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);

            m.CompanyAmount = Math.Round(m.AmountTTC.GetValueOrDefault() * e.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.CompanyAmountHT = Math.Round(m.AmountHT.GetValueOrDefault() * e.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.CompanyAmountTaxe = Math.Round(m.AmountTaxe.GetValueOrDefault() * e.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);

            m.ConfidenceIndex = e.PredictiveVerificationConfidenceIndex;
            
            m.CompanyID = report.CompanyID;
            // Only mileage categories get a rebillable price. The company's method picks the rate,
            // and a missing company or method falls back to "SameThanEmployeeReimbursedRate".
            if (m.CategoryType == "Km")
            {
                CompanyModel c = getCompany(report.CompanyID);

                m.CompanyMileageRebillablePriceMethod = c?.MileageRebillablePriceMethod ?? "SameThanEmployeeReimbursedRate";
                m.CompanyMileageRebillableDefaultPrice = c?.MileageRebillableDefaultPrice;

                if (m.CompanyMileageRebillablePriceMethod == "SameThanEmployeeReimbursedRate")
                {
                    if (e.MileageVehiculeID != null)
                    {
                        m.MileageIsVehiculePro = isVehiclePro(e.MileageVehiculeID.GetValueOrDefault());
                        // Si vehicule perso ou montant synchronisé > 0 alors on ne recalcul pas le montant remboursable !
                        // Si vehicule pro alors on remplace le montant remboursable du frais km par le tarif client UNIQUEMENT SI le montant actuel est 0 !!!!!!!!
                        if (m.MileageIsVehiculePro && m.AmountTTC.GetValueOrDefault() == 0)
                        {
                            // For example, a default price of 0.30 over 100 distance units gives
                            // 30. This is only set when the synchronised amount is still 0.
                            m.MileageRebillablePrice = m.CompanyMileageRebillableDefaultPrice.GetValueOrDefault() * e.MileageDistance;
                        }
                    }
                }
                if (m.CompanyMileageRebillablePriceMethod == "FixedRatePerCompany")
                {
                    m.MileageRebillablePrice = m.CompanyMileageRebillableDefaultPrice.GetValueOrDefault() * e.MileageDistance;
                }
                else if (m.CompanyMileageRebillablePriceMethod == "RatePerClient")
                {
                    // Uses the client reached through the expense's axis values. When there is no
                    // client or no client rate, the company default price is used.
                    ClientModel cl = this.axeProvider.GetClientByExpense(e.ID); // Selon expense Indirectly linked to Client
                    m.MileageRebillablePrice = (cl?.MileageRebillablePrice ?? m.CompanyMileageRebillableDefaultPrice.GetValueOrDefault()) * e.MileageDistance;
                }
            }
            
            // The tax check runs only when the category lists its tax types and either uses the
            // fuel recovery rule or has a non-zero recovery rate.
            if (m.Taxes != null && categ != null && categ.TaxTypes != null && (categ.TaxRecoverRateIsSpecFuel || (categ.TaxRecoverRate != null && categ.TaxRecoverRate != 0)))
            {
                foreach (var taxe in m.Taxes)
                {
                    // Records only the first declared rate that the category does not list; later
                    // unknown rates are ignored.
                    if (categ.TaxTypes.Any(t => t.Taux == taxe.Rate) == false)
                    {
                        m.UnknownTaxeRate = taxe.Rate;
                        break;
                    }
                }

                if (m.AmountTTC != null)
                {
                    decimal waitingSum = 0;
                    bool isEqualsSum = false;
                    // Total less hotel tax, then less tip, with each step clamped at 0, so tips or
                    // hotel taxes larger than the total never give a negative base.
                    var amountWithoutHotelTax = (m.AmountTTC.Value - m.HotelTaxAmount.GetValueOrDefault()) > 0 ? (m.AmountTTC.Value - m.HotelTaxAmount.GetValueOrDefault()) : 0;
                    waitingSum = (amountWithoutHotelTax) > 0 ? amountWithoutHotelTax : 0;
                    var amountWithoutHotelTaxAndTip = (waitingSum - m.TipAmount.GetValueOrDefault()) > 0 ? (waitingSum - m.TipAmount.GetValueOrDefault()) : 0;
                    waitingSum = amountWithoutHotelTaxAndTip;
                    // On controle si le montant de la taxe est "Hors taxe HOTELIERE AND TIP"
                    if (m.Taxes.Count == 1 && m.Taxes[0].Rate > 0 && Math.Abs(Math.Round(((waitingSum * m.Taxes[0].Rate) / (1 + m.Taxes[0].Rate)), 2, MidpointRounding.AwayFromZero) - m.Taxes[0].Amount) == 0)
                    {
                        isEqualsSum = true;
                    }
                    if (!isEqualsSum)
                    {
                        decimal addTaxDiff = 0;
                        decimal sumTaxCalculated = 0;
                        foreach (var taxe in m.Taxes)
                        {
                            if (taxe.Rate > 0)
                            {
                                // The tolerance grows with the currency's VAT rounding step. With
                                // a step of 0.01 this is 0.005, and for rate 0.2 each tax adds
                                // 0.005 / 0.2 + 0.005 = 0.03 to the allowed gap.
                                var arrondith = (d.VatDecimalRound / 0.01m * 0.005m);
                                addTaxDiff += arrondith / taxe.Rate + arrondith;
                                // Rebuilds the taxed total implied by each tax amount. For
                                // example, 20 at rate 0.2 gives 20 × 1.2 / 0.2 = 120. Zero-rate
                                // taxes are skipped, which avoids dividing by zero.
                                var calculateTaxHt = taxe.Amount * (1 + taxe.Rate) / taxe.Rate;
                                sumTaxCalculated += calculateTaxHt;
                            }
                        }
                        var difference = Math.Abs(waitingSum - sumTaxCalculated);
                        // A base above the rebuilt total is flagged once the gap reaches the
                        // tolerance, and a base below it only once the gap exceeds the tolerance.
                        // Nothing is flagged when no positive-rate tax produced a rebuilt total.
                        if (((waitingSum > sumTaxCalculated && difference >= addTaxDiff) || (waitingSum < sumTaxCalculated && difference > addTaxDiff)))
                        {
                            if (sumTaxCalculated > 0)
                            {
                                m.InvalidTaxeAmountDelta = difference;
                                m.CalculatedAmountFromTaxes = Math.Round(sumTaxCalculated, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                    }                    
                }
            }

            // The payment method is the value of the company's payment axis on this expense. Its
            // pro and company-debiting flags only appear when that value resolves to a payment
            // method.
            var paymentAxeID = getPaymentAxe(report.CompanyID);
            var payment = e.ExpensesAxesValeurs?.FirstOrDefault(ac => ac.AxeID == paymentAxeID);
            if (payment != null && payment.AxeValeurID != null)
            {
                PaymentMethodModel pm = null;
                lock (locker)
                {
                    if (pmCache.ContainsKey(payment.AxeValeurID.Value))
                    {
                        pm = pmCache[payment.AxeValeurID.Value];
                    }
                    // Only found payment methods are cached, so a lookup that returns null is
                    // repeated on the next call with the same value ID.
                    if (pm == null)
                    {
                        pm = this.axeProvider.GetAxeValeur<PaymentMethodModel>(payment.AxeValeurID.Value);
                        if (pm != null)
                        {
                            pmCache.Add(payment.AxeValeurID.Value, pm);
                        }
                    }
                }

                if (pm != null)
                {
                    m.IsProPayment = pm.IsPro;
                    m.IsDebitingCompany = pm.IsDebitingCompany;
                }
            }            

            // An expense without a category shows category ID 0.
            m.CategoryID = e.ExpenseCategoryID.GetValueOrDefault();

            if (e.PlafondIsRaised)
            {
                // PlafondRaisingUserID must be set whenever PlafondIsRaised is true, because
                // .Value is read without a check.
                m.PlafondRaisingUser = userProvider.GetUser(e.PlafondRaisingUserID.Value, true).DisplayName();
                m.PlafondRaisedDate = e.PlafondRaisedDate.GetValueOrDefault();
            }
            //First display
            m.Line1 = (primary ? e.Reference : "→ ");

            // Venillation header only display nb of venillations
            if (ventilationHeader)
            {
                // The count includes the header itself: a parent with two children shows 3.
                m.Line1 += String.Concat(" - ", translationProvider.GetAppTranslation("EXPENSE_MULTIPLE", culture).Replace("{{count}}", (e.Childs.Count + 1).ToString()));
            }            
            else if (categ != null)
            {
                // The category's own name wins; otherwise its user translation is used, whatever
                // the custom dictionary setting is.
                m.Line1 += String.Concat(primary ? " - " : string.Empty, categ.Name ?? translationProvider.GetUserTranslation(categ.TradCode, culture, accountID));
            }
            if (!string.IsNullOrEmpty(e.Description) & primary)
            {
                m.Line1 += String.Concat(" - ", e.Description);
            }
            // Lines of the "Detail" category ignore everything built above and show only their
            // description.
            if (m.CategoryType == "Detail")
            {
                m.Line1 = m.Description;
            }

            if (!ventilationHeader)
            {
                // Ventilation headers get no second line, because the summed values of several
                // expenses would not describe one of them.
                m.Line2 = getLine2(e, categ?.Type, culture, m.MileageRebillablePrice, isRebillableExport);
            }
            // Ajout ligne 2 à la ligne 1 si non primary (frais annexes par ex)
            if (!primary && !string.IsNullOrEmpty(m.Line2))
            {
                m.Line1 += String.Concat(" - ", m.Line2);
                m.Line2 = string.Empty;
            }

            // The alert, limit and blocking lists are created empty before the messages are
            // processed, so MessageBuilder is always given a model with these lists set.
            m.Alerts = new List<string>();
            m.Limits = new List<string>();

            m.BlockingOccurences = new List<string>();
            if (e.Messages != null)
            {
                e.Messages.ForEach(msg =>
                {
                    MessageBuilder(msg, m, e);
                });
            }

            m.MileageVehiculeID = e.MileageVehiculeID;
            m.MileageDistance = e.MileageDistance;
            m.MileageDistanceDeducted = e.MileageDistanceDeducted;
            m.FuelAverageConsumptionSinceLastRefill = e.FuelAverageConsumptionSinceLastRefill;
            m.MileageDistanceSinceLastRefill = e.MileageDistanceSinceLastRefill;
            m.FuelMileage = e.FuelMileage;
            m.MileageGoogleMapsDistanceCalculated = e.MileageGoogleMapsDistanceCalculated;

            if (m.Type == "Road" && e.AlertDistance == true)
            {
                // The gap between the entered distance and the computed one, with missing values
                // read as 0. For example, 120 entered against 100 computed gives 20.
                m.MileageGoogleMapsDistanceDiff = Math.Abs(m.MileageDistance.GetValueOrDefault() - m.MileageGoogleMapsDistanceCalculated.GetValueOrDefault());
                // Reuses the connected user when they own the expense, which avoids a lookup. The
                // unit label follows the affected user's distance preference and culture.
                UserModel u = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                if (u != null)
                {
                    m.DistanceUnit = u.DistanceMeasureIsKm ? translationProvider.GetAppTranslation("KM", u.Culture) : translationProvider.GetAppTranslation("MILES", u.Culture);
                }
            }

            if (e.ExpensePerDiemExpenseID != null)
            {
                // Per-diem records are fetched once per per-diem expense ID and reused from
                // epdCache for later expenses that share it.
                if (!epdCache.ContainsKey(e.ExpensePerDiemExpenseID.Value))
                {
                    epdCache.Add(e.ExpensePerDiemExpenseID.Value, dailyAllowanceProvider.GetExpensePerDiemByExpenseID(e.ExpensePerDiemExpenseID.Value, true));
                }
                ExpensePerDiemModel epd = epdCache[e.ExpensePerDiemExpenseID.Value];
                m.ExpensePerDiemID = epd.ID;
                m.ExpensePerDiemExpenseID = e.ExpensePerDiemExpenseID;
                m.PerDiemLabel = epd.Label;
                m.IsExpensePerDiemManyDays = e.IsExpensePerDiemManyDays;
            }

            if (e.ExpensePreApprovedByExpenseID.HasValue)
            {
                // ID frais anticipée
                m.ExpensePreApprovedByExpenseID = e.ExpensePreApprovedByExpenseID;
                // Si frais reporté ou dupliqué de l'anticipée, lien sur le frais reporté
                m.ExpensePreApprovedByExpense = e.ExpensePreApprovedByExpense;
            }

            m.ConversationsSummary = e.ConversationsSummary;
            return m;
        }

    }
}
