/*
 * Uploads a named stream using one settings string, which TestConnection also accepts.
 */
using System.IO;

namespace obsario.Model.Services;

public interface IFileTransferService
{
    void UploadFile(Stream fileStream, string fileName, string settings);
    bool TestConnection(string settings);
}
