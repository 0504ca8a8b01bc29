/*
 * Adapts the platform cache interface onto the static MobileCacheProvider by forwarding each call.
 * Every instance shares whatever that static store holds. Expiry is not supported, and the async
 * removal finishes before it returns.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    public class CacheProvider : obsario.Provider.ICacheProvider
    {
        public T Get<T>(string key) => MobileCacheProvider.Get<T>(key);
        public void Set(string key, object value) => MobileCacheProvider.Add(key, value);
        /// <summary>
        /// The duration is dropped, so an entry stored with a lifetime stays until it is cleared or
        /// removed, like any other entry.
        /// </summary>
        public void Set(string key, object value, int duration) => Set(key, value);
        /// <summary>
        /// The non-generic read is the generic read with string as the type.
        /// </summary>
        public string Get(string key) => MobileCacheProvider.Get<string>(key);
        public void Clear(string key) => MobileCacheProvider.Clear(key);

        public T GetFromCollection<T>(string collectionKey, string itemKey, JsonSerializerSettings serializerSettings = null) => MobileCacheProvider.GetFromCollection<T>(collectionKey, itemKey, serializerSettings);
        public void SetInCollection(string collectionKey, string itemKey, object value, JsonSerializerSettings serializerSettings = null) => MobileCacheProvider.SetInCollection(collectionKey, itemKey, value, serializerSettings);
        public void RemoveFromCollection(string collectionKey, string itemKey) => MobileCacheProvider.RemoveFromCollection(collectionKey, itemKey);
        public void Remove(string key) => MobileCacheProvider.Remove(key);
        /// <summary>
        /// The removal happens synchronously, before the already-completed task is handed back.
        /// </summary>
        public Task RemoveAsync(string key)
        {
            MobileCacheProvider.Remove(key);
            return Task.CompletedTask;
        }
    }
}
