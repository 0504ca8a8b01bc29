/*
 * Specializes the shared element list view model for reports. It hands the injected services to
 * the base class through its overridden properties and sets the master type to "Reports". It also
 * names the translation keys the base class uses for counts, empty tabs, menu and empty-view text.
 */
using ZendaNoFramework;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Model;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Main;

public class ReportListViewModel : ElementListViewModel
{
    /// <summary>
    /// Filled by ZendaNoFramework field injection rather than through a constructor; each field
    /// reaches the base class only through its matching override below.
    /// </summary>
    [ZendaNoFramework.InjectField]
    private ConnectedUser _connectedUser;

    [ZendaNoFramework.InjectField]
    private IAppManager _appManager;

    [ZendaNoFramework.InjectField]
    private In2fContext _context;

    [ZendaNoFramework.InjectField]
    private IReportManager _reportManager;

    [ZendaNoFramework.InjectField]
    private IAxeManager _axeManager;

    [ZendaNoFramework.InjectField]
    private IAvailableAccountService _availableAccountService;

    protected override ConnectedUser connectedUser => _connectedUser;
    protected override IAppManager appManager => _appManager;
    protected override In2fContext context => _context;
    protected override IReportManager reportManager => _reportManager;
    protected override IAxeManager axeManager => _axeManager;
    protected override IAvailableAccountService availableAccountService => _availableAccountService;
    /// <summary>
    /// Any value other than "MissionOrders" makes ReportItem use expense wording rather than
    /// mission-order wording.
    /// </summary>
    public override string ReportMasterType => "Reports";
    /// <summary>
    /// These are translation keys, not display text; the base class resolves them.
    /// </summary>
    protected override string ElementCountTrad => "REPORT_COUNT";
    protected override string ElementCountSingularTrad => "REPORT_COUNT_SINGULAR";
    protected override string NoElementInTabText => "NO_REPORT_IN_TAB";

    public override string MenuReimbursed => CoreHelper.MobileStrings("MENU_REIMBURSED");

    public override string EmptyViewTitle => CoreHelper.MobileStrings("EMPTY_REPORT_LIST_TEXT2");

    public override string EmptyViewSubtitle => CoreHelper.MobileStrings("TUTO_REPORT_LIST_TEXT3");

}
