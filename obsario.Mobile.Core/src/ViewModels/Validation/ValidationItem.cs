using System;
using System.Drawing;
using Color = System.Drawing.Color;
using Humanizer;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Validation
{
    /// <summary>
    /// One row of the approval list, built from a report summary with display strings, alert flags
    /// and advance-request data.
    /// </summary>
    public class ValidationItem : obsarioModel
    {

        private string _Name = string.Empty;
        public long ID { get; set; }

        public DateTime? OrderDate { get; set; }
        public string Amount { get; set; }

        public string ExpensesCount { get; set; }

        public int ReportTypeID { get; set; }

        public int? AffectedUserID { get; set; }
        
        public long CompanyDeviseID { get; set; }

        public string UserName { get; set; }

        public string SubmittedSince { get; set; }

        public string Name
        {
        	get { return _Name; }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }
		
		public StatusCode StatusCode { get; private set; }

        public Color SubmittedColor { get; set; }

        public bool AlertBlocking { get; set; }

        public bool AlertClone { get; set; }

        public bool AlertDayOff { get; set; }

        public bool AlertTaxe { get; set; }

        public bool AlertRefusedExpenses { get; set; }

		public bool HasRebillable { get; set; }

		public bool HasComment { get; set; }

        public bool AlertPerDiemMeal { get; set; }
        
        public bool AlertAiDocuments { get; set; }

        public int? NextStepID { get; set; }

        public decimal? AdvanceRequestAmount { get; set; }

        public string AdvanceRequestCurrency { get; set; }

        public string AdvanceRequestComment { get; set; }

        public decimal? AdvanceRequestUpdatedAmount { get; set; }

        public string AdvanceRequestUpdatedComment { get; set; }

        public DateTime? AdvanceRequestUpdatedDate { get; set; }
        
        public int? AdvanceRequestUpdatedByID { get; set; }

        public bool? AdvancePaymentRequestActivated { get; set; }

        public bool AlertVehicleStatus { get; private set; }

        public string ReportMasterType { get; set; }
        public int? ValidationStepRemaining { get; set; }
        
        /// <summary>
        /// Maps a report summary to a list row; aiGenerated is passed in by the caller and is not
        /// read from the summary.
        /// </summary>
        public static ValidationItem FromDisplayModel(ReportDisplayModel r, In2fContext context, ConnectedUser connectedUser, IAppManager appManager, bool aiGenerated)
        {
            // Mission-order reports count expense requests, while every other report counts
            // expenses.
            string strExpenseRequestCount = r.ReportMasterType == "MissionOrders" ? "COUNT_EXPENSE_REQUEST" : "COUNT_EXPENSE";
            string strExpenseRequestCount_Plural = r.ReportMasterType == "MissionOrders" ? "COUNT_EXPENSE_REQUESTS" : "COUNT_EXPENSES";

            // ExpensesCount uses the plural key only above 1, so 0 and 1 both take the singular
            // key, with {{count}} replaced by the number. SubmittedSince is left empty when
            // ValidationDate is null; for example, submitted three days ago gives the
            // translated prefix followed by "3 days". SubmittedColor turns to the danger colour
            // once submission is more than 7 days old; a null date compares false and stays at the
            // info colour.
            var item = new ValidationItem
            {
                ID = r.ID,
                Name = "#" + r.ReportNumber + " - " + r.Name,
                Amount = context.FormatAmount(connectedUser, r.AmountTTC, r.Currency),
                ExpensesCount = appManager.Translate(r.ExpensesCount > 1 ? strExpenseRequestCount_Plural : strExpenseRequestCount)
                        .Replace("{{count}}", r.ExpensesCount.ToString()),
                OrderDate = r.MaxDate,
                ReportTypeID = r.ExpenseReportTypeID,
                UserName = string.IsNullOrEmpty(r.AffectedUserName) ? r.AffectedUserMail : r.AffectedUserName,
                SubmittedSince = r.ValidationDate.HasValue
                    ? appManager.Translate("REPORT_SUBMITTED_SINCE") + " " + (DateTime.Now - r.ValidationDate)
                        .Value.Humanize()
                    : string.Empty,
                SubmittedColor = CoreHelper.GetColor(r.ValidationDate < DateTime.Now.AddDays(-7)
                    ? CoreHelper.ColorDanger
                    : CoreHelper.ColorInfo),
                AlertTaxe = r.AlertVatCount > 0,
                AlertDayOff = r.AlertDayOffCount > 0,
                AlertClone = r.AlertCloneCount > 0,
                AlertPerDiemMeal = r.AlertPerDiemMealCount > 0,
                AlertBlocking = r.BlockingAlert > 0,
                AlertVehicleStatus = r.AlertVehicleStatusCount > 0,
                HasComment = r.Comments > 0,
                HasRebillable = r.RebillableCount > 0,
                AdvanceRequestAmount = r.AdvanceRequestAmount,
                AdvanceRequestCurrency = r.AdvanceRequestCurrency,
                AdvanceRequestComment = r.AdvanceRequestComment,
                AdvancePaymentRequestActivated = r.AdvancePaymentRequestActivated,
                AffectedUserID = r.AffectedUserID,
                CompanyDeviseID = r.CompanyDeviseID,
                StatusCode = r.StatusCode,
                AdvanceRequestUpdatedAmount = r.AdvanceRequestUpdatedAmount,
                AdvanceRequestUpdatedComment = r.AdvanceRequestUpdatedComment,
                AdvanceRequestUpdatedDate = r.AdvanceRequestUpdatedDate,
                AdvanceRequestUpdatedByID = r.AdvanceRequestUpdatedByID,
                ReportMasterType = r.ReportMasterType,
                NextStepID = r.NextStepID,
                ValidationStepRemaining = r.ValidationStepRemaining,
                AlertRefusedExpenses = r.RefusedExpensesCount > 0,
                AlertAiDocuments = aiGenerated
            };

            return item;
        }
    }
}
