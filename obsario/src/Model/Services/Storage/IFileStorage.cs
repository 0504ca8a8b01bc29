using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Model.Services.Storage;

/// <summary>
/// Path-based access to file storage, with sync and async forms of each operation.
/// </summary>
public interface IFileStorage
{
    /// <summary>
    /// Check if a file exists in file storage.
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    Task<bool> ExistsAsync(string path, CancellationToken cancellationToken = default);

    /// <summary>
    /// Check if a file exists in file storage.
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    bool Exists(string path);

    /// <summary>
    /// Delete a file from file storage.
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    Task<bool> DeleteAsync(string path, CancellationToken cancellationToken = default);

    /// <summary>
    /// Delete a file from file storage.
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    bool Delete(string path);

    /// <summary>
    /// Read a file from file storage.
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    Task<byte[]> ReadAsync(string path, CancellationToken cancellationToken = default);

    /// <summary>
    /// Read a file from file storage.
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    Task<Stream> ReadStreamAsync(string path, CancellationToken cancellationToken = default);

    /// <summary>
    /// Read a file from file storage.
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    byte[] Read(string path);

    /// <summary>
    /// Read a file from file storage.
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    Stream ReadStream(string path);

    /// <summary>
    /// Write a file from clients
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    /// <param name="parameters">Additional parameters for file write.</param>
    Task WriteAsync(string path, Stream data, WriteParameters parameters = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Write a file from clients
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    /// <param name="parameters">Additional parameters for file write.</param>
    Task WriteAsync(string path, byte[] data, WriteParameters parameters = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Write a file from clients
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    /// <param name="parameters">Additional parameters for file write.</param>
    void Write(string path, Stream data, WriteParameters parameters = null);

    /// <summary>
    /// Write a file from clients
    /// </summary>
    /// <param name="path">Absolute path of the file.</param>
    /// <param name="parameters">Additional parameters for file write.</param>
    void Write(string path, byte[] data, WriteParameters parameters = null);

    /// <summary>
    /// Copy a file to another location
    /// </summary>
    /// <param name="sourcePath">Path of file to copy</param>
    /// <param name="destinationPath">Path to the new copy</param>
    /// <param name="overwrite">If destination path is already used for another file, define if should be overwritten</param>
    void Copy(string sourcePath, string destinationPath, bool overwrite = false);

    /// <summary>
    /// Copy a file to another location
    /// </summary>
    /// <param name="sourcePath">Path of file to copy</param>
    /// <param name="destinationPath">Path to the new copy</param>
    /// <param name="overwrite">If destination path is already used for another file, define if should be overwritten</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task CopyAsync(string sourcePath, string destinationPath, bool overwrite = false, CancellationToken cancellationToken = default);
}
