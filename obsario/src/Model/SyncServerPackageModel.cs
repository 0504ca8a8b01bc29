/*
 * Plain data record pairing a JSON string with a mobile device, a unique ID and a creation date,
 * with no logic of its own.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public class SyncServerPackageModel : obsarioModel
  {
    public DateTime  DateCreation    { get; set; }
    /// <summary>
    /// Nullable, unlike DateCreation, so a package can exist with no processing time.
    /// </summary>
    public DateTime? DateProcessing  { get; set; }
    public long      ID              { get; set; }
    public string    Json            { get; set; }
    public int       MobileDeviceID  { get; set; }
    public string    UniqueID        { get; set; }
  }
}
