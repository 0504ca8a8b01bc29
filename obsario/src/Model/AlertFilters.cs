/*
 * Lists alert filter names as strings equal to their names: no alert, limit, occurrence, distance,
 * duplicate, VAT, day off, limit raised, per diem meal, due date and fraud.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AlertFilters{
		public const string NoAlert = "NoAlert";
		public const string LimitExceeded = "LimitExceeded";
		public const string OccurenceExceeding = "OccurenceExceeding";
		public const string Distance = "Distance";
		public const string Duplicate = "Duplicate";
		public const string Vat = "Vat";
		public const string DayOff = "DayOff";
		public const string LimitRaised = "LimitRaised";
		public const string PerdiemMeal = "PerdiemMeal";
		public const string DueDate = "DueDate";
		public const string Fraud = "Fraud";
	}
}
