/*
 * Describes a local directory entry. Filename is fixed at construction, and the type, size, date
 * and extension are set afterwards through their setters.
 */
using System;
using obsario.Attributes;

namespace obsario.Model.Provider
{
	[SkipTypeScriptGeneration]
	public class LocalFileInfo
	{
		public string FullName { get; }
		public string Filename { get; }
		public string Path { get; }
		public DirectoryEntryTypes FileType { get; set; }
		public long Size { get; set; }
		public DateTime? FileDateTime { get; set; }
		public string Extension { get; set; }

		public LocalFileInfo(string filename)
		{
			this.Filename = filename;
		}
	}
}
