/*
 * Wraps a PDF stream, either new or supplied by the caller, and writes creation and modification
 * dates into its Params dictionary, creating that dictionary on first use.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using System;

namespace Mivoza.Pdf.Pcl
{
	/// <summary>
	/// Represents embedded file object
	/// </summary>
	internal class AssemblyHelper
	{
		private PdfCosStream fileStream = null;

		internal AssemblyHelper()
		{
			this.fileStream = new PdfCosStream();
		}

		internal AssemblyHelper(PdfCosStream fileStream)
		{
			this.fileStream = fileStream;
		}

		/// <exclude />
		internal PdfCosStream CosStream
		{
			get { return this.fileStream; }
		}

		internal DateTime CreationDate
		{
			set
			{
				// Params is replaced with a fresh dictionary when it is missing or is not a
				// dictionary, so either setter can run first; the date is stored as a string
				// produced by StreamFactory.ChangeToolbar.
				PdfCosDictionary paramsDict = this.fileStream[PdfNames.Params] as PdfCosDictionary;
				if (paramsDict == null)
				{
					paramsDict = new PdfCosDictionary();
					this.fileStream[PdfNames.Params] = paramsDict;
				}
				paramsDict[PdfNames.CreationDate] = new PdfCosString(StreamFactory.ChangeToolbar(value));

			}
		}

		public DateTime ModifyDate
		{
			set
			{
				PdfCosDictionary paramsDict = this.fileStream[PdfNames.Params] as PdfCosDictionary;
				if (paramsDict == null)
				{
					paramsDict = new PdfCosDictionary();
					this.fileStream[PdfNames.Params] = paramsDict;
				}
				paramsDict[PdfNames.ModDate] = new PdfCosString(StreamFactory.ChangeToolbar(value));

			}
		}
	}
}
