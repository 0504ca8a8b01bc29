using obsario.Attributes;

namespace obsario.Model
{
  /// <summary>
  /// POJO for an item of type UserMembership
  /// </summary>
  [SkipTypeScriptGeneration]
  public class UserMembershipModel : obsarioModel
  {
    public int UserID { get; set; }
    public int Parents_ID { get; set; }
  }
}
