/*
 * Implements ISecureStorage by passing each get, set and remove straight to the MAUI SecureStorage
 * static class, so callers can depend on the interface instead.
 */
using System.Threading.Tasks;
using Microsoft.Maui.Storage;

namespace obsario.Mobile.Core.Helpers
{
    public class DeviceSecureStorage : ISecureStorage
    {
        public Task<string> GetAsync(string key)
        {
            return SecureStorage.GetAsync(key);
        }

        public void Remove(string key)
        {
            SecureStorage.Remove(key);
        }

        public Task SetAsync(string key, string data)
        {
            return SecureStorage.SetAsync(key, data);
        }
    }
}
