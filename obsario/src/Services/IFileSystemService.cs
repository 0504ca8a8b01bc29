/*
 * Declares file-system operations: path mapping, reading and writing (sync and async), existence
 * checks, directory creation, deletion, moving and file listing. Every member except
 * ForceLegacyPath takes an optional secure flag that defaults to false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace obsario.Services
{
	public interface IFileSystemService
	{
		string NativePath(string path, bool secure = false);
		void WriteFile(string path, Stream stream, bool secure = false);
		Task WriteFileAsync(string path, Stream stream, bool secure = false);
		bool FileExists(string path, bool secure = false);
		void MakeDir(string path, bool secure = false);
		string ReadAllText(string path, bool secure = false);
		string ReadAllText(string path, Encoding encoding, bool secure = false);
		byte[] Read(string path, bool secure = false);
		Task<byte[]> ReadAsync(string path, bool secure = false);
		bool DeleteFile(string path, bool secure = false);
		void Move(string oldPath, string newPath, bool secure = false);
		List<string> GetFileList(bool secure = false);
		/// <summary>
		/// searchPattern defaults to "*" when omitted.
		/// </summary>
		List<string> GetFileListFromFolder(string folder, string searchPattern = "*", bool secure = false);
		/// <summary>
		/// ForceLegacyPath returns an IDisposable, so a caller can scope it with a using block and
		/// end it by disposing.
		/// </summary>
		IDisposable ForceLegacyPath();
	}
}
