/*
 * Row shape for the ExpensePerDiemSteps table; Date, UtcOffset, Latitude and Longitude are not
 * nullable, so a step saved without them stores DateTime.MinValue and zeros rather than NULL,
 * while BorderCrossingDate can be NULL.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ExpensePerDiemSteps")]
	public class ExpensePerDiemStep
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public int StepOrder { get; set; }
		public DateTime Date { get; set; }
		public string PlaceLabel { get; set; }
		public int ExpensePerDiemID { get; set; }
		public string PlaceID { get; set; }
		public int UtcOffset { get; set; }
		public decimal Latitude { get; set; }
		public decimal Longitude { get; set; }
		public string AddressComponent { get; set; }
		public DateTime? BorderCrossingDate { get; set; }
	}
}
