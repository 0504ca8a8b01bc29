/*
 * Builds the display model for one expense. It copies the expense's fields and looks up its
 * category, report, currencies, payment method and per-diem, keeping each in a per-instance cache
 * (categs, reports, pmCache, epdCache); the first three caches are read and filled under locker.
 * It then computes totals and converted amounts, checks the recorded taxes against the total, and
 * builds the text lines and translated messages. A primary expense with children is shown as a
 * split header: its amounts include the children and its first line shows a count. A non-primary
 * expense gets an arrow prefix, and its second line is moved into the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using System.Transactions;
using obsario.Model;
using obsario.common;
using obsario.common.Helpers;
using obsario.common.Services;
using obsario.Provider;
using Newtonsoft.Json;
using OBSARIO.RelayedAuthorization.Contracts;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Globalization;
using MediatR;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// primary is true for an expense shown at top level and false for a child listed under its
        /// header. culture and accountID select translations. isRebillableExport is only passed on
        /// to getLine2.
        /// </summary>
        private ExpenseDisplayModel expenseToModel(ExpenseModel e, string culture, int accountID, bool primary, bool isRebillableExport)
        {
            // True only for a primary expense that has children. It selects summed amounts, header
            // icons, the count text in Line1, and no Line2.
            bool venillationHeader = (e.Childs != null && e.Childs.Count > 0) && primary;
            ExpenseCategoryModel categ = null;
            // A null or non-positive category ID leaves categ null. All later category-dependent
            // steps are then skipped: icons, category name and type, the tax check, and the
            // category part of Line1.
            if (e.ExpenseCategoryID != null && e.ExpenseCategoryID > 0)
            {
                lock (locker)
                {
                    if (!categs.Any(c => c.ID == e.ExpenseCategoryID))
                    {
                        // Categories are cached per manager instance, behind the shared cacheService.
                        // This check-then-add on categs is done under the lock.
                        categs.Add(cacheService.Get(e.ExpenseCategoryID.Value, () => categoryProvider.GetCategory(e.ExpenseCategoryID.Value, null)));
                    }
                    // After the conditional add, the matching entry is in categs, so later
                    // expenses with the same category reuse it without another cacheService call.
                    categ = categs.First(c => c.ID == e.ExpenseCategoryID);
                }
            }

            ExpenseReportModel report;
            lock (locker)
            {
                // Falls back to DetailExpenseReportID and writes it back into e, so the caller's
                // model is changed. If both IDs are null, .Value throws InvalidOperationException.
                if (e.ExpenseReportID == null) e.ExpenseReportID = e.DetailExpenseReportID;
                // A report already attached to the expense is used before asking reportProvider.
                // Either way it is stored per report ID, so other expenses of the same report
                // reuse it.
                if (!reports.ContainsKey(e.ExpenseReportID.Value))
                    if (e.Report != null)
                        reports.Add(e.ExpenseReportID.Value, e.Report);
                    else
                        reports.Add(e.ExpenseReportID.Value, reportProvider.Get(e.ExpenseReportID.Value));
                report = reports[e.ExpenseReportID.Value];
            }

            ExpenseDisplayModel m = new ExpenseDisplayModel();
            m.ID = e.ID;
            m.UniqueID = e.UniqueID;
            m.Date = e.ExpenseDate;
            m.CreationDate = e.CreationDate;
            m.CreationUserID = e.CreationUserID;
            m.Type = e.ExpenseType;
            m.Reference = e.Reference;
            m.Description = e.Description;
            m.AffectedUserID = e.AffectedUserID;
            m.AutoCreated = e.AutoCreated;
            m.DeductionAmountApplied = e.DeductionAmountApplied;
            m.HotelCheckInDate = e.HotelCheckInDate;

            // HotelNights is a string. A value that does not parse as an int leaves m.HotelNights
            // unset instead of failing.
            if (!string.IsNullOrEmpty(e.HotelNights))
            {
                try
                {
                    int hotelNight = 0;
                    if (int.TryParse(e.HotelNights, out hotelNight))
                    {
                        m.HotelNights = hotelNight;
                    }
                }
                catch { }
            }

            if (!string.IsNullOrEmpty(e.HotelTaxAmount))
            {
                try
                {
                    decimal hotelTaxAmount;
                    // Both '.' and ',' become the current culture's decimal separator, so "12.50"
                    // and "12,50" both parse as 12.50 under any culture. A value with a thousands
                    // separator such as "1,234.5" ends up with two separators, fails TryParse, and
                    // leaves the field unset.
                    if (decimal.TryParse(e.HotelTaxAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out hotelTaxAmount))
                    {
                        m.HotelTaxAmount = hotelTaxAmount;
                    }
                }
                catch { }
            }

            if (!string.IsNullOrEmpty(e.TipAmount))
            {
                try
                {
                    decimal tipAmount;
                    // Same separator handling as the hotel tax: "3,5" and "3.5" both give a tip of
                    // 3.5.
                    if (decimal.TryParse(e.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out tipAmount))
                    {
                        m.TipAmount = tipAmount;
                    }
                }
                catch { }
            }

            // DeviseID gives the expense currency symbol and code, UserDeviseID gives only the
            // user currency symbol, and ImputCompanyDeviseID gives the company symbol and code.
            DeviseModel deviseUser = getDevise(e.DeviseID);
            DeviseModel deviseComp = getDevise(e.ImputCompanyDeviseID);
            m.Currency = deviseUser.Sigle;
            m.CurrencyCode = deviseUser.Code;
            m.UserCurrency = getDevise(e.UserDeviseID).Sigle;
            m.CompanyCurrency = deviseComp.Sigle;
            m.CompanyCurrencyCode = deviseComp.Code;

            if (venillationHeader)
            {
                // A null header amount counts as 0, and Sum over nullable values skips null
                // children. For example, a header of 100 with children of 20 and 30 shows 150.
                m.AmountTTC = (e.AmountTTC ?? 0) + e.Childs.Sum(c => c.AmountTTC);
                m.AmountReimbursed = e.AmountReimbursableEffective + e.Childs.Sum(c => c.AmountReimbursableEffective);
                m.AmountReimbursedCalculated = e.AmountReimbursableCalculated + e.Childs.Sum(c => c.AmountReimbursableCalculated);
            }
            else
            {
                m.AmountTTC = e.AmountTTC;
                m.AmountReimbursed = e.AmountReimbursableEffective;
                m.AmountReimbursedCalculated = e.AmountReimbursableCalculated;
            }

            // Icons are set for expenses without children and for split headers. A non-primary
            // expense that has children gets no icon.
            if (((e.Childs == null || e.Childs.Count == 0) || venillationHeader) && categ != null)
            {
                m.IconBgColor = categ.IconBgColor;
                m.IconTextColor = categ.IconTextColor;
                m.IconGlyph = categ.IconGlyph;
            }

            m.CategAutoCreatedExpenseAllowDelete = categ?.AutoCreateExpenseAllowDelete;

            // Rounded to 2 decimals away from zero, so 12.345 gives 12.35. A missing rate counts
            // as 0 and gives 0.
            m.UserAmount = Math.Round(m.AmountTTC.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.UserConvertionRate = e.UserDeviseConvRate.GetValueOrDefault();
            m.CompanyConvertionRate = e.ImputCompanyDeviseConvRate.GetValueOrDefault();
            m.Comment = e.Comment;
            m.ReceiptCount = e.Receipts?.Count ?? 0;
            // Only the first receipt's document is exposed by ID, type and file name. ReceiptCount
            // still counts every receipt.
            if (m.ReceiptCount > 0 && e.Receipts[0].Document != null)
            {
                m.FirstReceiptID = e.Receipts[0].Document.ID;
                m.FirstReceiptType = e.Receipts[0].Document.Type;
                m.FirstReceiptFileName = e.Receipts[0].Document.Filename;

                // Done means that no receipt has a pending request, and at least one receipt was
                // sent. A pending request is probating requested but not processed, or archiving
                // requested but not checked. Sent means probating requested or archiving
                // processed.
                m.ReceiptProbatingDone = !e.Receipts.Any(r => r.Document != null && ((r.Document.ProbatingRequestDate != null && r.Document.ProbatingProcessDate == null) || (r.Document.ExternalArchivingRequestDate != null && r.Document.ExternalArchivingCheckDate == null))) &&
                                            e.Receipts.Any(r => r.Document != null && (r.Document.ProbatingRequestDate != null || r.Document.ExternalArchivingProcessDate != null));

                // True only if every receipt's document has module "Spain" and a source other than
                // "Camera". A receipt without a document makes it false. The list is non-empty
                // here, so All is not true by default.
                m.ReceiptProbatingNotAvailable = e.Receipts.All(r => r.Document?.ExternalArchivingModule == "Spain" && r.Document.Source != "Camera");
            }
            m.ReportID = report.ID;
            m.ReportName = report?.Name;
            m.ReportNumber = report?.ReportNumber;

            // A null or empty report name is replaced by the translated NOT_SPECIFIED text.
            if (String.IsNullOrEmpty(m.ReportName))
                m.ReportName = appManager.Translate("NOT_SPECIFIED");

            if (categ != null)
            {
                m.CategoryName = this.getTrad(categ.TradCode, culture, accountID);
                m.CategoryType = categ.Type;
            }
            m.ReportTypeID = report.ExpenseReportTypeID;
            m.IsReimbursable = e.IsReimbursable.GetValueOrDefault();
            m.IsRebillable = e.IsRebillable.GetValueOrDefault();
            m.IsIncomplete = e.IsIncomplete.GetValueOrDefault();
            m.AccountingAccount = e.AccountingAccount;
            m.Taxes = new List<ExpenseTaxeModel>();
            // The taxes are filtered with Distinct, using a GenericCompare built on Rate. The tax
            // check below therefore works on this filtered list, not on e.ExpenseTaxes.
            m.Taxes.AddRange(e.ExpenseTaxes.Distinct(new GenericCompare<ExpenseTaxeModel>(a => a.Rate)));
            m.AlertCloneExpenseID = e.AlertCloneExpenseID;
            m.AlertPerDiemMealExpenseID = e.AlertPerDiemMealExpenseID;
            m.AlertDayOff = e.AlertDayOff;
            m.AlertVehicleStatus = e.AlertVehicleStatus;
            m.CheckFlag = e.CheckUserID != null;
            m.CheckUserID = e.CheckUserID;
            m.CheckDate = e.CheckDate;

            //Taxe rate
            if (m.Taxes != null && m.Taxes.Count == 1)
            {
                // With exactly one rate, its AmountTTC becomes the total minus hotel tax and tip.
                // For example, 120 - 5 - 3 gives 112.
                var tRate = m.Taxes[0];
                tRate.AmountTTC = m.AmountTTC - m.HotelTaxAmount.GetValueOrDefault() - m.TipAmount.GetValueOrDefault();
            }

            m.AmountTaxe = m.Taxes.Sum(t => t.Amount);
            // For example, total 120, hotel tax 5, tip 3 and taxes 18.67 give an AmountHT of
            // 93.33. A null AmountTTC makes AmountHT null through lifted arithmetic, and every
            // converted amount below then becomes 0.
            m.AmountHT = m.AmountTTC - m.HotelTaxAmount.GetValueOrDefault() - m.TipAmount.GetValueOrDefault() - m.AmountTaxe;
            m.UserAmountHT = Math.Round(m.AmountHT.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.UserAmountTaxe = Math.Round(m.AmountTaxe.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.UserHotelTaxAmount = Math.Round(m.HotelTaxAmount.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.UserTipAmount = Math.Round(m.TipAmount.GetValueOrDefault() * e.UserDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.CompanyAmount = Math.Round(m.AmountTTC.GetValueOrDefault() * e.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.CompanyAmountHT = Math.Round(m.AmountHT.GetValueOrDefault() * e.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.CompanyAmountTaxe = Math.Round(m.AmountTaxe.GetValueOrDefault() * e.ImputCompanyDeviseConvRate.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);
            m.ConfidenceIndex = e.PredictiveVerificationConfidenceIndex;
            m.CompanyID = report.CompanyID;

            // The rebillable mileage price applies only to "Km" categories. With no company found,
            // the method defaults to SameThanEmployeeReimbursedRate.
            if (m.CategoryType == "Km")
            {
                CompanyModel company = getCompany(report.CompanyID);
                m.CompanyMileageRebillablePriceMethod = company?.MileageRebillablePriceMethod ?? "SameThanEmployeeReimbursedRate";
                m.CompanyMileageRebillableDefaultPrice = company?.MileageRebillableDefaultPrice;

                // Under the default method, a price is set only for a professional vehicle whose
                // amount is 0. For example, a default price of 0.5 and 100 distance give 50.
                if (m.CompanyMileageRebillablePriceMethod == "SameThanEmployeeReimbursedRate" && e.MileageVehiculeID.HasValue)
                {
                    m.MileageIsVehiculePro = isVehiclePro(e.MileageVehiculeID.GetValueOrDefault());

                    if (m.MileageIsVehiculePro && m.AmountTTC.GetValueOrDefault() == 0)
                    {
                        m.MileageRebillablePrice = m.CompanyMileageRebillableDefaultPrice.GetValueOrDefault() * e.MileageDistance;
                    }
                }
                else if (m.CompanyMileageRebillablePriceMethod == "FixedRatePerCompany")
                {
                    m.MileageRebillablePrice = m.CompanyMileageRebillableDefaultPrice.GetValueOrDefault() * e.MileageDistance;
                }
                else if (m.CompanyMileageRebillablePriceMethod == "RatePerClient")
                {
                    // Uses the client's own price when the expense has a client with one,
                    // otherwise the company default.
                    var client = axeProvider.GetClientByExpense(e.ID);
                    m.MileageRebillablePrice = (client?.MileageRebillablePrice ?? m.CompanyMileageRebillableDefaultPrice).GetValueOrDefault() * e.MileageDistance;
                }
            }

            // The tax check runs only for a category that has tax types and either a fuel-specific
            // recovery or a non-zero recovery rate.
            if (m.Taxes != null && categ != null && categ.TaxTypes != null && (categ.TaxRecoverRateIsSpecFuel || (categ.TaxRecoverRate != null && categ.TaxRecoverRate != 0)))
            {
                // UnknownTaxeRate keeps only the first rate that appears in none of the category's
                // tax types.
                foreach (ExpenseTaxeModel taxe in m.Taxes)
                {
                    if (!categ.TaxTypes.Any(c => c.Rates.Any(r => r.Rate == taxe.Rate)))
                    {
                        m.UnknownTaxeRate = taxe.Rate;
                        break;
                    }
                }
                if (m.AmountTTC != null)
                {
                    decimal taxeAmount = 0;
                    bool matchTaxRate = false;
                    // The total minus hotel tax, then minus tip, with each step floored at 0. For
                    // example, a total of 10 with a hotel tax of 12 gives 0.
                    decimal reducedAmountTTC = m.AmountTTC.Value - m.HotelTaxAmount.GetValueOrDefault() > 0 ? m.AmountTTC.Value - m.HotelTaxAmount.GetValueOrDefault() : 0;
                    reducedAmountTTC = reducedAmountTTC - m.TipAmount.GetValueOrDefault() > 0 ? reducedAmountTTC - m.TipAmount.GetValueOrDefault() : 0;

                    // Quick exact check for a single positive rate. For example, 112 at rate 0.2
                    // gives 112 × 0.2 / 1.2 = 18.666…, rounded to 18.67. A recorded 18.67 matches,
                    // and the check stops here.
                    if (m.Taxes.Count == 1 && m.Taxes[0].Rate > 0 && Math.Abs(Math.Round(reducedAmountTTC * m.Taxes[0].Rate / (1 + m.Taxes[0].Rate), 2, MidpointRounding.AwayFromZero) - m.Taxes[0].Amount) == 0)
                        matchTaxRate = true;

                    if (!matchTaxRate)
                    {
                        decimal maxDelta = 0;

                        // Each positive-rate tax is turned back into a gross amount, amount × (1 +
                        // rate) / rate, and these are summed. The tolerance adds vatDecimalRound /
                        // rate + vatDecimalRound for each tax. Zero-rate taxes add to neither sum.
                        foreach (ExpenseTaxeModel t in m.Taxes)
                        {
                            if (t.Rate > 0)
                            {
                                // arithmetic rounding exposes to half between 0.495 and 0.505 that can rounded 0.50 or 0.51 
                                decimal vatDecimalRound = deviseUser.VatDecimalRound;
                                maxDelta += ((vatDecimalRound / t.Rate) + vatDecimalRound);

                                decimal ttc = t.Amount * (1 + t.Rate) / t.Rate;
                                taxeAmount += ttc;
                            }
                        }

                        // Worked case with a VatDecimalRound of 0.01 and rate 0.2, so the
                        // tolerance is 0.06. A recorded 18.60 rebuilds to 111.60 against 112. The
                        // delta of 0.40 is above 0.06, so the expense is flagged.
                        decimal delta = Math.Abs(reducedAmountTTC - taxeAmount);

                        if ((reducedAmountTTC > taxeAmount && delta > maxDelta) ||
                            reducedAmountTTC < taxeAmount && delta > maxDelta)
                        {
                            // Nothing is flagged when the rebuilt gross is 0, for example when
                            // every tax has rate 0.
                            if (taxeAmount > 0)
                            {
                                m.InvalidTaxeAmountDelta = delta;
                                m.CalculatedAmountFromTaxes = Math.Round(taxeAmount, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
            }

            // The payment method comes from the expense's value on the company's payment axis. It
            // is cached in pmCache per value ID. A null provider result is not cached, so it is
            // requested again on the next call.
            var paymentAxeID = getPaymentAxe(report.CompanyID);
            var axe = e.ExpensesAxesValeurs?.FirstOrDefault(a => a.AxeID == paymentAxeID);
            if (axe != null)
            {
                if (axe.AxeValeurID != null)
                {
                    PaymentMethodModel pm = null;
                    lock (locker)
                    {
                        if (pmCache.ContainsKey(axe.AxeValeurID.Value))
                            pm = pmCache[axe.AxeValeurID.Value];

                        if (pm == null)
                        {
                            pm = axeProvider.GetAxeValeur<PaymentMethodModel>(axe.AxeValeurID.Value);
                            if (pm != null)
                                pmCache.Add(axe.AxeValeurID.Value, pm);
                        }
                    }

                    if (pm != null)
                    {
                        // These flags stay false when the expense has no value on the payment axis
                        // or no payment method is found. In that case the linked-transaction
                        // lookup below is skipped.
                        m.IsProPayment = pm.IsPro;
                        m.IsDebitingCompany = pm.IsDebitingCompany;
                        m.IsOBSARIOCardPayment = pm.IsOBSARIOCard;
                    }
                }
            }
            // 0 when the expense has no category.
            m.CategoryID = e.ExpenseCategoryID.GetValueOrDefault();

            if (e.PlafondIsRaised)
            {
                // Gets the display name of the user who raised the ceiling, along with the raise
                // date. The date is the default when none is stored.
                m.PlafondRaisingUser = userProvider.GetUser(e.PlafondRaisingUserID.Value, true).DisplayName();
                m.PlafondRaisedDate = e.PlafondRaisedDate.GetValueOrDefault();
            }

            // For example, a primary expense with reference "R1", category "Taxi" and description
            // "airport" gives "R1 - Taxi - airport". A child gives "→ Taxi". A header with two
            // children gets the EXPENSE_MULTIPLE text with {{count}} set to 3, because the count
            // includes the header itself.
            m.Line1 = primary ? e.Reference : "\u2192 ";
            if (venillationHeader)
                m.Line1 += " - " + translationProvider.GetAppTranslation("EXPENSE_MULTIPLE", culture).Replace("{{count}}", (e.Childs.Count + 1).ToString());
            else if (categ != null)
                m.Line1 += (primary ? " - " : string.Empty) + (categ.Name ?? translationProvider.GetUserTranslation(categ.TradCode, culture, accountID));

            if (!string.IsNullOrEmpty(e.Description) && primary)
                m.Line1 += $" - {e.Description}";

            // For "Detail" categories, everything built so far is replaced by the description
            // alone.
            if (m.CategoryType == "Detail")
                m.Line1 = m.Description;

            if (!venillationHeader)
                m.Line2 = getLine2(e, categ?.Type, culture, m.MileageRebillablePrice, isRebillableExport);

            //Si l'enfant a une ligne 2 on la fait descendre dans la ligne 1
            if (!primary && !string.IsNullOrEmpty(m.Line2))
            {
                // For example, a child "→ Taxi" with Line2 "12 km" becomes "→ Taxi - 12 km" and
                // has an empty Line2.
                m.Line1 += $" - {m.Line2}";
                m.Line2 = string.Empty;
            }

            m.Alerts = new List<string>();
            m.Limits = new List<string>();
            m.BlockingOccurences = new List<string>();

            if (e.Messages != null)
            {

                // Each message is its translated text with its values put in ({{Key}}), listed by
                // its type: Alert, Limit, or Blocking.
                e.Messages.ForEach(message =>
                {
                    // An untranslated code falls back to the raw TradCode. A value flagged
                    // IsTradCode is itself translated before it is inserted. A message of any type
                    // other than the three below is dropped.
                    string msg = translationProvider.GetUserTranslation(message.TradCode, culture, accountID) ?? message.TradCode;
                    foreach (var value in message.MessageValues ?? new List<ExpenseValidationMessageValueModel>())
                    {
                        msg = msg.Replace("{{" + value.Key + "}}", value.IsTradCode == true ? translationProvider.GetAppTranslation(value.Value, culture) : value.Value);
                    }

                    if (message.Type == "Alert")
                    {
                        m.Alerts.Add(msg);
                    }
                    if (message.Type == "Limit")
                    {
                        m.Limits.Add(msg);
                    }
                    if (message.Type == "Blocking")
                    {
                        m.BlockingOccurences.Add(msg);
                    }
                });
            }
            m.MileageVehiculeID = e.MileageVehiculeID;
            m.MileageDistance = e.MileageDistance;
            m.MileageDistanceDeducted = e.MileageDistanceDeducted;
            m.FuelAverageConsumptionSinceLastRefill = e.FuelAverageConsumptionSinceLastRefill;
            m.MileageDistanceSinceLastRefill = e.MileageDistanceSinceLastRefill;
            m.FuelMileage = e.FuelMileage;
            m.MileageGoogleMapsDistanceCalculated = e.MileageGoogleMapsDistanceCalculated;


            if (m.Type == "Road")
            {
                if (e.AlertDistance ?? false)
                {
                    // Absolute gap between the entered and the calculated distance, shown only for
                    // "Road" expenses that carry a distance alert.
                    m.MileageGoogleMapsDistanceDiff = Math.Abs(m.MileageDistance.GetValueOrDefault() - m.MileageGoogleMapsDistanceCalculated.GetValueOrDefault());

                    // The connected user is reused when they are the affected user, which avoids a
                    // provider lookup. The unit is translated in the affected user's culture.
                    var affectedUser = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                    if (affectedUser != null)
                    {
                        m.DistanceUnit = affectedUser.DistanceMeasureIsKm ? translationProvider.GetAppTranslation("KM", affectedUser.Culture) : translationProvider.GetAppTranslation("MILES", affectedUser.Culture);
                    }
                }
            }

            if (e.ExpensePerDiemExpenseID != null)
            {
                // Per-diem records are cached in epdCache per ID, so child expenses sharing one
                // per-diem trigger a single provider call.
                if (!epdCache.ContainsKey(e.ExpensePerDiemExpenseID.Value))
                    epdCache.Add(e.ExpensePerDiemExpenseID.Value, dailyAllowanceProvider.GetExpensePerDiemByExpenseID(e.ExpensePerDiemExpenseID.Value, true));

                var perdiem = epdCache[e.ExpensePerDiemExpenseID.Value];
                m.ExpensePerDiemID = perdiem.ID;
                m.ExpensePerDiemExpenseID = e.ExpensePerDiemExpenseID;
                m.PerDiemLabel = perdiem.Label;
                m.IsExpensePerDiemManyDays = e.IsExpensePerDiemManyDays;
            }
            if (e.ExpensePreApprovedByExpenseID != null)
            {
                m.ExpensePreApprovedByExpenseID = e.ExpensePreApprovedByExpenseID;
                m.ExpensePreApprovedByExpense = e.ExpensePreApprovedByExpense;
            }

            m.ConversationsSummary = e.ConversationsSummary;

            if(m.IsOBSARIOCardPayment)
            {
                // On récupère la transaction liée au frais pour indiquer au client si le frais est rattaché à une transaction ou non
                var transactionId = expenseProvider.GetLinkedTransactionId(e.ID);
                // Left false for expenses not paid with the card, so only card payments show
                // whether a transaction is linked.
                m.HasAssociatedTransaction = transactionId.HasValue;
            }

            // Comes from IsChildSplitExpense, so it marks the children of a split, not its header.
            m.IsSplittedExpense = e.IsChildSplitExpense;
            return m;
        }
    }
}
