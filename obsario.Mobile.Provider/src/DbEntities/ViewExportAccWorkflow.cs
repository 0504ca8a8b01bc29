/*
 * Maps one row of report workflow history to an SQLite table through sqlite-net, linked to reports
 * only by ReportID. Approval and verification each keep a first and a last event with a date,
 * names and mail, while accounting keeps only a last event. Every date is nullable, so any of
 * these events can be absent on a row.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewExportAccWorkflows")]
public class ViewExportAccWorkflow
{
    public int ReportID { get; set; }
    public string ActualStatusTradCode { get; set; }
    public DateTime? FirstSubmsDate { get; set; }
    public DateTime? LastSubmsDate { get; set; }
    public DateTime? FirstApprovDate { get; set; }
    public string FirstApprovLastName { get; set; }
    public string FirstApprovFirstName { get; set; }
    public string FirstApprovMail { get; set; }
    public DateTime? LastApprovDate { get; set; }
    public string LastApprovLastName { get; set; }
    public string LastApprovFirstName { get; set; }
    public string LastApprovMail { get; set; }
    public DateTime? FirstVerifDate { get; set; }
    public string FirstVerifLastName { get; set; }
    public string FirstVerifFirstName { get; set; }
    public string FirstVerifMail { get; set; }
    public DateTime? LastVerifDate { get; set; }
    public string LastVerifLastName { get; set; }
    public string LastVerifFirstName { get; set; }
    public string LastVerifMail { get; set; }
    /// <summary>
    /// Only a last accounting event is stored; there are no first-accounting columns to read.
    /// </summary>
    public DateTime? LastAcctgDate { get; set; }
    public string LastAcctgLastName { get; set; }
    public string LastAcctgFirstName { get; set; }
    public string LastAcctgMail { get; set; }
    public DateTime? RequestedExecutionDate { get; set; }
}
