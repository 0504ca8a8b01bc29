/*
 * Ties an attachment's name key to its file specification and lets callers set the embedded file's
 * dates, building any missing file specification, EF dictionary or embedded stream along the way
 * so a date always has a place to be stored.
 */
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Pcl;
using System;

namespace Mivoza.Pdf
{
	/// <summary>
	/// Represents embedded file in document file attachment collection.
	/// </summary>
	public class PdfDocumentFileAttachment
	{
		private TreeNodeOptions fileSpecification = null;
		private PdfCosString name = null;

		/// <summary>
		/// The name starts as an empty string object; the collection either replaces it with the
		/// loaded key or fills it in on insert.
		/// </summary>
		internal PdfDocumentFileAttachment(PdfCosDictionary cosDictionary)
		{
			this.name = new PdfCosString();
			this.fileSpecification = new TreeNodeOptions (cosDictionary);

			// A single read of the current local time feeds both setters, so the two dates match
			// exactly; loading an attachment therefore overwrites its stored dates and adds an
			// embedded stream when F held none.
			DateTime now = DateTime.Now;
			this.CreationDate = now;
			this.ModifyDate = now;
		}

		/// <exclude />
		internal TreeNodeOptions FileSpecification
		{
			get { return this.fileSpecification; }
		}

		/// <exclude />
		internal PdfCosString Key
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Sets the creation date.
		/// </summary>
		/// <value>
		/// The creation date.
		/// </value>
		public DateTime CreationDate
		{
			set
			{
				// Each level is created only when absent, so existing EF and F entries are reused;
				// the order matters because each step reads the level that the previous step made.
				if (this.fileSpecification == null)
				{
					this.fileSpecification = new TreeNodeOptions ();
				}

				if (this.fileSpecification.EmbeddedFiles == null)
				{
					this.fileSpecification.EmbeddedFiles = new SolutionList ();
				}

				if (this.fileSpecification.EmbeddedFiles.EmbeddedFile == null)
				{
					this.fileSpecification.EmbeddedFiles.EmbeddedFile = new AssemblyHelper ();
				}

				this.fileSpecification.EmbeddedFiles.EmbeddedFile.CreationDate = value;
			}
		}

		/// <summary>
		/// Sets the modify date.
		/// </summary>
		/// <value>
		/// The modify date.
		/// </value>
		public DateTime ModifyDate
		{

			set
			{
				if (this.fileSpecification == null)
				{
					this.fileSpecification = new TreeNodeOptions ();
				}

				if (this.fileSpecification.EmbeddedFiles == null)
				{
					this.fileSpecification.EmbeddedFiles = new SolutionList ();
				}

				if (this.fileSpecification.EmbeddedFiles.EmbeddedFile == null)
				{
					this.fileSpecification.EmbeddedFiles.EmbeddedFile = new AssemblyHelper ();
				}

				this.fileSpecification.EmbeddedFiles.EmbeddedFile.ModifyDate = value;
			}
		}
	}
}
