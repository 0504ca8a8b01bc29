/*
 * Declares an FTP client contract: host, credentials and current directory are settable
 * properties, and each file or directory operation returns a bool, a long size or a string list.
 */
using System.Collections.Generic;


namespace obsario.Mobile.Core.Services
{
    public interface IFtpClientService
    {
        string CurrentDirectory { get; set; }
        string Hostname { get; set; }
        string Password { get; set; }
        string Username { get; set; }

        /// <summary>
        /// Omitting PermitOverwrite passes false.
        /// </summary>
        bool Download(string sourceFilename, string localFilename, bool PermitOverwrite = false);
        bool FtpCreateDirectory(string dirpath);
        bool FtpDelete(string filename);
        bool FtpDeleteDirectory(string dirpath);
        bool FtpFileExists(string filename);
        bool FtpRename(string sourceFilename, string newName);
        long GetFileSize(string filename);
        List<string> ListDirectory(string directory = "");
        /// <summary>
        /// Omitting targetFilename passes an empty string.
        /// </summary>
        bool Upload(string localFilename, string targetFilename = "");
    }
}
