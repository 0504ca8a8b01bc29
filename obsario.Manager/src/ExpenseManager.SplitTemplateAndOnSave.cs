/*
 * Builds creation templates for the slices of a split expense, and sends notifications when
 * someone other than the affected user saves an expense. feedTemplateFromSourceExpense takes the
 * common fields from the source expense and the amount and date from the slice. It copies
 * category-specific fields only when the source and target categories share a type, and most of
 * them only when the target category shows the matching axis for the affected user's company.
 * onSave has two separate branches. An edit made on the web in a corporate account, on a report
 * past AccountizationDone, records the changes, notifies the affected user and may reject an old
 * report left empty. A creation for another user on such a report sends a summary of the new
 * expense.
 */
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models;
using obsario.Provider;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        #region "Méthodes privées"
        /// <summary>
        /// Builds one template per call, so a split calls it once per slice. The affected user is
        /// read only for CompanyID, which every axis lookup below uses as a filter, so axes of
        /// other companies attached to the same category are ignored.
        /// </summary>
        private CreateExpenseTemplate feedTemplateFromSourceExpense(ExpenseModel sourceExpense, ExpenseSplitSliceModel slice, ExpenseCategoryModel sourceCategory, ExpenseCategoryModel targetCategory)
        {
            UserModel affectedUser = userProvider.GetUser(sourceExpense.AffectedUserID);
            CreateExpenseTemplate ret = new CreateExpenseTemplate();
            ret.Description = sourceExpense.Description;
            ret.DeviseID = sourceExpense.DeviseID;

            // The slice's amount and date replace the source's, so each slice template carries its
            // own share. Description, currency and comment stay the same across all slices.
            ret.AmountTTC = slice.ExpenseAmountTTC;
            ret.ExpenseDate = slice.ExpenseDate;
            ret.Comment = sourceExpense.Comment;

            // IsRebillable is copied unless the target category has a rebillable axis for the
            // company whose DefaultRebillableValue is exactly true. An absent axis, or a value of
            // false or null, still copies the source flag; when the flag is not copied, the
            // template keeps its own default.
            var rebillableSG = targetCategory.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == AxeSpecificCode.Rebillable && st.Axe.CompanyID == affectedUser.CompanyID);
            if (rebillableSG == null || rebillableSG.DefaultRebillableValue != true)
            {
                ret.IsRebillable = sourceExpense.IsRebillable;
            }
            // The null-conditional yields null when no abroad axis exists, and null differs from
            // "true", so the source flag is copied. It is skipped only when the axis DefaultValue
            // is the exact string "true", compared case-sensitively.
            if (targetCategory.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == AxeSpecificCode.AbroadExpense && st.Axe.CompanyID == affectedUser.CompanyID)?.DefaultValue != "true")
            {
                ret.IsAbroadExpense = sourceExpense.IsAbroadExpense;
            }
            // Same pattern as the rebillable flag, keyed on ForcedReimbursableValue: the source
            // IsReimbursable is copied unless the target category forces the value to true.
            var reimbursableSG = targetCategory.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == AxeSpecificCode.Reimbursable && st.Axe.CompanyID == affectedUser.CompanyID);
            if (reimbursableSG == null || reimbursableSG.ForcedReimbursableValue != true)
            {
                ret.IsReimbursable = sourceExpense.IsReimbursable;
            }

            // Type-specific fields only make sense between categories of the same type. For
            // example, a Plane source split into a Train category returns here with only the
            // common fields set, and the tip block below is skipped too.
            if (targetCategory.Type != sourceCategory.Type)
            {
                return ret;
            }

            // Types without a case here copy nothing type-specific; they can still receive a tip
            // through the block after the switch.
            switch (targetCategory.Type)
            {
                case CategoryTypeEnum.Plane:
                    // Each flight field is copied only when the target category has a non-Hidden
                    // axis with that specific code for the company. If the axis is hidden or
                    // missing, the field stays empty in the template even though the source has a
                    // value.
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeFlightEnd && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.PlaneArrival = sourceExpense.PlaneArrival;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeFlightCompany && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.PlaneCompany = sourceExpense.PlaneCompany;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeFlightStart && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.PlaneDeparture = sourceExpense.PlaneDeparture;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeFlightNumber && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.PlaneFlightNumber = sourceExpense.PlaneFlightNumber;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeFlightStartTime && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.PlaneDepartureTime = sourceExpense.PlaneDepartureTime;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeFlightEndTime && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.PlaneArrivalTime = sourceExpense.PlaneArrivalTime;
                    }
                    break;

                case CategoryTypeEnum.Fuel:
                    // FuelVolume and FuelMileage are strings on the source and decimals on the
                    // template. decimal.TryParse uses the current culture, so "12,5" or "12.5"
                    // parses depending on that culture, and an unparsable or null value leaves the
                    // template field unset.
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeFuelVolume && a.Axe.CompanyID == affectedUser.CompanyID) && decimal.TryParse(sourceExpense.FuelVolume, out var volume))
                    {
                        ret.FuelVolume = volume;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeFuelCompteur && a.Axe.CompanyID == affectedUser.CompanyID) && decimal.TryParse(sourceExpense.FuelMileage, out var mileage))
                    {
                        ret.FuelMileage = mileage;
                    }
                    break;

                case CategoryTypeEnum.CarMaintenance:
                    // Unlike the other cases, the maintenance mileage is copied without any axis
                    // visibility check. Only a successful decimal parse is required.
                    if (decimal.TryParse(sourceExpense.AxeVehiculeMileage, out var mileage2))
                    {
                        ret.AxeVehiculeMileage = mileage2;
                    }
                    break;

                case CategoryTypeEnum.CarRent:
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeCarRentMarque && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        // Rental car fields follow the same rule as flight fields: one visible
                        // company axis per field controls whether that field is copied.
                        ret.RentalCarBrand = sourceExpense.RentalCarBrand;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeCarRentCompany && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.RentalCarCompany = sourceExpense.RentalCarCompany;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeCarRentModel && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.RentalCarModel = sourceExpense.RentalCarModel;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeCarRentStart && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.RentalCarDeparture = sourceExpense.RentalCarDeparture;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeCarRentEnd && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.RentalCarArrival = sourceExpense.RentalCarArrival;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeCarRentStartTime && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.RentalCarDepartureTime = sourceExpense.RentalCarDepartureTime;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeCarRentEndTime && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.RentalCarArrivalTime = sourceExpense.RentalCarArrivalTime;
                    }
                    break;

                case CategoryTypeEnum.Train:
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeTrainEnd && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        // Train fields follow the same visibility rule, with one axis code per
                        // field.
                        ret.TrainArrival = sourceExpense.TrainArrival;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeTrainStart && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.TrainDeparture = sourceExpense.TrainDeparture;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeTrainNumTrain && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.TrainNumber = sourceExpense.TrainNumber;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeTrainStartTime && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.TrainDepartureTime = sourceExpense.TrainDepartureTime;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeTrainEndTime && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.TrainArrivalTime = sourceExpense.TrainArrivalTime;
                    }
                    break;

                case CategoryTypeEnum.Km:
                    // Mileage fields are copied without any axis check: distance, imputed rate and
                    // the two home flags all come straight from the source.
                    ret.MileageDistance = sourceExpense.MileageDistance;
                    ret.MileageRateImputed = sourceExpense.MileageRateImputed;
                    ret.MileageIsStartedFromHome = sourceExpense.MileageIsStartedFromHome;
                    ret.MileageIsReturnedToHome = sourceExpense.MileageIsReturnedToHome;
                    break;

                case CategoryTypeEnum.Inter:
                    // Time-based fields for Inter categories are copied unconditionally, like the
                    // mileage fields.
                    ret.TimeQuantity = sourceExpense.TimeQuantity;
                    ret.TimePeriod = sourceExpense.TimePeriod;
                    ret.TimeRate = sourceExpense.TimeRate;
                    break;

                case CategoryTypeEnum.Resto:
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeRestoMealType && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        // A null MealType on the source is replaced by 1, so a visible meal type
                        // axis always receives a value.
                        ret.MealType = sourceExpense.MealType ?? 1;
                    }
                    break;

                case CategoryTypeEnum.Hotel:
                    if(targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeHotelTaxAmount && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.HotelTaxAmount = sourceExpense.HotelTaxAmount;
                    }
                    // HotelNights is parsed as an int, so a value such as "2.5" or an empty string
                    // fails and leaves the template field unset.
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeHotelNbNights && a.Axe.CompanyID == affectedUser.CompanyID) && int.TryParse(sourceExpense.HotelNights, out var nights))
                    {
                        ret.HotelNights = nights;
                    }
                    if (targetCategory.AxeStatus.Exists(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeHotelCheckInDate && a.Axe.CompanyID == affectedUser.CompanyID))
                    {
                        ret.HotelCheckInDate = sourceExpense.HotelCheckInDate;
                    }
                    break;
            }

            // Tips are handled after the switch because they apply to three types, and Taxi has no
            // case of its own. This code runs only when the source and target types match, because
            // of the earlier return.
            if (targetCategory.Type == CategoryTypeEnum.Resto || targetCategory.Type == CategoryTypeEnum.Hotel || targetCategory.Type == CategoryTypeEnum.Taxi)
            {
                if(targetCategory.AxeStatus.Any(a => a.Status != ParamStatus.Hidden && a.Axe.CategTypeSpecificCode == obsario.Model.CategoryTypeModel.AxeCatSpeTipAmount && a.Axe.CompanyID == affectedUser.CompanyID))
                {
                    ret.TipAmount = sourceExpense.TipAmount;
                }
            }
            // The template is returned without any validation here; the caller decides how to use
            // it.
            return ret;
        }

        /// <summary>
        /// Cette méthode est appelée lors de l'enregistrement (création ou modification) d'une dépense par le gestionnaire.
        /// Elle réalise les traitements suivants pour notifier l'utilisateur concerné :
        /// 1/ Modification effective d'une dépense d'un rapport en attente de validation
        /// 2/ Création d'une dépense, d'une ligne d'un OD ou d'une facture fournisseur d'un utilisateur par son gestionnaire
        /// 3/ Création d'une dépense, d'une ligne d'un OD ou d'une facture fournisseur d'un collaborateur par un clone de collaborateur.
        /// </summary>
        /// <param name="expense">
        /// La dépense modifiée ou créée.
        /// </param>
        /// <param name="oldExpense">
        /// La dépense dans son état avant modification (null dans le cas d'une dépense créée).
        /// </param>
        /// <param name="affectedUser">
        /// L'utilisateur affecté à la dépense.
        /// Ce paramètre est récupéré en base de données :
        /// - soit dans l'appel initial à un WS, lorsqu'on dispose de l'affectedUserId,
        /// - soit par cette méthode avant l'envoi d'une notification.
        /// </param>
        private void onSave(ExpenseModel expense, ExpenseModel oldExpense, UserModel affectedUser)
        {
            // The modification branch applies only in a web context and only when the person
            // saving is not the affected user. A user editing their own expense never triggers it.
            if (context.IsWeb && expense.AffectedUserID != connectedUser.ID)
            {
                // A non-null oldExpense means an edit; creations are handled by the second branch
                // below.
                if (oldExpense != null)
                {
                    var account = appManager.GetAccount(connectedUser.AccountID);
                    // Only Corporate and AdvancedCorporate accounts of the connected user are
                    // notified about edits. Other account types skip both the notification and the
                    // empty-report rejection.
                    if (account.Type == AccountTypeEnum.Corporate || account.Type == AccountTypeEnum.AdvancedCorporate)
                    {
                        //3/ Détection du changement pour notifier l'utilisateur lors d'une validation

                        var report = reportManager.Get((oldExpense.ExpenseReportID ?? oldExpense.DetailExpenseReportID).Value);
                        
                        // The comparison relies on the ordering of ExpenseStatusEnum: only a
                        // report whose actual status ranks after AccountizationDone produces a
                        // notification.
                        if (report.GetActualStatus() > ExpenseStatusEnum.AccountizationDone)
                        {
                            // The affected user is loaded only when the caller did not pass one.
                            // It is needed for the mail address, culture and amount formatting.
                            if(affectedUser == null)
                            {
                                affectedUser = userManager.GetUser(expense.AffectedUserID, true);
                            }
                            // Currency symbols are resolved for display. newDevise reuses the old
                            // symbol unless the currency ID changed, which avoids a second lookup
                            // when only the amount moved.
                            string oldDevise = appManager.Devises.FirstOrDefault(d => d.ID == oldExpense.DeviseID)?.Sigle;
                            string newDevise = oldDevise;
                            if (oldExpense.DeviseID != expense.DeviseID)
                            {
                                newDevise = appManager.Devises.FirstOrDefault(d => d.ID == expense.DeviseID)?.Sigle;
                            }
                            var changes = new List<AuditDetailModel>();
                            // A change of currency alone is enough to record this line. For
                            // example, going from 100 EUR to 100 USD produces an entry even though
                            // the amount is the same.
                            if (oldExpense.AmountTTC != expense.AmountTTC || oldExpense.DeviseID != expense.DeviseID)
                            {
                                changes.Add(new AuditDetailModel()
                                {
                                    PropertyName = appManager.Translate("EXPENSE_AMOUNT_TAX_INCLUDED", affectedUser.Culture),
                                    OldValue = context.FormatAmount(affectedUser, oldExpense.AmountTTC, oldDevise),
                                    NewValue = context.FormatAmount(affectedUser, expense.AmountTTC, newDevise)
                                });
                            }
                            // The reimbursed amount is compared only when the new expense is
                            // reimbursable (true). A null or false flag skips this comparison.
                            if (expense.IsReimbursable == true)
                            {
                                if (oldExpense.AmountReimbursableEffective != expense.AmountReimbursableEffective)
                                {
                                    changes.Add(new AuditDetailModel()
                                    {
                                        PropertyName = appManager.Translate("EXPENSE_AMOUNT_REIMBURSED", affectedUser.Culture),
                                        OldValue = context.FormatAmount(affectedUser, oldExpense.AmountReimbursableEffective, oldDevise),
                                        NewValue = context.FormatAmount(affectedUser, expense.AmountReimbursableEffective, newDevise)
                                    });
                                }
                            }
                            // A null IsReimbursable is displayed as YES on both sides, because of
                            // the ?? true fallback.
                            if (oldExpense.IsReimbursable != expense.IsReimbursable)
                            {
                                changes.Add(new AuditDetailModel()
                                {
                                    PropertyName = appManager.Translate("EXPENSE_REIMBURSABLE", affectedUser.Culture),
                                    OldValue = appManager.Translate((oldExpense.IsReimbursable ?? true) ? "YES" : "NO", affectedUser.Culture),
                                    NewValue = appManager.Translate((expense.IsReimbursable ?? true) ? "YES" : "NO", affectedUser.Culture)
                                });
                            }
                            // newReportName stays empty unless the expense moved to another
                            // report. The rejection check below depends on it, so rejection can
                            // only follow a move.
                            var newReportName = string.Empty;
                            if (oldExpense.ExpenseReportID != expense.ExpenseReportID)
                            {
                                // The new report is loaded by ExpenseReportID only. Its name is
                                // used both in the change entry and in the rejection message.
                                newReportName = reportManager.Get((int)expense.ExpenseReportID).Name;
                                changes.Add(new AuditDetailModel()
                                {
                                    PropertyName = appManager.Translate("EXPENSE_REPORT", affectedUser.Culture),
                                    OldValue = report.Name,
                                    NewValue = newReportName,
                                });
                            }
                            // No mail is sent when nothing tracked changed, even though the
                            // expense was saved.
                            if (changes.Any())
                            {
                                string ccList = string.Empty;
                                // The cc list is filled only for accounts listed in CommonHelper's
                                // account ID list; for every other account it stays empty.
                                if (CommonHelper.GalsabexAccountId.Contains(connectedUser.AccountID))
                                {
                                    ccList = CommonHelper.GALSABEXExpenseModificationMailToNotify;
                                }
                                // The subject line combines the expense reference with the
                                // category name translated into the affected user's culture.
                                // Changes and the expense UniqueID are passed so the mail can list
                                // each modification.
                                notificationService.SendExpenseModified(affectedUser.ID, affectedUser.Mail, affectedUser.Culture, expense.Reference + " - " + appManager.Translate(categoryProvider.GetCategory((int)expense.ExpenseCategoryID).TradCode, affectedUser.Culture), report.Name, connectedUser.DisplayName(), connectedUser.Mail, changes, ccList, expense.UniqueID);
                            }

                            // The count is read from the provider at this point, so it must
                            // already reflect the expense's new report for an emptied old report
                            // to be detected. The rejection message is formatted with the old and
                            // new report names. The rejecting user is resolved from RealUserMail
                            // when set, and is null otherwise.
                            if (expenseProvider.CountExpenses(new ExpenseQueryOptions {ReportID = report.ID }) == 0 && !string.IsNullOrEmpty(newReportName))
                            {
                                reportProvider.Reject(report.ID, string.Format(appManager.Translate("EXPENSE_REPORT_REJECTED_NO_EXPENSE", affectedUser.Culture),report.Name, newReportName), DateTime.Now, context.NewGuid(), string.IsNullOrEmpty(connectedUser.RealUserMail) ? null : userProvider.GetUser(connectedUser.RealUserMail, false)?.ID);
                            }
                        }
                    }
                }
            }
            // The creation branch is not restricted to the web context and does not check the
            // account type. It only needs a creation made by someone other than the affected user.
            if (oldExpense == null && expense.AffectedUserID != connectedUser.ID)
            {
                // The report is taken from ExpenseReportID, or from DetailExpenseReportID when the
                // former is null.
                var report = reportManager.Get((expense.ExpenseReportID ?? expense.DetailExpenseReportID).Value);

                if (report.GetActualStatus() > ExpenseStatusEnum.AccountizationDone)
                {
                    if (affectedUser == null)
                    {
                        affectedUser = userManager.GetUser(expense.AffectedUserID, true);
                    }
                    // The currency symbol and the affected user's long date format are looked up
                    // for display. If no format matches, ToString receives null and uses the
                    // default format; a null date yields a null value.
                    string devise = appManager.Devises.FirstOrDefault(d => d.ID == expense.DeviseID)?.Sigle;
                    var affectedUserDateFormat = appManager.DateFormats.FirstOrDefault(df => df.ID == affectedUser.DateFormatID)?.FormatLong;
                    // Unlike the edit branch, entries are pairs of an untranslated label key and a
                    // formatted value. The keys are passed as is to the notification service.
                    var changes = new List<Tuple<string, string>>();
                    changes.Add(new Tuple<string, string>("DATE", expense.ExpenseDate?.ToString(affectedUserDateFormat)));
                    // The description is added only when it is not blank, while the comment entry
                    // is always added, even when null.
                    if(!String.IsNullOrWhiteSpace(expense.Description))
                    {
                        changes.Add(new Tuple<string, string>("EXPENSE_DESCRIPTION", expense.Description));
                    }
                    changes.Add(new Tuple<string, string>("EXPENSE_AMOUNT_TAX_INCLUDED", context.FormatAmount(affectedUser, expense.AmountTTC, devise)));
                    changes.Add(new Tuple<string, string>("EXPENSE_COMMENT", expense.Comment));
                    // The reimbursable line is shown only for expense reports; mission orders and
                    // supplier invoices omit it.
                    if (report.ReportMasterType == obsario.Model.Enum.Constants.MasterTypes.Reports)
                    {
                        changes.Add(new Tuple<string, string>("EXPENSE_REIMBURSABLE", appManager.Translate((expense.IsReimbursable ?? true)? "YES" : "NO", affectedUser.Culture)));
                    }
                    // The category name is translated without passing the affected user's culture,
                    // unlike the YES/NO values above.
                    changes.Add(new Tuple<string, string>("EXPENSE_CATEGORY", appManager.Translate(categoryManager.GetCategory((int)expense.ExpenseCategoryID)?.TradCode)));

                    string masterTypeName = string.Empty;
                    // The document type name shown in the mail depends on the report master type.
                    // Mission orders use the connected user's custom singular name, translated for
                    // the affected user's culture and account.
                    switch(report.ReportMasterType)
                    {
                        case Constants.MasterTypes.MissionOrders:
                            masterTypeName = translationProvider.GetUserTranslation(connectedUser.MissionOrderSingularNameTradCode, affectedUser.Culture, affectedUser.AccountID);
                            break;

                        case Constants.MasterTypes.Reports:
                            masterTypeName = appManager.Translate("EXPENSE_REPORT");
                            break;

                        case Constants.MasterTypes.SupplierInvoices:
                            masterTypeName = appManager.Translate("SUPPLIER_INVOICE");
                            break;

                        default:
                            // Any other master type throws here, after the change list is built,
                            // so no creation notification is sent for it.
                            throw new NotImplementedException();
                    }

                    // The notification carries the report name, the creator's display name and
                    // mail, the change pairs and the master type, so the mail can name the kind of
                    // document.
                    notificationService.SendExpenseCreatedInValidation(affectedUser.ID, affectedUser.Mail, affectedUser.Culture, report.Name, connectedUser.DisplayName(), connectedUser.Mail, changes, report.ReportMasterType, masterTypeName);
                }
            }
        }
        #endregion
    }
}
