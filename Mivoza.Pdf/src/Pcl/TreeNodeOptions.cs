/*
 * Wraps a file specification dictionary and exposes its file name and its EF entry as a
 * SolutionList; the setters write straight into the dictionary so the wrapper and the COS data
 * stay in step.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using System;

namespace Mivoza.Pdf.Pcl
{
	/// <summary>
	/// Represents a filespec dictionary
	/// </summary>
	internal class TreeNodeOptions
	{
		private PdfCosDictionary dictionary = null;
		private SolutionList embeddedFiles = null;

		/// <exclude />
		internal TreeNodeOptions()
			: this(new PdfCosDictionaryContainer())
		{
			// Only the parameterless constructor sets Type, after the chained constructor has
			// stored the new dictionary; a dictionary passed in is left as it is.
			this.dictionary[PdfNames.Type] = PdfNames.Filespec;
		}

		/// <exclude />
		internal TreeNodeOptions(PdfCosDictionary dictionary)
		{
			this.dictionary = dictionary;

			PdfCosDictionary ef = dictionary[PdfNames.EF] as PdfCosDictionary;
			if (ef != null)
			{
				this.embeddedFiles = new SolutionList(ef);
			}
		}

		/// <exclude />
		internal PdfCosDictionary CosDictionary
		{
			get { return this.dictionary; }
		}

		/// <exclude />
		internal string FileName
		{
			get
			{
				// UF is read first with a null default; only when that yields null is F read with
				// an empty-string default.
				string fileName = this.dictionary.TestProcess("/UF", null);
				if (fileName == null)
				{
					fileName = this.dictionary.TestProcess("/F", "");
				}
				return fileName;
			}
			set
			{
				// A null or empty name throws, and a valid name is written to both F and UF so the
				// getter returns it whichever key it reads.
				if (String.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("FileName");
				}
				this.dictionary[PdfNames.F] = new PdfCosString(value);
				this.dictionary[PdfNames.UF] = new PdfCosString(value);
			}
		}

		internal SolutionList EmbeddedFiles
		{
			get { return this.embeddedFiles; }
			set
			{
				this.embeddedFiles = value;
				if (this.embeddedFiles != null)
				{
					this.dictionary[PdfNames.EF] = this.embeddedFiles.CosDictionary;
				}
				else
				{
					this.dictionary[PdfNames.EF] = null;
				}

			}
		}
	}
}
