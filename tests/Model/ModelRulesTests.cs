/*
 * Tests of shared model rules: how a report's current status orders against other status codes,
 * and how the OCR category-detection flag resolves between the account mode and the user's own
 * choice.
 */
using System.Collections.Generic;
using obsario.Model;
using obsario.Provider;
using Xunit;

namespace obsario.Tests.Model;

public class ModelRulesTests
{
    [Fact]
    public void ReportWaitingForApprovalIsPastDraftAndBeforeAccounting()
    {
        // Only the second step is flagged IsActualStatus, so GetActualStatus must answer
        // WaitingApprobation.
        var report = new ExpenseReportModel
        {
            ExpenseReportValidationSteps = new List<ExpenseReportValidationStepModel>
            {
                new ExpenseReportValidationStepModel { Status = new StatusModel { Code = StatusCode.Submitted } },
                new ExpenseReportValidationStepModel { IsActualStatus = true, Status = new StatusModel { Code = StatusCode.WaitingApprobation } },
            }
        };

        var status = report.GetActualStatus();

        // The ordering checks pin the enum values: the waiting status lies above InProgress and
        // Open (10) and below Validated.
        Assert.True(status > StatusCode.InProgress);
        Assert.True((int)status > 10);
        Assert.True(status < StatusCode.Validated);
        // A report with no validation steps counts as Draft.
        Assert.Equal(StatusCode.Draft, new ExpenseReportModel().GetActualStatus());
        Assert.Equal(10, (int)StatusCode.Open);
    }

    [Fact]
    public void OcrCategoryDetectionFollowsTheAccountModeWhileTheUserHasNotChosen()
    {
        // With the account mode ActiveAndSwitchableByUser and no user parameter yet, detection is
        // on.
        var user = new ConnectedUser { AccountParams = new List<AccountParamModel> { new AccountParamModel { Key = "OcrAutoDetectCategories", Value = "ActiveAndSwitchableByUser" } } };
        Assert.True(user.IsOcrAutoDetectCategoriesEnabled);

        // Once the user has set the parameter, their "false" wins over the account mode.
        user.SetParameter(UserParameters.OcrAutoDetectCategories, "false");
        Assert.False(user.IsOcrAutoDetectCategoriesEnabled);
    }
}
