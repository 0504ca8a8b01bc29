/*
 * Plain data record with an integer ID, an insertion date, a mobile device ID and string fields
 * naming tables, an item and a type; it has no logic.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public class SyncServerDataModel : obsarioModel
  {
    public int    ID          { get; set; }
    public DateTime InsertionDate { get; set; }
    public string ItemUniqueID     { get; set; }
    public string MasterTableName  { get; set; }
    public int    MobileDeviceID   { get; set; }
    public string TriggeringTableName { get; set; }
    public string Type               { get; set; }
  }
}
