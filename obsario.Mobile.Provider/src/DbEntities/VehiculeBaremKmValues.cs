/*
 * Maps VehiculeBaremKmValues rows, each an Amount belonging to one VehiculeBaremKmID and bounded
 * by a Kmstart/KmEnd range, an NbCvFrom/NbCvUntil range and a date range.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeBaremKmValues")]
	public partial class VehiculeBaremKmValues
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int VehiculeTypeID { get; set; }
		public int Kmstart { get; set; }
		public int KmEnd { get; set; }
		public DateTime AppliesFrom { get; set; }
		/// <summary>
		/// AppliesUntil is nullable while AppliesFrom is not, so a row can have a start date and no
		/// end date.
		/// </summary>
		public DateTime? AppliesUntil { get; set; }
		public short NbCvFrom { get; set; }
		public decimal Amount { get; set; }
		public int VehiculeBaremKmID { get; set; }
		public short NbCvUntil { get; set; }
		public long DeviseID { get; set; }
		public string UniqueID { get; set; }
		public int? VehiculeFuelID { get; set; }
		public decimal AmountOld { get; set; }
	}
}
