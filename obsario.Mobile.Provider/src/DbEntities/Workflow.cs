/*
 * Maps a workflow definition to an SQLite table through sqlite-net, keyed by ID. UniqueID and
 * AccountID are plain columns, while Deleted, both approval flags and AxeValeurID are nullable.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("Workflows")]
public class Workflow
{
    [PrimaryKey]
    public int ID { get; set; }

    public string UniqueID { get; set; }

    public string TradCode { get; set; }

    public int AccountID { get; set; }

    public DateTime? Deleted { get; set; }

    public bool? ApproveBeforeCheck { get; set; }

    public string ReportMasterType { get; set; }

    public int? AxeValeurID { get; set; }

    public bool? ApproveBeforeAccounting { get; set; }
}
