// Stands in for the platform stores behind Microsoft.Maui.Storage Preferences and SecureStorage: one JSON object
// of strings per file, under FileSystem.AppDataDirectory, reread when the folder changes.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Microsoft.Maui.Storage
{
    internal sealed class KeyValueFile
    {
        readonly string fileName;
        readonly object gate = new object();
        string loadedPath;
        Dictionary<string, string> values = new Dictionary<string, string>();

        public KeyValueFile(string fileName)
        {
            this.fileName = fileName;
        }

        Dictionary<string, string> current()
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, fileName);
            // Only a new path rereads the file, so writes made to it from outside this process
            // after loading are not seen here.
            if (path != loadedPath)
            {
                values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                    : new Dictionary<string, string>();
                loadedPath = path;
            }
            return values;
        }

        void save()
        {
            var temp = loadedPath + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(values));
            File.Move(temp, loadedPath, true);
        }

        public bool TryGet(string key, out string value)
        {
            lock (gate)
                return current().TryGetValue(key, out value);
        }

        public bool ContainsKey(string key)
        {
            lock (gate)
                return current().ContainsKey(key);
        }

        public void Set(string key, string value)
        {
            lock (gate)
            {
                current()[key] = value;
                save();
            }
        }

        public bool Remove(string key)
        {
            lock (gate)
            {
                if (!current().Remove(key))
                    return false;
                save();
                return true;
            }
        }
    }
}
