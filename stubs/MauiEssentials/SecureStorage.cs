// Stands in for Microsoft.Maui.Storage.SecureStorage: the platform keystore becomes secure_storage.json
// under FileSystem.AppDataDirectory (readable by this user only where the file system allows it).
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Maui.Storage
{
    public static class SecureStorage
    {
        static readonly KeyValueFile file = new KeyValueFile("secure_storage.json");

        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(file.TryGet(key, out var value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            file.Set(key, value);
            protect();
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            return file.Remove(key);
        }

        static void protect()
        {
            if (!System.OperatingSystem.IsWindows())
                File.SetUnixFileMode(Path.Combine(FileSystem.AppDataDirectory, "secure_storage.json"), UnixFileMode.UserRead | UnixFileMode.UserWrite);
        }
    }
}
