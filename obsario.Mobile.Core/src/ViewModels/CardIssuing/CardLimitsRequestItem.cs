/*
 * Row model for a card limit request listing holder, last four card digits, status and request
 * date; StatusColor maps the status string to a helper color.
 */
using obsario.Mobile.Core.Helpers;
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
	public class CardLimitsRequestItem : obsarioModel
	{
		public int Id { get; set; }

		public string CardHolderName { get; set; }

		public string CardHolderEmail { get; set; }

		public string LastFour { get; set; }

		public string Status { get; set; }

		public string StatusFormat { get; set; }

		public string StatusColor
		{
			get
			{
				// Any status other than the three known strings, including null, falls back to
				// black.
				switch (Status)
				{
					case "Waiting":
						return CoreHelper.ColorInfo;
					case "Validated":
						return CoreHelper.ColorSuccess;
					case "Refused":
						return CoreHelper.ColorDanger;
					default:
						return CoreHelper.ColorBlack;
				}
			}
		}

		public string RequestDate { get; set; }
	}
}
