using obsario.Attributes;

namespace obsario.Model
{
  /// <summary>
  /// Initial sync takes account-wide rows (null CompanyID) and company rows, limited to the
  /// available languages; results are filtered on language again.
  /// </summary>
  [SyncEntity]
  [SkipTypeScriptResourceGeneration]
  [SyncInitialCondition("AccountID = {AccountID} and (CompanyID = {CompanyID} or CompanyID is null) and LanguageCode in ({AvailableLanguageList})")]
  [SyncResultCondition("LanguageCode in ({AvailableLanguageList})")]
  public class TraductionModel : obsarioModel
  {
    // Multi-tenant entity : It can be an "account global" value if CompanyID is null
    [SyncEntityField]
    [SyncEntityReference(typeof(AccountModel))]
    public int AccountID { get; set; }

    // We want to be able to manage specific translations, that will override standard ones for a specific company
    [SyncEntityField]
    [SyncEntityReference(typeof(CompanyModel))]
    public int? CompanyID { get; set; }

    [SyncEntityField]
    public string InitialTradCode { get; set; }
    [SyncEntityField]
    public string LanguageCode { get; set; }
    [SyncEntityField]
    public string TradCode { get; set; }
    [SyncEntityField]
    public string Value { get; set; }

    /// <summary>
    /// These three are not sync fields and travel only outside the sync payload.
    /// </summary>
    public string EntityName { get; set; }
    public string PropertyName { get; set; }
    public string EntityID { get; set; }
  }
}
