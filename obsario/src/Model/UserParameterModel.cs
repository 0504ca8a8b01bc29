using obsario.Attributes;

namespace obsario.Model
{
  /// <summary>
  /// POJO for an item of type UserParameter.
  /// Params are key/value pairs
  /// </summary>
  [SyncEntity]
  [SkipTypeScriptResourceGeneration]
  [SyncInitialCondition("UserID = {UserID}")]
  [SyncResultCondition("UserID = {UserID}")]
  [DeepComparable]
  [SkipComparison(nameof(UserID))]
  public class UserParameterModel : obsarioModel
  {
    [SyncEntityField]
    public string Key {get;set;}

    [SyncEntityField]
    [SyncEntityReference(typeof(UserModel))]
    public int UserID {get;set;}

    [SyncEntityField]
    public string Value {get;set;}
  }
}
