/*
 * Key-value cache with typed and string reads, and writes with an optional duration. It also has
 * named collections whose item methods accept optional Newtonsoft.Json serializer settings.
 * RemoveAsync is the only awaitable member.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ICacheProvider
    {
        T Get<T>(string key);

        void Set(string key, object value);
        void Set(string key, object value, int duration);
        string Get(string key);
        T GetFromCollection<T>(string collectionKey, string itemKey, JsonSerializerSettings serializerSettings = null);
        void SetInCollection(string collectionKey, string itemKey, object value, JsonSerializerSettings serializerSettings = null);
        void Clear(string key);
        void RemoveFromCollection(string collectionKey, string itemKey);
        void Remove(string key);
        Task RemoveAsync(string key);
    }
}
