/*
 * Holds revealed card data (number, security code and expiry), with the expiry rendered so that
 * Month "07" and Year "27" give "07/27".
 */
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
	public class CardReveal : obsarioModel
	{
		public string Cvc { get; set; }
		public ExpirationCard Expiration { get; set; }
		public string Pan { get; set; }
	}

	public class ExpirationCard
	{
		public string Year { get; set; }
		public string Month { get; set; }

		public override string ToString()
		{
			return $"{Month}/{Year}";
		}
	}
}
