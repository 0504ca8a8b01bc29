using System;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Pages;
using Mivoza.Pdf.Core.Security;
using Mivoza.Pdf.DigitalSignatures;
using System.IO;

namespace Mivoza.Pdf
{
	/// <summary>
	/// Represent a PDF document
	/// </summary>
	public abstract class PdfDocument
	{
		protected PdfFile pdfFile	= null;
		protected byte[] id			= null;
		protected PdfSecurityHandler securityHandler = null;
		protected PdfDocumentSecurityStore documentSecurityStore = null;


		/// <exclude />
		protected PdfDocument ()
		{
			this.pdfFile = new PdfFile ();			
		}

		internal PdfFile PdfFile 
		{
			get { return this.pdfFile; }
		}


		/// <exclude />
		protected virtual void InitDocument (PdfFile file)
		{
			// A new document gets a random 16-byte identifier, with each byte drawn in the range 0
			// to 255.
			Random r = new Random (); 
			this.id = new byte[16];
			for (int i = 0; i < this.id.Length; i++)
			{
				this.id[i] = (byte) r.Next (256);
			}
		}


		/// <exclude />
		protected virtual void UpdateFileAttachments ()
		{
			
		}
		
		/// <summary>
		/// Saves the pdf document to a stream.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public void Save (Stream stream)
		{
			this.Save (stream, null);
		}

		/// <summary>
		/// Saves the document object to a stream.
		/// </summary>
		/// <param name="stream">The stream to save document to.</param>
		/// <param name="securityHandler">The document security handler object.</param>
		public void Save (Stream stream, PdfSecurityHandler securityHandler)
		{
			this.Save (stream, securityHandler, false);
		}

		/// <summary>
		/// Saves the document object to a stream.
		/// </summary>
		/// <param name="stream">The stream to save document to.</param>
		/// <param name="securityHandler">The document security handler object.</param>
		/// <param name="enableObjectCompression">Use object stream compression. The PDF file must have 1.5 or higher version.</param>
		public virtual void Save (Stream stream, PdfSecurityHandler securityHandler, bool enableObjectCompression)
		{
			// A null security handler saves without encryption. Object compression needs a PDF
			// version of 1.5 or higher.
			this.pdfFile.RegisterBookmark (stream, this.id, securityHandler, enableObjectCompression);
		}

	}

}
