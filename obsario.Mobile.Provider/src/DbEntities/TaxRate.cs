/*
 * Maps TaxRates rows: a decimal rate for a tax type, effective from a date, optionally tied to a
 * country.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("TaxRates")]
	public partial class TaxRate
	{
		[PrimaryKey]
		public int ID { get; set; }
		public DateTime AppliesFrom { get; set; }
		public decimal Rate { get; set; }
		public int? CountryID { get; set; }
		public int TaxTypeID { get; set; }
	}
}
