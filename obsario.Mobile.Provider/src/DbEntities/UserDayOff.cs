/*
 * Maps UserDayOffs rows, each an absence date range for a user, with a type, a color and start and
 * end half-day markers.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("UserDayOffs")]
	public partial class UserDayOff
	{
		[PrimaryKey]
		public int ID { get; set; }
		public DateTime DateStart { get; set; }
		public DateTime DateEnd { get; set; }
		public string Type { get; set; }
		public int UserID { get; set; }
		public string Color { get; set; }
		public string MorningOrAfternoonStart { get; set; }
		public string MorningOrAfternoonEnd { get; set; }
		public bool? WorkedDay { get; set; }
	}
}
