/*
 * Limits of a card that can be modified, alongside current usage and the last transaction.
 * MonthlyLimit is always present, while weekly, daily and per-transaction limits are nullable. The
 * used totals default to 0.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{

  /// <summary>
  /// Classe contenant les propriétés des limites d'une IssuedCard qui peuvent etèe modifiées
  /// </summary>
  [SkipTypeScriptResourceGeneration]
  public sealed class IssuedCardLimitsModel
  {
    public decimal MonthlyLimit { get; set; }

    public decimal MonthlyUsed { get; set; }

    public decimal? WeeklyLimit { get; set; }

    public decimal? PerTransactionLimit { get; set; }

    public decimal WeeklyUsed { get; set; }

    public decimal? DailyLimit { get; set; }

    public decimal DailyUsed { get; set; }

    public string LastTransactionLabel { get; set; }

    /// <summary>
    /// The last-transaction fields are nullable, or null strings, when there is no transaction to
    /// report.
    /// </summary>
    public decimal? LastTransactionAmount { get; set; }

    /// <summary>
    /// The currency label of the last transaction is separate from Sigle, so it can differ from the
    /// card's currency.
    /// </summary>
    public string LastTransactionDeviseSigle { get; set; }

    public DateTime? LastTransactionDate { get; set; }

    public string Sigle { get; set; }
  }
}
