/*
 * Maps a webhook entry to an SQLite table through sqlite-net, keyed by Id, with its status, retry
 * count, error and treatment timestamps. RetryCount is int?, so a null count differs from zero.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("Webhooks")]
public class Webhook
{
    [PrimaryKey]
    public int Id { get; set; }
    public int AutomaticResourceId { get; set; }
    public int AccountID { get; set; }
    public string Status { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime? LastTreatmentDate { get; set; }
    public DateTime? NextTreatmentDate { get; set; }
    public int? RetryCount { get; set; }
    public string RequestData { get; set; }
    public string LastError { get; set; }
    public int? CompanyID { get; set; }
}
