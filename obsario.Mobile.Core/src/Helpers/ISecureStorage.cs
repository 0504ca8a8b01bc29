/*
 * Key-based string storage with asynchronous get and set but synchronous removal.
 */
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Helpers
{
	public interface ISecureStorage
	{
		public Task<string> GetAsync(string key);
		public void Remove(string key);
		public Task SetAsync(string key, string data);
	}
}
