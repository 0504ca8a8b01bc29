/*
 * Synced record of a user profile with an activation flag, translation code and unique ID, limited
 * by its initial condition to the {AccountID} value; Name carries no sync attribute.
 */
using obsario.Attributes;
using System.ComponentModel.DataAnnotations;

namespace obsario.Model
{
  /// <summary>
  /// POJO for an item of type UserProfile
  /// </summary>
  [SyncEntity]
  [SyncInitialCondition("AccountID = {AccountID}")]
  public class UserProfileModel : obsarioModel
  {
    [SyncEntityField]
    [SyncEntityReference(typeof(AccountModel))]
    public int AccountID { get; set; }
    [SyncEntityField]
    public bool Activated { get; set; }
    [SyncEntityField]
    [SyncEntityIdentifier]
    public int ID { get; set; }
    [SyncEntityField]
    public string TradCode { get; set; }
    [SyncEntityField]
    public string UniqueID { get; set; }

    public string Name { get; set; }

  }
}
