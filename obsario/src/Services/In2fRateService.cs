using System;
using System.Threading.Tasks;

namespace obsario.Services
{
	/// <summary>
	/// Rate service interface
	/// </summary>
	public interface In2fRateService
	{
		/// <summary>
		/// Gets the requested rate
		/// </summary>
		Task<decimal> GetAsync(Func<string> dbNameFunc, string from, string to, DateTime date, int userID, int? companyID = null);
	}
}
