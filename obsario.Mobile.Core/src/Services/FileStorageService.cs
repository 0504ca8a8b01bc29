/*
 * Implements the file storage contract with one working member: ReadStream opens a file for
 * reading. Every other read, write, copy, delete and exists member throws NotImplementedException
 * when called. The Task-returning members are not async methods, so their exception surfaces at
 * the call and not inside a returned task.
 */
using obsario.IO;
using obsario.Model;
using obsario.Model.Services.Storage;

namespace obsario.Mobile.Core.Services
{
    internal class FileStorageService : IFileStorage
    {
        public void Write(string path, byte[] data, WriteParameters? parameters = null)
        {
            throw new NotImplementedException();
        }

        public void Copy(string sourcePath, string destinationPath, bool overwrite = false)
        {
            throw new NotImplementedException();
        }

        public Task CopyAsync(string sourcePath, string destinationPath, bool overwrite = false, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public bool Delete(string path)
        {
            throw new NotImplementedException();
        }

        public Task<bool> DeleteAsync(string path, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public bool Exists(string path)
        {
            throw new NotImplementedException();
        }

        public Task<bool> ExistsAsync(string path, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public byte[] Read(string path)
        {
            throw new NotImplementedException();
        }

        public Task<byte[]> ReadAsync(string path, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public Stream ReadStream(string path)
        {
            // FileMode.Open throws FileNotFoundException when the path does not exist; it does not
            // create the file. The returned stream belongs to the caller, who must dispose it.
            // Until then, this constructor's default sharing lets other readers open the file but
            // blocks writers.
            return new FileStream(path, FileMode.Open, FileAccess.Read);
        }

        public Task WriteAsync(string path, Stream data, WriteParameters? parameters = null, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public Task WriteAsync(string path, byte[] data, WriteParameters? parameters = null, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public void Write(string path, Stream data, WriteParameters? parameters = null)
        {
            throw new NotImplementedException();
        }

        public Task<Stream> ReadStreamAsync(string path, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }
    }
}
