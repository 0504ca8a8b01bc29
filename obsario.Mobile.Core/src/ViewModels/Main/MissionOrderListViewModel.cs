/*
 * Supplies the element-list base view model with field-injected services through property
 * overrides, and selects mission orders as its report master type.
 */
using ZendaNoFramework;
using obsario.Manager;
using obsario.Mobile.Core.Services;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Main;

public class MissionOrderListViewModel : ElementListViewModel
{
    /// <summary>
    /// Nothing in this class assigns these fields; each override below returns whatever the
    /// InjectField attribute supplied.
    /// </summary>
    [InjectField] private ConnectedUser _connectedUser;
    [InjectField] private IAppManager _appManager;
    [InjectField] private In2fContext _context;
    [InjectField] private IReportManager _reportManager;
    [InjectField] private IAvailableAccountService _availableAccountService;

    protected override ConnectedUser connectedUser => _connectedUser;
    protected override IAppManager appManager => _appManager;
    protected override In2fContext context => _context;
    protected override IReportManager reportManager => _reportManager;
    /// <summary>
    /// No axe manager is injected here, so the base always receives null for it.
    /// </summary>
    protected override IAxeManager axeManager => null;
    protected override IAvailableAccountService availableAccountService => _availableAccountService;

    public override string ReportMasterType => "MissionOrders";
}
