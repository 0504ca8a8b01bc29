/*
 * Pairs a balance account ID with its balance, held as a decimal.
 */
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptGeneration]
public class BalanceAccountBalanceSummary
{
    public int Id { get; set; }
    public decimal Balance { get; set; }
    
}
