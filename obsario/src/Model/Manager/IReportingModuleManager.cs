/*
 * Returns custom reporting files for an account, either by a unique identifier or by account id
 * with an app module; both also take the account unique id.
 */
using obsario.Model.Models.AccountingAllocationRule;
using obsario.Model.Models.CategoryAxeValueLimits;
using System.Collections.Generic;

namespace obsario.Model.Manager
{
    public interface IReportingModuleManager
    {
        List<ReportingFileModel> GetCustomReportingModules(int uniqueIdentifier, string accountUniqueId);

        List<ReportingFileModel> GetCustomReportingModulesByAccountId(int accountId, string accountUniqueId, AppModules appModule);
    }
}
