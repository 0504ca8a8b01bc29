using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Pcl
{
	/// <summary>
	/// Represents a file specifications dictionary
	/// </summary>
	internal class SolutionList
	{
		private PdfCosDictionary dictionary;
		private AssemblyHelper embeddedFile;

		/// <exclude />
		internal SolutionList()
		{
			this.dictionary = new PdfCosDictionary();
		}

		/// <exclude />
		internal SolutionList(PdfCosDictionary dictionary)
		{
			this.dictionary = dictionary;
			// The embedded file is read only from F. When F is not a stream, EmbeddedFile stays
			// null.
			PdfCosStream embeddedFileStream = dictionary[PdfNames.F] as PdfCosStream;
			if (embeddedFileStream != null)
			{
				this.embeddedFile = new AssemblyHelper(embeddedFileStream);
			}
		}

		/// <exclude />
		internal PdfCosDictionary CosDictionary
		{
			get { return this.dictionary; }
		}

		/// <exclude />
		internal AssemblyHelper EmbeddedFile
		{
			get { return this.embeddedFile; }
			set
			{
				this.embeddedFile = value;
				if (this.embeddedFile != null)
				{
					// Setting the value to null also writes null under the F key.
					this.dictionary[PdfNames.F] = this.embeddedFile.CosStream;
				}
				else
				{
					this.dictionary[PdfNames.F] = null;
				}

			}
		}
	}
}
