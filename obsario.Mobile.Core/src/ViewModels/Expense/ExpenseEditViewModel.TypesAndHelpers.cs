/*
 * Holds the expense edit view model's navigation contracts, small data holders for limits, flat
 * rates, errors and fuel, and predicate helpers used by the rest of the class. The navigation
 * parameter carries identifiers, cache keys and flags into the screen, and the result carries back
 * the outcome, the expense ID, modified expenses and a cache key. The helper methods read instance
 * state (categ, expense, connectedUser, the stored axe IDs), so those fields must already be set
 * when the helpers run. The two lock objects are static and are shared by every instance.
 */
using ZendaNoFramework;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.EnumLibelle;
using obsario.Mobile.Core.Assets;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Models;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Provider.ViewModels;
using obsario.Mobile.Provider.Views;
using obsario.Resources;
using telveTor.MvvmCross.Validator;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;

namespace obsario.Mobile.Core.ViewModels.Expense
{
#pragma warning disable SA1623 // The property's documentation summary text should begin with: `Gets or sets`
    public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel, INotifyPropertyChanged
#pragma warning restore SA1623 // The property's documentation summary text should begin with: `Gets or sets`
    {
        /// <summary>
        /// Opening input of the screen; expense and report each come as both an integer ID and a
        /// unique string ID.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public int CategoryID { get; set; }
            public int ExpenseID { get; set; }
            public string ExpenseUniqueID { get; set; }
            public int ReportID { get; set; }
            public string ReportUniqueID { get; set; }
            public bool EditDisabled { get; set; }
            public bool ApplyOcrResult { get; set; }
            public string DocumentID { get; set; }
            public string ExpenseCacheKey { get; set; }
            public string TransactionCacheKey { get; set; }
            public string ExpensePendingCacheKey { get; set; }
            public bool ReportSubmited { get; set; }
            public bool SyncErrorReport { get; set; }
            public List<string> AdditionalReceipts { get; set; }
            /// <summary>
            /// Unlike the other properties, this setter is internal, so only code in this assembly
            /// can assign it.
            /// </summary>
            public string PaymentReceivedKey { get; internal set; }
            public bool LinkTransaction { get; set; }
            public CardTransactionPaymentDetail cardTransactionPaymentDetail { get; set; }
        }

        /// <summary>
        /// Returned when the screen closes.
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public long ExpenseID { get; set; }
            public List<ExpenseModel> ModifiedExpenses { get; set; }
            public string ExpenseCacheKey { get; set; }
        }

        public class ExpenseDeviseModel : DeviseModel
        {
            /// <summary>
            /// Copies six identity and display fields from an existing currency; ForeignCurrency
            /// and IsAction stay false unless set afterwards.
            /// </summary>
            public ExpenseDeviseModel(DeviseModel d)
            {
                Code = d.Code;
                CodeISO = d.CodeISO;
                ID = d.ID;
                Libelle = d.Libelle;
                Sigle = d.Sigle;
                UniqueID = d.UniqueID;
            }
            public bool ForeignCurrency { get; set; }
            public bool IsAction { get; set; }
        }

        /// <summary>
        /// Implements ICategoryLimit; the nullable members let a limit omit a proportional cap or
        /// an axe-specific scope.
        /// </summary>
        private sealed class ExpenseLimit : ICategoryLimit
        {
            public string Period { get; set; }
            public decimal MaxAmount { get; set; }
            public decimal AvgAmount { get; set; }
            public decimal BaseAmount { get; set; }
            public bool Alert { get; set; }
            public string RuleUniqueID { get; set; }
            public decimal CurrentAmount { get; set; }
            public decimal? MaxProportionalAmount { get; set; }
            public int? AxeValeurID { get; set; }
            public int? SpecificAxeID { get; set; }
            public AxeModel SpecificAxe { get; set; }
            public string SpecificValue { get; set; }
        }

        /// <summary>
        /// An amount paired with an optional axe value.
        /// </summary>
        private sealed class ExpenseForfeit
        {
            public decimal Amount { get; set; }
            public int? AxeValeurID { get; set; }
        }

        public class ErrorMessage
        {
            public string Message { get; set; }
            public bool Alert { get; set; }
            public bool IsMaxOccurence { get; set; }
            public bool IsFlatRate { get; set; }
        }

        private sealed class FuelInfo
        {
            public int VehicleID { get; set; }
            public int? Distance { get; set; }
        }

        /// <summary>
        /// True only when the category has a "Receipt" axe marked "Mandatory" with a positive
        /// amount, _AdditionalReceipt is set, and the entered amount is blank or below that amount
        /// in company currency. Example: receipt amount 20 and rate 1.1 give 22, so AmountTTC "15"
        /// returns true and "25" returns false.
        /// </summary>
        private bool paymentMethodAlertHidden()
        {
            // Only the first matching status is used; later duplicates are ignored.
            var re = categ.AxeStatus.FirstOrDefault((AxeStatusInCategModel st) => st.Axe.SpecificCode == "Receipt");

            // Any of these missing conditions ends the check with false before the amount is read.
            if (re == null || re.Status != "Mandatory" || !_AdditionalReceipt)
            {
                return false;
            }

            if (re.Amount != null && re.Amount > 0)
            {
                if (string.IsNullOrWhiteSpace(AmountTTC))
                {
                    return true;
                }
                else
                {
                    // Text that does not convert counts as 0, so it falls below any positive
                    // threshold and returns true.
                    return (DecimalHelper.ToDecimal(AmountTTC) ?? 0) < (re.Amount * expense.ImputCompanyDeviseConvRate);
                }
            }
            return false;
        }
        private static readonly object axeCompLocker = new object();
        private static readonly object axeSpeLocker = new object();

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is two alternatives: a counter or
        /// fuel-counter field of this category type under IsFenraren, or any non-deleted field of
        /// this category type that is not one of the fields listed below.
        /// </summary>
        private bool IsEditableAxeStatus(AxeStatusInCategModel st) => CoreHelper.IsFenraren()
            && st.Axe.CategTypeSpecific == categ.Type
            && (st.Axe.CategTypeSpecificCode == "AxeCatSpeCompteur" || st.Axe.CategTypeSpecificCode == "AxeCatSpeFuelCompteur")
            || !st.Axe.Deleted.HasValue
            && !(st.Status == "Hidden" && !st.Axe.ApplyDefaultAxeValueIfStatusHidden.GetValueOrDefault())
            && st.Axe.CategTypeSpecific == categ.Type
            && st.Axe.SpecificCode != "Receipt"
            && st.Axe.SpecificCode != "Comment"
            && st.Axe.SpecificCode != "Description"
            && st.Axe.SpecificCode != "Rebillable"
            && st.Axe.SpecificCode != "Reimbursable"
            && st.Axe.SpecificCode != "PaymentMethod"
            && st.Axe.SpecificCode != "Tax"
            && st.Axe.SpecificCode != "Date"
            && st.Axe.SpecificCode != "AmountTTC"
            && st.Axe.CategTypeSpecificCode != "AxeCatSpeRoadVehicule";

        /// <summary>
        /// Builds a fresh status object so changes made through the drawer do not alter the source
        /// status, although Axe and Category are still shared references. The value starts with
        /// only its AxeID. The two callbacks read expense and ExpenseDate when invoked, so they
        /// return current values, not those at creation.
        /// </summary>
        private AxeDrawer CreateAxeDrawer(AxeStatusInCategModel st) => new AxeDrawer(DC, blackColor)
        {
            AxeStatus = new AxeStatusInCategModel
            {
                Amount = st.Amount,
                Axe = st.Axe,
                AxeID = st.AxeID,
                Category = st.Category,
                DefaultRebillableValue = st.DefaultRebillableValue,
                DefaultValue = st.DefaultValue,
                DeviseID = st.DeviseID,
                ExpenseCategoryID = st.ExpenseCategoryID,
                ForcedReimbursableValue = st.ForcedReimbursableValue,
                ID = st.ID,
                PrefillAxeValeurID = st.PrefillAxeValeurID,
                PrefillType = st.PrefillType,
                ShowGMapsAlert = st.ShowGMapsAlert,
                Status = st.Status
            },
            Valeur = new ExpensesAxesValeurModel
            {
                AxeID = st.AxeID
            },
            onRequestExpenseUniqueID = () => expense?.UniqueID,
            onRequestExpenseDate = () => ExpenseDate
        };

        /// <summary>
        /// When paymentMethodAxe is null the comparison is against null and never matches.
        /// </summary>
        private bool IsPaymentMethodAxeValue(Tuple<int, AxeValeurModel> r) => r.Item1 == paymentMethodAxe?.ID;

        /// <summary>
        /// The count must be non-empty and not exactly "0"; the short-circuit means the per diem
        /// variable chain is dereferenced only when a count is present.
        /// </summary>
        internal static bool HasPerDiemDeductionOfType(CoreHelper.OptionalVariable optionalVariable, string type) =>
            !string.IsNullOrEmpty(optionalVariable.PerDiemDeductionCount)
            && optionalVariable.PerDiemDeductionCount != "0"
            && optionalVariable.ExpensePerDiemVariableAmount.PerDiemVariable.Type == type;

        /// <summary>
        /// These compare against axe IDs stored on the instance, so they reflect whatever IDs are
        /// set when called.
        /// </summary>
        private bool IsAxeFrom(AxeDrawer ac) => ac.AxeStatus.AxeID == axeFromId;
        private bool IsAxeTo(AxeDrawer ac) => ac.AxeStatus.AxeID == axeToId;
        private bool IsAxeTimeType(ExpensesAxesValeurModel eav) => eav.AxeID == axeTimeTypeId;
        private bool IsUserDateFormat(DateFormatModel df) => df.ID == connectedUser.DateFormatID;
        /// <summary>
        /// Reads TaxAutoCalculationID.Value for each tax type, so it requires the category to have
        /// that ID set.
        /// </summary>
        private bool IsAutoCalculationTaxType(TaxTypeModel tt) => tt.ID == categ.TaxAutoCalculationID.Value;
        /// <summary>
        /// A missing expense date falls back to today; a rate applies when it starts on or before
        /// that date, so a rate from the 1st applies to an expense on the 5th.
        /// </summary>
        private bool IsTaxRateApplicable(TaxRateModel ra) => ra.AppliesFrom <= expense.ExpenseDate.GetValueOrDefault(DateTime.Today);
    }
}
