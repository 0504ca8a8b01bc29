/*
 * Maps rows that pair a transaction with a captured transaction to an SQLite table through
 * sqlite-net, with no PrimaryKey. Every property except the combined string TransIDCapturedTransID
 * is nullable, so either side of a pair can be missing and each value needs a null check.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewPlanSubWebTransCapturedTrans")]
public class ViewPlanSubWebTransCapturedTrans
{
    public string TransIDCapturedTransID { get; set; }
    public int? TransID { get; set; }
    public int? nbXTrans { get; set; }
    public int? CapturedTransID { get; set; }
    public int? nbXCapturedTrans { get; set; }
    public DateTime? TransCreationDate { get; set; }
    public DateTime? CapturedTransPaymentDate { get; set; }
    public int? AccountID { get; set; }
    public string FactNumber { get; set; }
    public string TransMail { get; set; }
    public string CapturedTransMail { get; set; }
    public decimal? TransPaymentAmount { get; set; }
    public decimal? CapturedTransPaymentAmount { get; set; }
    public string CapturedTransUniqueID { get; set; }
}
