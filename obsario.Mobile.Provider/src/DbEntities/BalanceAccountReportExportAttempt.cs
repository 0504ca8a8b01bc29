/*
 * Maps rows of the BalanceAccountReportExportAttempts table keyed by Id.
 */
using System;
using SQLite;
using obsario.Model;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("BalanceAccountReportExportAttempts")]
    public class BalanceAccountReportExportAttempt
    {
	    [PrimaryKey]
	    public int Id { get; set; }

	    public DateTime CreationDate { get; set; }

	    public DateTime? SendDate { get; set; }

	    /// <summary>
	    /// Status and Type are obsario.Model enums, stored by sqlite-net as integers unless the
	    /// enum is marked [StoreAsText].
	    /// </summary>
	    public IssuedCardExportReportStatus Status { get; set; }

	    public IssuedCardReportType Type { get; set; }

	    public int BalanceAccountReportId { get; set; }
    }
}
