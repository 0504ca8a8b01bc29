/*
 * Rate from one Devise ID to another for a given Date, with Created and Updated stamps. It has no
 * sync attributes and skips TypeScript generation.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptGeneration]
	public class DeviseConversionRateModel : obsarioModel
	{
		public decimal ConversionRate { get; set; }
		public DateTime Created { get; set; }
		public DateTime Date { get; set; }
		public long DeviseIDFrom { get; set; }
		public long DeviseIDTo { get; set; }
		public int ID { get; set; }
		public DateTime Updated { get; set; }
	}
}
