/*
 * Maps ViewAccountsMRRs rows holding billing figures per account: partner and FacturationName
 * strings, companies as one string, sale, go-live and churn dates, and nullable prices.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ViewAccountsMRRs")]
	public partial class ViewAccountsMRR
	{
		/// <summary>
		/// No primary key is declared, and SQLite-net's object-based Update and Delete need one, so
		/// rows here cannot be updated or deleted through those calls.
		/// </summary>
		public int AccountID { get; set; }
		public string PartnerName { get; set; }
		public string FacturationName { get; set; }
		public string Companies { get; set; }
		public DateTime? SaleDate { get; set; }
		public DateTime? GoLive { get; set; }
		public DateTime? Churn { get; set; }
		public string LicenceDescription { get; set; }
		public decimal? UnitPrice { get; set; }
		public decimal? SubscriptionPrice { get; set; }
		public decimal? UsersCabinetPrice { get; set; }
		public decimal? UsersClientPrice { get; set; }
		public decimal? TotalPrice { get; set; }
		public bool? IsVIP { get; set; }
	}
}
