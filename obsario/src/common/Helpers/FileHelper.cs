using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using obsario.Model;

namespace obsario.common.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// SHA-256 of the content, as lower-case hexadecimal.
        /// </summary>
        public static string CalculateFileHash(byte[] content) => Convert.ToHexString(SHA256.HashData(content)).ToLowerInvariant();

        /// <summary>
        /// The document type from the file extension (DocumentType values).
        /// </summary>
        public static string GetFileType(string filename)
        {
            switch (Path.GetExtension(filename ?? string.Empty).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                case ".png":
                case ".gif":
                case ".bmp":
                case ".heic":
                case ".tif":
                case ".tiff":
                    return DocumentType.Image;
                case ".pdf":
                    return DocumentType.Pdf;
                case ".csv":
                    return DocumentType.Csv;
                case ".txt":
                    return DocumentType.Text;
                case ".eml":
                case ".msg":
                    return DocumentType.Email;
                case ".doc":
                case ".docx":
                case ".xls":
                case ".xlsx":
                case ".odt":
                case ".ods":
                    return DocumentType.Document;
                default:
                    return DocumentType.Other;
            }
        }

        /// <summary>
        /// Puts the prefix before the file name, keeping the folder: "a/b.pdf" with "x_" gives
        /// "a/x_b.pdf".
        /// </summary>
        public static string PrependFilename(string path, string prefix)
        {
            var folder = Path.GetDirectoryName(path);
            var name = prefix + Path.GetFileName(path);
            return string.IsNullOrEmpty(folder) ? name : Path.Combine(folder, name);
        }

        /// <summary>
        /// Replaces every character a file name cannot hold with the replacement.
        /// </summary>
        public static string SanitizeFilename(string filename, string replacement = "")
        {
            if (string.IsNullOrEmpty(filename))
            {
                return filename;
            }

            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' }).ToHashSet();
            return string.Concat(filename.Select(c => invalid.Contains(c) || char.IsControl(c) ? replacement : c.ToString()));
        }

        /// <summary>
        /// The whole content of the stream, read from its start when it can seek.
        /// </summary>
        public static byte[] ToByteArray(Stream stream)
        {
            if (stream is MemoryStream memory)
            {
                return memory.ToArray();
            }

            if (stream.CanSeek)
            {
                stream.Position = 0;
            }

            using var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy.ToArray();
        }
    }
}
