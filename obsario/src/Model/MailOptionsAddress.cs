/*
 * Email address with a display name.
 */
using obsario.Attributes;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public class MailOptionsAddress
  {
    public MailOptionsAddress() { }

    /// <summary>
    /// With only an address, the address also serves as the display name.
    /// </summary>
    public MailOptionsAddress(string address)
    {
      Address = address;
      DisplayName = address;
    }

    public MailOptionsAddress(string address, string displayName)
    {
      Address = address;
      DisplayName = displayName;
    }
    
    public string Address { get; set; }
    public string DisplayName { get; set; }
  }
}
