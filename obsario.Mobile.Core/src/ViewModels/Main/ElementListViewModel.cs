/*
 * Loads the user's reports for one master type from the report manager, keeps the ones that match
 * the stored filter, wraps each one as a ReportItem with its own open command, and offers commands
 * to open, create, export or delete reports and to turn shared receipts into an expense.
 * loadReports is the central refresh. It runs on start, after a sync, when the filter changes, and
 * when a report or expense screen returns. Creating or deleting a report edits the Reports
 * collection in place instead of replacing it, so those paths raise the count, empty and empty-tab
 * notifications themselves. Subclasses supply the managers, the current user and the master type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Commands;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Report;
using obsario.Model;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Main;

/// <summary>
/// The list of the user's reports of one master type (expense reports or mission orders), with a
/// running/paid/all filter, and the actions on a report: open, add an expense, export, delete.
/// </summary>
public abstract class ElementListViewModel : BaseViewModel
{
    /// <summary>
    /// loadReports replaces this collection as a whole through the Reports setter; create and
    /// delete edit it in place.
    /// </summary>
    private ObservableCollection<ReportItem> _Reports = new ObservableCollection<ReportItem>();
    /// <summary>
    /// Stays null until first read; the Filter getter then fills it from the settings.
    /// </summary>
    private string _Filter;
    private bool _IsNewMenuVisible;
    private bool _IsSharedReceiptsMenuVisible;
    private bool _Loading;

    protected abstract ConnectedUser connectedUser { get; }
    protected abstract IAppManager appManager { get; }
    protected abstract In2fContext context { get; }
    protected abstract IReportManager reportManager { get; }
    protected abstract IAxeManager axeManager { get; }
    protected abstract IAvailableAccountService availableAccountService { get; }

    /// <summary>
    /// "Reports" or "MissionOrders": which reports the list holds.
    /// </summary>
    public abstract string ReportMasterType { get; }

    /// <summary>
    /// These keys default to mission-order wording and are virtual, so a subclass can supply its
    /// own translation keys.
    /// </summary>
    protected virtual string ElementCountTrad => "MISSION_ORDER_COUNT";
    protected virtual string ElementCountSingularTrad => "MISSION_ORDER_COUNT_SINGULAR";
    protected virtual string NoElementInTabText => "NO_MISSION_ORDER_IN_TAB";

    public virtual string MenuReimbursed => CoreHelper.MobileStrings("MENU_VALIDATED");
    public virtual string EmptyViewTitle => CoreHelper.MobileStrings("EMPTY_MISSION_ORDER_LIST_TEXT");
    public virtual string EmptyViewSubtitle => CoreHelper.MobileStrings("TUTO_MISSION_ORDER_LIST_TEXT");

    /// <summary>
    /// Raised when a report is added at the top of the list, so the view can scroll to it.
    /// </summary>
    public event EventHandler OnNewItemAdded;

    public override bool AutoSync => true;

    public ObservableCollection<ReportItem> Reports
    {
        get => _Reports;
        set
        {
            _Reports = value;
            // ElementCount, IsEmpty and NoElementInTab are computed from Reports and have no
            // fields, so they must be re-announced whenever the collection is swapped.
            RaisePropertyChanged(() => Reports);
            RaisePropertyChanged(() => ElementCount);
            RaisePropertyChanged(() => IsEmpty);
            RaisePropertyChanged(() => NoElementInTab);
        }
    }

    /// <summary>
    /// "ALL", "PAID" or "RUNNING"; kept in the settings and applied at once.
    /// </summary>
    public string Filter
    {
        // If the stored setting is null, _Filter stays null and the setting is read again on the
        // next access.
        get => _Filter ??= AppSettings.ReportListFilter;
        set
        {
            // An unchanged value returns early, so a binding that echoes the same value causes no
            // settings write and no reload.
            if (_Filter == value)
                return;

            _Filter = value;
            AppSettings.ReportListFilter = value;
            RaisePropertyChanged(() => Filter);
            loadReports();
        }
    }

    public bool Loading
    {
        get => _Loading;
        set
        {
            _Loading = value;
            RaisePropertyChanged(() => Loading);
        }
    }

    /// <summary>
    /// A null collection counts as empty.
    /// </summary>
    public bool IsEmpty => Reports == null || !Reports.Any();

    public string ElementCount
    {
        get
        {
            int count = Reports?.Count ?? 0;
            // The plural key is used only above one, so zero takes the singular key. For example,
            // 3 reports give the plural text with "{{count}}" replaced by "3", and 0 gives the
            // singular text with "0".
            return appManager.Translate(count > 1 ? ElementCountTrad : ElementCountSingularTrad).Replace("{{count}}", count.ToString());
        }
    }

    /// <summary>
    /// When the list has items the text is empty, so the view shows nothing.
    /// </summary>
    public string NoElementInTab => IsEmpty ? appManager.Translate(NoElementInTabText) : string.Empty;

    public bool IsNewMenuVisible
    {
        get => _IsNewMenuVisible;
        set
        {
            _IsNewMenuVisible = value;
            RaisePropertyChanged(() => IsNewMenuVisible);
        }
    }

    public bool IsSharedReceiptsMenuVisible
    {
        get => _IsSharedReceiptsMenuVisible;
        set
        {
            _IsSharedReceiptsMenuVisible = value;
            RaisePropertyChanged(() => IsSharedReceiptsMenuVisible);
        }
    }

    public ICommand ToggleNewMenu => new MvxCommand(() => IsNewMenuVisible = !IsNewMenuVisible);

    public ICommand NewReport => new MvxCommand(() =>
    {
        IsNewMenuVisible = false;
        newReport();
    });

    /// <summary>
    /// The shared-receipts menu: the receipts shared from another app become an expense of the report tapped, or of a
    /// new report when none is. A submitted report takes no expense; the receipts stay queued.
    /// </summary>
    public ICommand AddSharedReceipts => new MvxAsyncCommand<ReportItem>(async item =>
    {
        // A null item means no report was tapped, and the `== true` check lets that case through
        // to creating a new report. On the alert, the menu stays open and nothing is dequeued.
        if (item?.IsSubmitted == true)
        {
            UserDialogs.Instance.Alert(new AlertConfig { Message = appManager.Translate("EXPENSE_DISABLED_SUBMITTED"), OkText = appManager.Translate("OK") });
            return;
        }

        IsSharedReceiptsMenuVisible = false;
        if (item == null)
            newReport(true);
        else
            await addSharedReceiptsAsync((int)item.ID);
    });

    /// <summary>
    /// Both this command and NewExpense open the same report edit screen by ID.
    /// </summary>
    public ICommand ReportSelected => new MvxCommand<ReportItem>(r => openReport(r.ID));

    public ICommand NewExpense => new MvxCommand<long>(id => openReport(id));

    /// <summary>
    /// The async lambda is not awaited by the command, so every export failure must be caught
    /// inside it.
    /// </summary>
    public ICommand Export => new MvxCommand<long>(async id =>
    {
        try
        {
            await CoreHelper.ExportToPdf((int)id, true);
        }
        catch (Exception ex)
        {
            // Only exceptions that are not obsarioException are logged; all of them go to
            // HandleException.
            if (!(ex is obsarioException))
                LogSelf();
            CoreHelper.HandleException(ex, true);
        }
    });

    public ICommand Delete => new MvxCommand<long>(id =>
    {
        // An ID that is not in the current list does nothing.
        var item = Reports.FirstOrDefault(r => r.ID == id);
        if (item == null)
            return;

        if (item.IsSubmitted)
        {
            UserDialogs.Instance.Alert(new AlertConfig { Message = appManager.Translate("EXPENSE_DISABLED_SUBMITTED"), OkText = appManager.Translate("OK") });
            return;
        }

        try
        {
            // The list changes only inside the callback given to DeleteReport. A sync is requested
            // first, then the item is removed on the main thread.
            CoreHelper.DeleteReport((int)id, () =>
            {
                RequestSync();
                InvokeOnMainThread(() =>
                {
                    Reports.Remove(item);
                    RaisePropertyChanged(() => ElementCount);
                    RaisePropertyChanged(() => IsEmpty);
                    RaisePropertyChanged(() => NoElementInTab);
                });
            });
        }
        catch (Exception ex)
        {
            if (!(ex is obsarioException))
                LogSelf();
            CoreHelper.HandleException(ex, true);
        }
    });

    protected override void StartSafeAsync()
    {
        // Any master type other than "MissionOrders" gets the expense-reports title.
        Title = appManager.Translate(ReportMasterType == "MissionOrders" ? "MISSION_ORDERS" : "EXPENSE_REPORTS");
        // The shared-receipts menu opens at start only if the handler already holds queued
        // receipts.
        IsSharedReceiptsMenuVisible = DC.Resolve<SharedReceiptHandler>().SharedReceiptsQueued;
        loadReports();
    }

    public override void onSyncDone(bool initial = false)
    {
        loadReports();
    }

    /// <summary>
    /// The user's reports of this master type, newest first; "PAID" keeps the paid ones,
    /// "RUNNING" the others.
    /// </summary>
    protected void loadReports()
    {
        // With no user or manager, the list is left as it is and Loading is not touched.
        if (connectedUser == null || reportManager == null)
            return;

        Loading = true;
        try
        {
            // Any filter other than "ALL" or "PAID" behaves as RUNNING, meaning status below Paid;
            // "PAID" keeps Paid and above. The sort uses OrderDate when ModificationDate is null.
            // The query runs on the calling thread; only the assignment is sent to the main
            // thread.
            var items = reportManager.GetModels(new ExpenseReportQueryOptions
                {
                    IncludeDeleted = false,
                    UserID = connectedUser.ID,
                    ReportMasterType = ReportMasterType
                })
                .Select(r => ReportItem.FromDisplayModel(r, context, connectedUser, appManager))
                .Where(r => Filter == "ALL"
                            || (Filter == "PAID" && r.StatusCode >= StatusCode.Paid)
                            || (Filter != "PAID" && r.StatusCode < StatusCode.Paid))
                .OrderByDescending(r => r.ModificationDate ?? r.OrderDate)
                .ToList();

            // The ID is copied into a local so each command opens its own report.
            foreach (var item in items)
            {
                var id = item.ID;
                item.Command = new MvxCommand(() => openReport(id));
            }

            // Assigning through the setter raises every derived notification at once.
            InvokeOnMainThread(() => Reports = new ObservableCollection<ReportItem>(items));
        }
        finally
        {
            // Loading is reset even if the query throws; the exception still propagates.
            Loading = false;
        }
    }

    private void openReport(long reportID)
    {
        // If the report is not in the list, it opens with report type 0 and a null status name.
        var item = Reports.FirstOrDefault(r => r.ID == reportID);

        // Whatever result the edit screen returns, the list is reloaded.
        ShowViewModelForResult<ReportEditViewModel, ReportEditViewModel.NavigationParameter, ReportEditViewModel.NavigationResult>(
            new ReportEditViewModel.NavigationParameter
            {
                ID = reportID,
                ReportTypeID = item?.ReportTypeID ?? 0,
                CurrentReportDisplayStatusName = item?.StatusName
            },
            r => loadReports());
    }

    /// <summary>
    /// A new report of the only type the user may create, or of the type picked from the list; it opens, or takes the
    /// shared receipts.
    /// </summary>
    private void newReport(bool withSharedReceipts = false)
    {
        // A type qualifies only if it is allowed, has CanCreateReport true (null counts as false)
        // and matches this list's master type.
        var types = reportManager.GetReportTypes(true)
            .Where(r => r.Allowed && r.CanCreateReport.GetValueOrDefault() && r.MasterType == ReportMasterType)
            .ToList();

        if (types.Count == 0)
        {
            UserDialogs.Instance.Alert(new AlertConfig { OkText = appManager.Translate("OK"), Message = appManager.Translate("NO_REPORT_TYPE_AVAILABLE_V2") });
            return;
        }

        if (types.Count == 1)
        {
            createReport(types[0].ID, withSharedReceipts);
            return;
        }

        // Cancel runs no action. Because the shared receipts are dequeued only later in
        // addSharedReceiptsAsync, they stay queued if the user cancels.
        UserDialogs.Instance.ActionSheet(new ActionSheetConfig
        {
            Title = appManager.Translate("EXPENSE_CATEGORY_REPORT_HINT_V2"),
            Options = types.Select(t => new ActionSheetOption(appManager.Translate(t.TradCode), () => createReport(t.ID, withSharedReceipts))).ToList(),
            Destructive = new ActionSheetOption(appManager.Translate("CANCEL"))
        });
    }

    private void createReport(int reportTypeID, bool withSharedReceipts)
    {
        // The representative is the real user's ID when the account service returns one, otherwise
        // null. A missing company ID becomes 0.
        var representantId = availableAccountService.GetRealUser()?.UserID;
        var report = reportManager.CreateReport(connectedUser.ID, representantId, connectedUser.CompanyID ?? default, reportTypeID, false);
        // The report is saved before GetModel reads it back, so the new item reflects the stored
        // report.
        reportManager.Save(report);

        var item = ReportItem.FromDisplayModel(reportManager.GetModel(report.ID), context, connectedUser, appManager);
        item.Command = new MvxCommand(() => openReport(item.ID));
        // Inserting at index 0 keeps the newest-first order without a reload, which is why the
        // notifications below are raised by hand.
        Reports.Insert(0, item);
        RaisePropertyChanged(() => ElementCount);
        RaisePropertyChanged(() => IsEmpty);
        RaisePropertyChanged(() => NoElementInTab);
        OnNewItemAdded?.Invoke(this, EventArgs.Empty);

        // The task is discarded. Failures inside addSharedReceiptsAsync's try block are handled
        // there.
        if (withSharedReceipts)
            _ = addSharedReceiptsAsync(report.ID);
        else
            openReport(report.ID);
    }

    /// <summary>
    /// The OCR assistant reads the first shared receipt for the category (or the user picks one), then the expense
    /// screen opens with it as its receipt and the other shared files as additional receipts. Without a category no
    /// expense screen opens.
    /// </summary>
    private async Task addSharedReceiptsAsync(int reportID)
    {
        // The receipts are taken off the queue here, before the report is read, so the early
        // returns below do not put them back.
        var receipts = DC.Resolve<SharedReceiptHandler>().DequeueSharedReceipts();
        if (!receipts.Any())
            return;

        try
        {
            var report = reportManager.Get(reportID);
            // Only the first receipt goes to the OCR assistant. The rest become additional
            // receipts.
            var ocrResult = await DC.Resolve<OcrAssistant>().RunAsync(report.ExpenseReportTypeID, receipts[0]);
            if (!ocrResult.ExpenseCategoryID.HasValue)
                return;

            // The list reloads whenever the expense screen returns.
            ShowViewModelForResult<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(
                new ExpenseEditViewModel.NavigationParameter
                {
                    CategoryID = ocrResult.ExpenseCategoryID.Value,
                    ReportID = report.ID,
                    ReportUniqueID = report.UniqueID,
                    ApplyOcrResult = AppSettings.OcrEnabled,
                    DocumentID = CoreHelper.OcrDocumentID,
                    AdditionalReceipts = receipts.Skip(1).ToList()
                },
                r => loadReports());
        }
        catch (Exception ex)
        {
            // The logging rule matches Export and Delete: only exceptions that are not
            // obsarioException are logged before handling.
            if (!(ex is obsarioException))
                LogSelf();
            CoreHelper.HandleException(ex, true);
        }
    }
}
