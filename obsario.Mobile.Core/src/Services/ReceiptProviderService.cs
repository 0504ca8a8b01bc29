/*
 * Maps a receipt document's Filename to a native path through the file system service and reads or
 * writes the receipt bytes there with System.IO.File. Each method resolves the path the same way.
 * The path helpers return that path without checking the disk, except NativePath with
 * lookForExistingFile set.
 */
using ZendaNoFramework;

using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Model.Models;
using obsario.Model.Models.Reference;
using obsario.Model.Services;
using obsario.Model.Storage;
using obsario.Provider;
using obsario.Services;

using telveTor.MvvmCross.MvxPlugins.Connectivity;

namespace obsario.Mobile.Core.Services
{
	public class ReceiptProviderService : IReceiptProviderService
	{
		private readonly IFileSystemService fileSystem;
		public ReceiptProviderService(IFileSystemService fileSystem)
		{
			this.fileSystem = fileSystem;
		}

		public string? NativePathOrNull(DocumentModel document)
		{
			return fileSystem.NativePath(document.Filename);
		}
		public bool IsImageEmbeddedInPdfFile(DocumentModel document)
		{
			// Checks for a companion file named by appending ".pdf" to the full receipt path, so
			// receipt.jpg is paired with receipt.jpg.pdf.
			return File.Exists(fileSystem.NativePath(document.Filename) + ".pdf");
		}
		public string NativePath(DocumentModel document, bool lookForExistingFile)
		{
			var path = fileSystem.NativePath(document.Filename);
			if (lookForExistingFile && !File.Exists(path))
			{
				throw new FileNotFoundException("Receipt cannot be found on path : " + path, path);
			}

			return path;
		}
		public string NativePathOrDefault(DocumentModel document)
		{
			return fileSystem.NativePath(document.Filename);
		}

		public byte[] Read(DocumentModel document)
		{
			var fileSystemPath = fileSystem.NativePath(document.Filename);
			// A missing file makes ReadAllBytes throw FileNotFoundException.
			return File.ReadAllBytes(fileSystemPath);
		}

		public void Write(DocumentModel document, byte[] stream, int accountId, int userId)
		{
			var fileSystemPath = fileSystem.NativePath(document.Filename);
			// WriteAllBytes creates the file or replaces all of its content.
			File.WriteAllBytes(fileSystemPath, stream);
		}

		public async Task WriteAsync(DocumentModel document, byte[] stream, int accountId, int userId, CancellationToken cancellationToken = default)
		{
			var fileSystemPath = fileSystem.NativePath(document.Filename);
			await File.WriteAllBytesAsync(fileSystemPath, stream, cancellationToken);
		}
	}
}
