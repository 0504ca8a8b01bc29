namespace obsario.Services
{
	using System;
	using System.Threading.Tasks;

	/// <summary>
	/// Exchange rate service interface
	/// </summary>
	public interface IExchangeRateService
	{
		/// <summary>
		/// Gets the exchange rate
		/// </summary>
		Task<decimal> GetRateAsync(string from, string to, DateTime date);
	}
}
