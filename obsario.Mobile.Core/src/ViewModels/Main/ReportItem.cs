/*
 * Builds the display data for one report row from a ReportDisplayModel. FromDisplayModel picks
 * singular or plural translation keys, and mission-order or expense wording when the master type
 * is "MissionOrders". It formats amounts for the connected user and derives the show and alert
 * flags. IsEqual then compares two built rows field by field. Only Name raises a change
 * notification; the other properties are plain auto-properties.
 */
using System.Drawing;
using Color = System.Drawing.Color;
using System.Windows.Input;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using obsario.Mobile.Core.Helpers;
using obsario.Manager;

namespace obsario.Mobile.Core.ViewModels.Main;
public class ReportItem : obsarioModel
{
	/// <summary>
	/// Starts empty, so Name reads as an empty string rather than null until it is assigned.
	/// </summary>
	private string _Name = string.Empty;

	public long ID { get; set; }
	public string Name
	{
		get
		{
			return _Name;
		}
		set
		{
			_Name = value;
			// Bound views are told only about Name changes; setting any other property after
			// binding does not notify them.
			RaisePropertyChanged(() => Name);
		}
	}
	public DateTime? OrderDate { get; set; }
	public DateTime? ModificationDate { get; set; }
	public string Amount { get; set; }
	/// <summary>
	/// The private setter means AmountDecimal is set only inside this class, here by
	/// FromDisplayModel.
	/// </summary>
	public decimal? AmountDecimal { get; private set; }
	public string ReimbursedAmount { get; set; }
	public bool ShowReimbursedAmount { get; set; }
	public string IncompleteCount { get; set; }
	public bool ShowIncomplete { get; set; }
    public bool ShowAdvanceRequestAmount { get; set; }
    public string AdvanceRequestAmount { get; set; }
    public StatusCode StatusCode { get; set; }
    public string StatusName { get; set; }
    public string ExpensesCount { get; set; }
    /// <summary>
    /// Compares the enum's numeric values, so every status whose value is above Draft counts as
    /// submitted; this depends on the order of StatusCode values.
    /// </summary>
    public bool IsSubmitted { get { return (int)StatusCode > (int)StatusCode.Draft; } }
    public Color StatusColor { get; set; }    
    public int Comments { get; set; }
    public bool BlockingAlert { get; set; }
    public bool WarningAlert { get; set; }
    public bool  ExpensesRefusedAlert { get; set; }
    public ICommand? Command { get; set; }
    public int ReportTypeID { get; set; }
    public string NewReportOrExpenseHint { get; set; }

    public static ReportItem FromDisplayModel(ReportDisplayModel r, In2fContext context, ConnectedUser connectedUser, IAppManager appManager)
    {
        // Plural keys are chosen only when a count exceeds 1. For example, 3 expenses use
        // "COUNT_EXPENSES" with "{{count}}" replaced by "3", while 0 or 1 use the singular key.
        string expenseCountKey = r.ReportMasterType == "MissionOrders" ? "COUNT_EXPENSE_REQUEST" : "COUNT_EXPENSE";
        string expensesCountKey = r.ReportMasterType == "MissionOrders" ? "COUNT_EXPENSE_REQUESTS" : "COUNT_EXPENSES";
        string incompleteCountKey = r.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_INCOMPLETE_COUNT" : "EXPENSE_REPORT_INCOMPLETE_COUNT";
        string incompletesCountKey = r.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_INCOMPLETE_COUNT_S" : "EXPENSE_REPORT_INCOMPLETE_COUNT_S";

        // Lifted comparisons on nullable counts yield false for null. WarningAlert is suppressed
        // whenever a blocking alert exists: BlockingAlert 2 and WarningAlert 1 give BlockingAlert
        // true, WarningAlert false. ShowReimbursedAmount is true whenever the reimbursed amount
        // differs from the total, including when only one of them is null. AdvanceRequestAmount
        // holds just the translated label, not an amount.
        ReportItem res = new()
        {
            ID = r.ID,
            Name = r.Name,
            AmountDecimal = r.AmountTTC,
            Amount = context.FormatAmount(connectedUser, r.AmountTTC, r.Currency),
            ExpensesCount = appManager.Translate(r.ExpensesCount > 1 ? expensesCountKey : expenseCountKey).Replace("{{count}}", r.ExpensesCount.ToString()),
            IncompleteCount = appManager.Translate(r.IncompleteCount > 1 ? incompletesCountKey : incompleteCountKey).Replace("{{count}}", r.IncompleteCount.ToString()),
            ShowIncomplete = r.IncompleteCount > 0,
            StatusCode = r.StatusCode,
            ReimbursedAmount = appManager.Translate("EXPENSE_AMOUNT_REIMBURSED") + " : " + context.FormatAmount(connectedUser, r.AmountReimbursed, r.Currency),
            ShowReimbursedAmount = !(r.AmountReimbursed == r.AmountTTC),
            StatusColor = CoreHelper.GetStatusColor(r.StatusCode),
            BlockingAlert = r.BlockingAlert > 0,
            WarningAlert = r.WarningAlert > 0 && (r.BlockingAlert ?? 0) == 0,
            ExpensesRefusedAlert = r.RefusedExpensesCount > 0,
            Comments = r.Comments ?? 0,
            StatusName = r.StatusName,
            OrderDate = r.MaxDate,
            ModificationDate = r.ModificationDate,
            ReportTypeID = r.ExpenseReportTypeID,
            ShowAdvanceRequestAmount = (r.AdvanceRequestAmount ?? 0) > 0,
            AdvanceRequestAmount = appManager.Translate("ADVANCE_PAYMENT_REQUEST"),
            NewReportOrExpenseHint = r.ReportMasterType == "MissionOrders" ? MobileStrings.NEW_REPORT_OR_EXPENSE_EXPENSE_REQUEST_HINT : MobileStrings.NEW_REPORT_OR_EXPENSE_EXPENSE_HINT
        };

        return res;
    }

    /// <summary>
    /// Compares each field listed here, so StatusName, StatusColor, ExpensesRefusedAlert, Command
    /// and NewReportOrExpenseHint do not affect the result. IsSubmitted is compared through
    /// StatusCode.
    /// </summary>
    public bool IsEqual(ReportItem item2) => item2.Name == this.Name
                        && item2.ExpensesCount == this.ExpensesCount
                        && item2.AdvanceRequestAmount == this.AdvanceRequestAmount
                        && item2.Amount == this.Amount
                        && item2.AmountDecimal == this.AmountDecimal
                        && item2.BlockingAlert == this.BlockingAlert
                        && item2.Comments == this.Comments
                        && item2.ID == this.ID
                        && item2.IncompleteCount == this.IncompleteCount
                        && item2.IsSubmitted == this.IsSubmitted
                        && item2.ModificationDate == this.ModificationDate
                        && item2.OrderDate == this.OrderDate
                        && item2.ReimbursedAmount == this.ReimbursedAmount
                        && item2.ReportTypeID == this.ReportTypeID
                        && item2.ShowAdvanceRequestAmount == this.ShowAdvanceRequestAmount
                        && item2.ShowIncomplete == this.ShowIncomplete
                        && item2.ShowReimbursedAmount == this.ShowReimbursedAmount
                        && item2.StatusCode == this.StatusCode
                        && item2.WarningAlert == this.WarningAlert;
}
