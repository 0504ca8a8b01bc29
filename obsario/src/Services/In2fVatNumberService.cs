using System.Threading.Tasks;

using obsario.Model.Models;

namespace obsario.Services
{
	/// <summary>
	/// Vat number service interface
	/// </summary>
	public interface In2fVatNumberService
	{
		/// <summary>
		/// Gets the requested VAT number
		/// </summary>
		/// <param name="vatNumber">The VAT number to retrieve.</param>
		/// <returns>The result containing the VAT number details.</returns>
		Task<VatNumberResultModel> GetAsync(string vatNumber);

		/// <summary>
		/// Gets number of requests remaining
		/// </summary>
		decimal GetRequestRemaining();
	}
}
