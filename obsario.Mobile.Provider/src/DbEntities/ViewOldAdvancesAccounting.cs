/*
 * Maps a summary row of advance payment files to an SQLite table through sqlite-net, with no
 * PrimaryKey. AdvancesProcessed, AffectedUsers and AmountByDevise are non-nullable, while Deleted
 * is DateTime? and may be null.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewOldAdvancesAccountings")]
public class ViewOldAdvancesAccounting
{
    public int AdvancePaymentFileDocumentID { get; set; }
    public DateTime CreationDate { get; set; }
    public string CreationUserName { get; set; }
    public int AdvancesProcessed { get; set; }
    public int AffectedUsers { get; set; }
    public string  CompanyNames { get; set; }
    public string DeviseCode { get; set; }
    public string DeviseSigle { get; set; }
    public decimal  AmountByDevise { get; set; } 
    public int AccountID { get; set; }
    public string Type { get; set; }
    public DateTime? Deleted { get; set; }
}
