/*
 * Plain record of one daily process run, with no sync attributes. It holds nullable start and end
 * times for steps 2 to 4 only.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	public class DailyProcessModel : obsarioModel
	{
		public DateTime CreationDate { get; set; }
		public int ID { get; set; }
		public DateTime? Step2End { get; set; }
		public DateTime? Step2Start { get; set; }
		public DateTime? Step3End { get; set; }
		public DateTime? Step3Start { get; set; }
		public DateTime? Step4End { get; set; }
		public DateTime? Step4Start { get; set; }
	}
}
