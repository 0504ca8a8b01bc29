/*
 * Holds one limit-increase request with, for each of the daily, weekly, monthly and
 * per-transaction periods, an initial, a requested and a validated amount. Each amount is
 * nullable, so a period can lack any of the three. The type also carries the status, the request
 * and refusal comments, a maximum amount and a currency label. No comparison between the amounts
 * happens here.
 */
using obsario.Attributes;

namespace obsario.Model
{
  /// <summary>
  /// Model that represent the detail of current and requested limits of one a issued card limit upgrading request
  /// </summary>
  [SkipTypeScriptResourceGeneration]
  public sealed class IssuedCardLimitCurrentAndRequested
  {
    public string Comment { get; set; }
    public decimal? DailyLimitRequested { get; set; }
    public decimal? DailyLimitValidated { get; set; }
    public decimal? DailyLimitInit { get; set; }
    public int Id { get; set; }
    public int IssuedCardId { get; set; }
    public decimal? MonthlyLimitRequested { get; set; }
    public decimal? MonthlyLimitValidated { get; set; }
    public decimal? MonthlyLimitInit { get; set; }
    public decimal? PerTransactionLimitValidated { get; set; }
    public decimal? PerTransactionLimitInit { get; set; }
    public decimal? PerTransactionLimitRequested { get; set; }
    public string RefusedComment { get; set; }
    public string Status { get; set; }
    public decimal? WeeklyLimitRequested { get; set; }
    public decimal? WeeklyLimitValidated { get; set; }
    public decimal? WeeklyLimitInit { get; set; }
    public decimal? MaxAmountLimit { get; set; }
    public string Sigle { get; set; }
  }
}
