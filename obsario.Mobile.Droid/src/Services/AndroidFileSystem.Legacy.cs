using System;

namespace obsario.Mobile.Droid.Services
{
    public partial class AndroidFileSystem
    {
        /// <summary>
        /// Until the returned scope is disposed, files not marked secure are read and written in the
        /// public folder used before Android 10 (the one MigrateDataForAndroid30 empties).
        /// </summary>
        public IDisposable ForceLegacyPath()
        {
            return new LegacyPathScope(this, Android.OS.Environment.ExternalStorageDirectory.Path + "/obsario.Mobile/");
        }

        private sealed class LegacyPathScope : IDisposable
        {
            private readonly AndroidFileSystem fileSystem;
            private readonly string previousRoot;

            public LegacyPathScope(AndroidFileSystem fileSystem, string legacyRoot)
            {
                this.fileSystem = fileSystem;
                previousRoot = fileSystem.rootPath;
                fileSystem.rootPath = legacyRoot;
            }

            public void Dispose()
            {
                fileSystem.rootPath = previousRoot;
            }
        }
    }
}
