/*
 * Plain data for one item of a daily process, with no sync attributes. DailyProcessID is an int
 * that holds a DailyProcessModel ID.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	public class DailyProcessItemModel : obsarioModel
	{
		public DateTime CreationDate { get; set; }
		public int DailyProcessID { get; set; }
		public string ErrorMessage { get; set; }
		public int ID { get; set; }
		public DateTime? PaymentWsAnswerDate { get; set; }
		public DateTime? PaymentWsCallDate { get; set; }
		public int PlanSubscriptionID { get; set; }
		public string Result { get; set; }
		public string Type { get; set; }
		public int? UserID { get; set; }
	}
}
