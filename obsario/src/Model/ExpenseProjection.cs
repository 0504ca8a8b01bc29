/*
 * A slim projection of an expense: its ID, dates, amounts, company conversion rate, an optional
 * StatusCode and the reimbursable flag.
 */
namespace obsario.Model
{
  using obsario.Attributes;
  using obsario.Model.Enum;
  using System;

  [SkipTypeScriptGeneration]
  public class ExpenseProjection
  {
    public Int64 ID { get; set; }
    public DateTime? ExpenseDate { get; set; }
    public DateTime CreationDate { get; set; }
    public decimal? AmountTTC { get; set; }
    public decimal? AmountReimbursableCalculated { get; set; }
    public decimal? ImputCompanyDeviseConvRate { get; set; }
    /// <summary>
    /// Nullable, so null means no status is set, not a default StatusCode value.
    /// </summary>
    public StatusCode? StatusCode { get; set; }
    public bool IsReimbursable { get; set; }
  }
}
