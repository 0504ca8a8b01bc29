/*
 * Usage totals that IssuedCardItem.Build copies into MonthlyUsed and WeeklyUsed when a caller
 * supplies them.
 */
using obsario.Attributes;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public sealed class IssuedCardItemLimitsModel
  {    
    public decimal MonthlyUsed { get; set; }
    public decimal WeeklyUsed { get; set; }
  }
}
