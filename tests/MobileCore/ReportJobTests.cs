using Acr.UserDialogs;
using obsario.Manager;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.Report;
using obsario.Model;
using obsario.Model.Models;
using obsario.Tests.Managers;
using Xunit;
using E = obsario.Mobile.Provider.DbEntities;

namespace obsario.Tests.MobileCore;

[Collection("ZendaNo.DefaultContainer")]
public class ReportJobTests
{
    /// <summary>
    /// New report from the list opens its screen; Submit, once confirmed, moves it to Submitted,
    /// and Recall, once confirmed, back to Draft.
    /// </summary>
    [Fact]
    public async Task ReportIsCreatedSubmittedAndRecalled()
    {
        using var host = Screens.Open();
        host.Db.Db.Execute("update ExpenseReportTypes set CanCreateReport = 1");

        await Screens.Navigation.Navigate<ReportListViewModel>();
        var list = Screens.Current<ReportListViewModel>();
        list.NewReport.Execute(null);
        var screen = await Screens.Started<ReportEditViewModel>();

        var reportManager = host.Db.Resolve<IReportManager>();
        var report = reportManager.Get((int)Assert.Single(list.Reports).ID);
        Assert.Equal(StatusCode.Draft, status(host, report.ID));
        // An expense in it, as the expense screen saves one.
        var expenses = host.Db.Resolve<IExpenseManager>();
        expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 40m, ExpenseDate = DateTime.Today }));

        screen.Submit.Execute(null);
        confirm();
        await Screens.Until(() => status(host, report.ID) == StatusCode.Submitted);

        screen.Recall.Execute(null);
        confirm();
        Assert.Equal(StatusCode.Draft, status(host, report.ID));
    }

    /// <summary>
    /// A new report is a draft its owner edits: the advance actions offer assigning a manual advance, the
    /// assignment screen's switch for Anna's advance is enabled, and Validate gives the report its amount.
    /// </summary>
    [Fact]
    public async Task ManualAdvanceIsAssignedToTheReportBeingEdited()
    {
        await using var host = await ServerAppHost.StartAsync();
        await host.SignInAsync();
        var list = (ReportListViewModel)ServerAppHost.Screen;
        list.NewReport.Execute(null);
        var report = (ReportEditViewModel)await ServerAppHost.ScreenAsync<ReportEditViewModel>(list);

        report.OpenAdvancePaymentActions.Execute(null);
        await Screens.Until(() => UserDialogs.Host.OpenDialogs.Any(d => d.Buttons.Contains("ADVANCE_PAYMENT_ACTIONS_MANUAL_ASSIGN_NEW")));
        UserDialogs.Host.OpenDialogs.Last(d => d.Buttons.Contains("ADVANCE_PAYMENT_ACTIONS_MANUAL_ASSIGN_NEW")).Press("ADVANCE_PAYMENT_ACTIONS_MANUAL_ASSIGN_NEW");
        var assignment = (ReportAdvancePaymentAffectationViewModel)await ServerAppHost.ScreenAsync<ReportAdvancePaymentAffectationViewModel>(report);
        var advance = Assert.Single(assignment.AdvancePaymentAffectations);
        Assert.True(advance.CanAffect);
        advance.IsAffected = true;
        assignment.Validate.Execute(null);

        await Screens.Until(() => report.ReportAdvanceAmount == 200m);
    }

    /// <summary>
    /// A report whose expense has a PDF receipt, exported to PDF: the export takes in the
    /// receipt's page and afterwards nothing holds the receipt file open.
    /// </summary>
    [Fact]
    public async Task ReportExportedToPdfTakesInItsPdfReceiptAndLetsGoOfTheFile()
    {
        using var host = Screens.Open();
        var files = System.Reflection.DispatchProxy.Create<obsario.Services.IFileSystemService, NativeFiles>();
        host.Db.Container.Register<obsario.Services.IFileSystemService>().LifestyleSingleton().ConstructedBy(() => files);
        var receipt = Path.Combine(Path.GetTempPath(), "obsario_receipt_" + Guid.NewGuid().ToString("N") + ".pdf");
        var receiptPdf = new Mivoza.Pdf.PdfFixedDocument();
        receiptPdf.Pages.Add().Graphics.DrawString("Taxi Gare de Lyon", new Mivoza.Pdf.Graphics.PdfStandardFont(Mivoza.Pdf.Graphics.PdfStandardFontFace.Helvetica, 12), new Mivoza.Pdf.Graphics.PdfBrush(), 50, 50);
        using (var file = File.Create(receipt))
            receiptPdf.Save(file);
        var report = ManagerTests.newReport(host.Db);
        var expenses = host.Db.Resolve<IExpenseManager>();
        var expense = expenses.Save(await expenses.CreateExpense(ManagerDb.UserID, report.ID, 1, new CreateExpenseTemplate { ExpenseType = "Expense", DeviseID = ManagerDb.Euro, AmountTTC = 31.2m, ExpenseDate = DateTime.Today }))[0];
        host.Db.Db.Insert(new E.Document { ID = "doc-1", Filename = receipt, Type = "Pdf", UploadDate = DateTime.Now });
        host.Db.Db.Insert(new E.Receipt { ID = 1, ExpenseID = expense.ID, Size = "Full", Document_ID = "doc-1" });

        var exports = host.Db.Resolve<IExportManager>();
        // No collection runs until the file is opened again, so only the export itself can have let go of it.
        Assert.True(GC.TryStartNoGCRegion(200_000_000));
        var export = Assert.Single(exports.GetPDFReports(new List<int> { report.ID }));
        using (File.Open(receipt, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
        if (System.Runtime.GCSettings.LatencyMode == System.Runtime.GCLatencyMode.NoGCRegion)
            GC.EndNoGCRegion();

        using var pdf = UglyToad.PdfPig.PdfDocument.Open(((MemoryStream)export.Stream).ToArray());
        Assert.Contains("Taxi Gare de Lyon", string.Join(" ", pdf.GetPages().Select(p => p.Text)));
        File.Delete(receipt);
    }

    /// <summary>obsario.Mobile.Droid's file system service, which this build lacks: a path is its own native path.</summary>
    public class NativeFiles : ManagerDb.DefaultAnswers
    {
        protected override object Invoke(System.Reflection.MethodInfo method, object[] args) => method.Name == "NativePath" ? args[0] : base.Invoke(method, args);
    }

    static void confirm() => UserDialogs.Host.OpenDialogs.Last(d => d.Kind == DialogKind.Confirm).Press(0);

    static StatusCode status(MobileCoreHost host, long reportID) =>
        host.Db.Resolve<IReportManager>().GetModel((int)reportID).StatusCode;
}
