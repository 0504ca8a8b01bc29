/*
 * Declares a single asynchronous rate lookup marked Action GET and Timeout 10000; it returns a
 * decimal, and companyID may be null.
 */
using System;
using System.Threading.Tasks;

using obsario.Attributes;

namespace obsario.WebServices
{
	public interface IExchangeRateWebService
	{
		[Action("GET"), Timeout(10000)]
		Task<decimal> GetAsync(string from, string to, DateTime date, int userID, int? companyID);
	}
}
