using System.Reflection;
using MvvmCross.Views;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Tests.Managers;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ReferenceListTests
{
    /// <summary>
    /// The picker of an axis opened from an expense lists the axis' live values by name, and
    /// tapping one hands its ID back to the caller.
    /// </summary>
    [Fact]
    public async Task AxisValuePickerListsTheValuesAndReturnsThePick()
    {
        using var host = Screens.Open();
        var db = host.Db.Db;
        db.Insert(new E.Axe { ID = 10, SpecificCode = "Project", TradCode = "PROJECT", Type = "Dropdown", CompanyID = ManagerDb.CompanyID, UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 1, AxeID = 10, Code = "P1", TradCode = "Apollo", UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 2, AxeID = 10, Code = "P2", TradCode = "Gemini", UniqueID = Guid.NewGuid().ToString() });
        db.Insert(new E.AxeValeur { ID = 3, AxeID = 10, Code = "P3", TradCode = "Mercury", Deleted = DateTime.Now, UniqueID = Guid.NewGuid().ToString() });

        BaseAxeValeurListViewModel.NavigationResult picked = null;
        await Screens.Navigation.NavigateAsync<AxeValeurSelectListViewModel, BaseAxeValeurListViewModel.NavigationParameter, BaseAxeValeurListViewModel.NavigationResult>(
            new BaseAxeValeurListViewModel.NavigationParameter { AxeID = 10, FromExpense = true }, r => picked = r);
        var vm = Screens.Current<AxeValeurSelectListViewModel>();

        Assert.Equal(new[] { "Apollo", "Gemini" }, vm.AxeValeurs.Select(v => v.Name));
        Assert.False(vm.ShowNoValue);

        vm.ItemSelected.Execute(vm.AxeValeurs[1]);
        Assert.Equal(2, picked.AxeValeurID);
    }
}
