/*
 * Row shape for the ExpensePendings table as sqlite-net reads and writes it: each property is a
 * column of the same name, ID is the key, and each nullable property stores NULL when unset.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{

	[Table("ExpensePendings")]
	public class ExpensePending
	{
		/// <summary>
		/// Not AutoIncrement, so the caller sets this value before insert.
		/// </summary>
		[PrimaryKey]
		public int ID { get; set; }
		public int UserID { get; set; }
		public DateTime CreationDate { get; set; }
		public string CreationSource { get; set; }
		public string Description { get; set; }
		public string CategType { get; set; }
		public decimal? AmountTTC { get; set; }
		public long? DeviseID { get; set; }
		public DateTime? Date { get; set; }
		public string Taxes { get; set; }
		public DateTime? Deleted { get; set; }
		public string DocumentID { get; set; }
		public string UniqueID { get; set; }
		public decimal? FuelVolume { get; set; }
        public int? HotelNights { get; set; }
        public decimal? HotelTaxAmount { get; set; }
        public decimal? TipAmount { get; set; }
	}


}
