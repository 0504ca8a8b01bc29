/*
 * Maps the app's logical paths onto two Android storage roots: the app-specific external files
 * directory, or the internal FilesDir when the secure flag is set. It reads, writes, moves,
 * deletes and lists files there, each public method first resolving its path through NativePath.
 * IOExceptions from writes and directory creation go through diskFullError, which rethrows them
 * either as a disk-full obsarioException or unchanged. A static migration step moves data from a
 * folder on shared external storage into the app's external files directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.Content;
using obsario.Exceptions;
using obsario.Mobile.Core.Helpers;
using obsario.Services;

namespace obsario.Mobile.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public partial class AndroidFileSystem : IFileSystemService
    {
        /// <summary>
        /// Absolute path of the external files directory, always ending with '/' so that NativePath
        /// can append relative paths directly.
        /// </summary>
        private string rootPath;

        public AndroidFileSystem()
        {
            rootPath = Android.App.Application.Context.GetExternalFilesDir(null).AbsolutePath;
            if (!rootPath.EndsWith("/"))
                rootPath += "/";
        }

        /// <summary>
        /// Migration de données du dossier publique en Android 9 vers le dossier privé de l'application en Android 10
        /// </summary>
        /// <param name="applicationContext"></param>
        public static void MigrateDataForAndroid30(Android.Content.Context applicationContext)
        {
            // Migration goes ahead only when both read and write external storage permissions are
            // granted. Otherwise it returns quietly; a failure while checking is logged and also
            // ends the call.
            try
            {
                if (ContextCompat.CheckSelfPermission(applicationContext, Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted)
                    return;
                if (ContextCompat.CheckSelfPermission(applicationContext, Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
                    return;
            }
            catch (System.Exception ex)
            {
                RemoteLogging.AnonymError(ex, "MigrateDataForAndroid30 - CheckSelfPermission");
                return;
            }

            try
            {
                // The old data sits in an obsario.Mobile folder at the root of shared external
                // storage. It is moved only if that folder exists, and any failure is logged, not
                // thrown.
                var externalDirectory = Android .OS.Environment.ExternalStorageDirectory.Path + "/obsario.Mobile/";
                if (Directory.Exists(externalDirectory))
                {
                    var rootPath = Android.App.Application.Context.GetExternalFilesDir(null).AbsolutePath;
                    _MoveDirectory(externalDirectory, rootPath);
                }
            }
            catch (System.Exception ex)
            {
                RemoteLogging.AnonymError(ex, "MigrateDataForAndroid30 - Migrate data");
            }
        }

        /// <summary>
        /// Recreates each subfolder of source that holds files under target, moves the files into
        /// it, then deletes the whole source tree. A file whose target already exists is not moved,
        /// so the target copy is kept and the source copy goes with the final recursive delete.
        /// </summary>
        static void _MoveDirectory(string source, string target)
        {
            // Trailing separators and spaces are trimmed so the prefix replacement below maps
            // folders consistently: ".../obsario.Mobile/docs" becomes target + "/docs".
            var sourcePath = source.TrimEnd('\\', '/', ' ');
            var targetPath = target.TrimEnd('\\', '/', ' ');
            // Files are grouped by parent directory so each target directory is created once
            // before its files move in. Directories with no files produce no group and are not
            // recreated.
            var files = Directory.EnumerateFiles(sourcePath, "*", SearchOption.AllDirectories)
                                 .GroupBy(s => Path.GetDirectoryName(s));
            foreach (var folder in files)
            {
                var targetFolder = folder.Key.Replace(sourcePath, targetPath);
                Directory.CreateDirectory(targetFolder);
                foreach (var file in folder)
                {
                    var targetFile = Path.Combine(targetFolder, Path.GetFileName(file));
                    if (File.Exists(targetFile) == false)
                    {
                        try
                        {
                            File.Move(file, targetFile);
                        }
                        catch (FileNotFoundException)
                        {
                            // Le fichier à été migré dans un répertoire déjà existant.
                        }
                    }
                }
            }
            Directory.Delete(source, true);
        }

        /// <summary>
        /// Returns true only when a file existed at the resolved path and was deleted; a missing
        /// file gives false, not an exception.
        /// </summary>
        public bool DeleteFile(string path, bool secure = false)
        {
            if (FileExists(path, secure))
            {
                var nativePath = NativePath(path, secure);
                System.IO.File.Delete(nativePath);
                return true;
            }

            return false;
        }

        public bool FileExists(string path, bool secure = false)
        {
            var nativePath = NativePath(path, secure);
            return System.IO.File.Exists(nativePath);
        }

        /// <summary>
        /// diskFullError always throws, so an IOException here never ends in a normal return.
        /// </summary>
        public void MakeDir(string path, bool secure = false)
        {
            try
            {
                if (!System.IO.Directory.Exists(NativePath(path, secure)))
                {
                    System.IO.Directory.CreateDirectory(NativePath(path, secure));
                }
            }
            catch (IOException e)
            {
                this.diskFullError(e);
            }
        }

        /// <summary>
        /// Non-secure paths go under rootPath and secure ones under the internal FilesDir, with
        /// backslashes turned into forward slashes: "docs\a.pdf" becomes rootPath + "docs/a.pdf". A
        /// leading separator in path is kept, and the secure branch adds its own "/".
        /// </summary>
        public string NativePath(string path, bool secure = false)
        {
            if (!secure)
            {
                return rootPath + path.Replace("\\", "/");
            }
            else
            {
                return Android.App.Application.Context.FilesDir?.ToString() + "/" + path.Replace("\\", "/");
            }
        }

        public byte[] Read(string path, bool secure = false)
        {
            var nativePath = NativePath(path, secure);
            return File.ReadAllBytes(nativePath);
        }

        public async Task<byte[]> ReadAsync(string path, bool secure = false)
        {
            var nativePath = NativePath(path, secure);

            return await File.ReadAllBytesAsync(nativePath);
        }

        public string ReadAllText(string path, bool secure = false)
        {
            var nativePath = NativePath(path, secure);
            return File.ReadAllText(nativePath);
        }

        public string ReadAllText(string path, Encoding encoding, bool secure = false)
        {
            var nativePath = NativePath(path, secure);
            return File.ReadAllText(nativePath, encoding);
        }

        /// <summary>
        /// A seekable input is rewound so its whole content is written, not only what follows its
        /// current position. File.Create truncates any existing file, and the result is then made
        /// readable by its owner only.
        /// </summary>
        public void WriteFile(string path, Stream stream, bool secure = false)
        {
            try
            {
                string nativePath = NativePath(path, secure);
                using (var fileStream = File.Create(nativePath))
                {
                    if (stream.CanSeek)
                        stream.Seek(0, SeekOrigin.Begin);
                    stream.CopyTo(fileStream);
                }
                var file = new Java.IO.File(nativePath);
                file.SetReadable(true, true);
            }
            catch (IOException e)
            {
                this.diskFullError(e);
            }
        }

        /// <summary>
        /// Follows the same steps as WriteFile, with the copy done asynchronously.
        /// </summary>
        public async Task WriteFileAsync(string path, Stream stream, bool secure = false)
        {
            try
            {
                string nativePath = NativePath(path, secure);
                using (var fileStream = System.IO.File.Create(nativePath))
                {
                    if (stream.CanSeek)
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                    await stream.CopyToAsync(fileStream);
                }
                var file = new Java.IO.File(nativePath);
                file.SetReadable(true, true);
            }
            catch (IOException e)
            {
                this.diskFullError(e);
            }
        }

        public void Move(string oldPath, string newPath, bool secure = false)
        {
            var oldNativePath = NativePath(oldPath, secure);
            var newNativePath = NativePath(newPath, secure);

            // The destination is deleted first because File.Move with two arguments throws when
            // the target already exists.
            DeleteFile(newPath, secure);
            File.Move(oldNativePath, newNativePath);
        }

        /// <summary>
        /// Lists every file under the external root, recursively, as a bare name without folder or
        /// extension: rootPath + "docs/a.pdf" yields "a". Equal names in different folders appear
        /// more than once, and any error yields an empty list.
        /// </summary>
        public List<string> GetFileList(bool secure = false)
        {
            try
            {
                return Directory.EnumerateFiles(rootPath, "*", SearchOption.AllDirectories) // on les sélectionne depuis le répertoire
                        .Select(s => Path.GetFileNameWithoutExtension(s.Substring(rootPath.Length))) // on récupère leur nom
                        .ToList();
            }
            catch { }

            return new List<string>();
        }
        /// <summary>
        /// Two specific HResult values become an obsarioException with the ERROR_DISK_FULL message
        /// code; any other IOException is rethrown.
        /// </summary>
        private void diskFullError(IOException ex)
        {
            if (ex.HResult == -2147024857 || ex.HResult == -2147024784)
            {
                throw new obsarioException() { AppTradCode = false, MessageTradCode = "ERROR_DISK_FULL" };
            }
            else
            {
                throw ex;
            }

        }

        /// <summary>
        /// Unlike GetFileList, names keep their extension and drop any subfolder part. With folder
        /// "docs", the file "docs/sub/b.txt" yields "b.txt". Any error, such as a missing folder,
        /// yields an empty list.
        /// </summary>
        public List<string> GetFileListFromFolder(string folder, string searchPattern = "*", bool secure = false)
        {
            try
            {
                var nativePath = NativePath(folder, secure);
                return Directory.EnumerateFiles(nativePath, searchPattern, SearchOption.AllDirectories) // on les sélectionne depuis le répertoire
                        .Select(s => Path.GetFileName(s.Substring(nativePath.Length))) // on récupère leur nom
                        .ToList();
            }
            catch { }

            return new List<string>();
        }
    }
}
