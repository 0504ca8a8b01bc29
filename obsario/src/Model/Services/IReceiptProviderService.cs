using System.Threading;
using System.Threading.Tasks;

namespace obsario.Model.Services;

/// <summary>
/// Reads, writes and locates receipt documents in storage.
/// </summary>
public interface IReceiptProviderService
{
    /// <summary>
    /// Return stream found for given name.
    /// </summary>
    byte[] Read(DocumentModel document);

    /// <summary>
    /// Save stream as name.
    /// </summary>
    void Write(DocumentModel document, byte[] stream, int accountId, int userId);

    /// <summary>
    /// Save stream as name.
    /// </summary>
    Task WriteAsync(DocumentModel document, byte[] stream, int accountId, int userId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Return full path to file in storage.
    /// </summary>
    string NativePath(DocumentModel document, bool lookForExistingFile);

    /// <summary>
    /// Return full path to file in storage.
    /// </summary>
    string NativePathOrDefault(DocumentModel document);

    /// <summary>
    /// Return full path to file in storage or null if not found.
    /// </summary>
    string NativePathOrNull(DocumentModel document);

    /// <summary>
    /// Return if the image defined with given parameter is present in a pdf file.
    /// </summary>
    bool IsImageEmbeddedInPdfFile(DocumentModel document);
}
