/*
 * Records a raised limit: the affected user's id, name and mail, plus an amount with its currency
 * label.
 */
using obsario.Attributes;

namespace obsario.Model
{
  [SkipTypeScriptResourceGeneration]
  public class LimitRaisedModel
  {
    public int AffectedUserID { get; set; }
    public string AffectedUserName { get; set; }
    public string AffectedUserMail { get; set; }
    public decimal Amount { get; set; }
    public string Currency { get; set; }
  }
}
