// Stands in for Microsoft.Maui.Storage.FileSystem: the app's data folder, which Preferences and
// SecureStorage keep their files in. A host points it at a folder of this machine.
using System;
using System.IO;

namespace Microsoft.Maui.Storage
{
    public static class FileSystem
    {
        /// <summary>Environment variable naming the app's data folder when AppDataDirectory is not set.</summary>
        public const string AppDataVariable = "APP_DATA_DIR";

        static string appDataDirectory;

        /// <summary>
        /// The app's private data folder: the value set here, else the APP_DATA_DIR environment variable,
        /// else "app-data" under the user's local application data folder. It is created when read.
        /// </summary>
        public static string AppDataDirectory
        {
            get
            {
                var dir = appDataDirectory
                    ?? Environment.GetEnvironmentVariable(AppDataVariable)
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "app-data");
                Directory.CreateDirectory(dir);
                return dir;
            }
            set => appDataDirectory = value;
        }
    }
}
