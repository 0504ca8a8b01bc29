// Stands in for Microsoft.Maui.Storage.Preferences/IPreferences: typed settings kept in
// preferences.json under FileSystem.AppDataDirectory, so they survive a restart.
using System;
using System.Globalization;

namespace Microsoft.Maui.Storage
{
    public interface IPreferences
    {
        bool ContainsKey(string key, string sharedName = null);
        void Remove(string key, string sharedName = null);
        void Set<T>(string key, T value, string sharedName = null);
        T Get<T>(string key, T defaultValue, string sharedName = null);
    }

    public static class Preferences
    {
        static readonly IPreferences current = new FilePreferences();

        public static IPreferences Default => current;

        /// <summary>
        /// Every member ignores sharedName, so all names share preferences.json, whereas MAUI keeps
        /// one store per shared name.
        /// </summary>
        sealed class FilePreferences : IPreferences
        {
            readonly KeyValueFile file = new KeyValueFile("preferences.json");

            public bool ContainsKey(string key, string sharedName = null) => file.ContainsKey(key);

            public void Remove(string key, string sharedName = null) => file.Remove(key);

            public void Set<T>(string key, T value, string sharedName = null)
            {
                // As on the phones, a null value removes the key.
                if (value == null)
                {
                    file.Remove(key);
                    return;
                }
                // Any type is stored here as text, whereas MAUI throws NotSupportedException for
                // types outside its supported set.
                file.Set(key, value switch
                {
                    DateTime d => d.ToBinary().ToString(CultureInfo.InvariantCulture),
                    IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
                    _ => value.ToString()
                });
            }

            public T Get<T>(string key, T defaultValue, string sharedName = null)
            {
                if (!file.TryGet(key, out var text))
                    return defaultValue;
                try
                {
                    object value = typeof(T) == typeof(DateTime)
                        ? DateTime.FromBinary(long.Parse(text, CultureInfo.InvariantCulture))
                        : Convert.ChangeType(text, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
                    return (T)value;
                }
                catch (FormatException)
                {
                    // A value stored under another type reads as the default.
                    return defaultValue;
                }
            }
        }
    }
}
