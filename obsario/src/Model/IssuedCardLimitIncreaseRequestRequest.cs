/*
 * Payload for a limit-increase request or its decision: optional daily, weekly, monthly and
 * per-transaction amounts, where null means no amount is given for that period.
 */
using obsario.Attributes;

namespace obsario.Model
{
  [SkipTypeScriptResourceGeneration]
  public sealed class IssuedCardLimitIncreaseRequestRequest
  {
    public string Comment { get; set; }
    public decimal? DailyLimit { get; set; }
    public int Id { get; set; }
    public int IssuedCardId { get; set; }
    public decimal? MonthlyLimit { get; set; }
    public decimal? PerTransactionLimit { get; set; }
    public string RefusedComment { get; set; }
    public decimal? WeeklyLimit { get; set; }
  }
}
