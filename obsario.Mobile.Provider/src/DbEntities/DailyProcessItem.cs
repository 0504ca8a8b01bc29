/*
 * Maps a DailyProcessItems row: one item of a DailyProcess, linked by DailyProcessID, with its
 * Type, Result or ErrorMessage text, PaymentWsCallDate and PaymentWsAnswerDate, the
 * PlanSubscriptionID it concerns and an optional UserID.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("DailyProcessItems")]
  public class DailyProcessItem
  {
    [PrimaryKey]
    public int ID { get; set; }
    public string Type { get; set; }
    public DateTime CreationDate { get; set; }
    public string ErrorMessage { get; set; }
    public string Result { get; set; }
    public DateTime? PaymentWsCallDate { get; set; }
    public DateTime? PaymentWsAnswerDate { get; set; }
    public int DailyProcessID { get; set; }
    public int PlanSubscriptionID { get; set; }
    public int? UserID { get; set; }
  }
}
