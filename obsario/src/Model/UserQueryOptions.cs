/*
 * Criteria for user searches: role-only flags, company and manager scoping, a predicate and mail,
 * deletion switches, Start/Limit paging, allowed companies and states, a permission filter, and
 * flags choosing which related data to include.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class UserQueryOptions
{
    /// <summary>
    /// ComptableOrManager and the Include* flags further down are plain bools, false unless set.
    /// Most other filters are nullable, so for them unset stays distinct from false.
    /// </summary>
    public bool ComptableOrManager { get; set; }
    public bool? IncludeRole { get; set; }
    public bool? OnlyCreator { get; set; }
    public bool? OnlyManager { get; set; }
    public bool? OnlyComptable { get; set; }
    public bool? OnlyVerifier { get; set; }
    public bool? OnlyAdmin { get; set; }
    public int? CompanyID { get; set; }
    public int? ManagerID { get; set; }
    public bool? ShareConnectedUserCompanies { get; set; }
    public string Predicate { get; set; }
    public bool? AllowedUsers { get; set; }
    public bool? DeletedRecently { get; set; }
    public string Mail { get; set; }
    public bool? IncludeDeleted { get; set; }
    public int? Limit { get; set; }
    public int? Start { get; set; }
    public bool? NoRestriction { get; set; }
    public bool? CanManageReportTypes { get; set; }
    /// <summary>
    /// These list filters have no initialiser, so they are null until assigned.
    /// </summary>
    public List<int> AllowedCompanies { get; set; }
    public List<string> AllowedStates { get; set; }
    public string ReportMasterType { get; set; }
    public bool IncludeAxePrefills { get; set; }
    public bool IncludeParent { get; set; }
    public bool IncludeManager { get; set; }
    public string HasPermission { get; set; }
    public bool IncludeWingmenCrossAccount { get; set; }
    public List<int> AuthorizedAccountIdSearch { get; set; }
    public bool IncludeExpenseReports { get; set; }
    public bool IncludeSupplierInvoices { get; set; }
}
