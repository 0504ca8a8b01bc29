using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Core;
using System;
using Mivoza.Pdf.Pcl;

namespace Mivoza.Pdf
{
	/// <summary>
	/// Represents a PDF document information dictionary.
	/// </summary>
	public class PdfDocumentInformation
	{
		PdfCosDictionaryContainer infoDictionary = null;

		/// <exclude />
		internal PdfDocumentInformation (PdfCosDictionaryContainer infoDictionary)
		{
			this.infoDictionary = infoDictionary;
		}


		/// <summary>
		/// Gets the title of the document.
		/// </summary>
		/// <value>
		/// The title of the document.
		/// </value>
		public string Title
		{
			get { return infoDictionary.TestProcess ("/Title", ""); }
		}


		/// <summary>
		/// Gets the author name.
		/// </summary>
		/// <value>
		/// The author name.
		/// </value>
		public string Author
		{
			get { return infoDictionary.TestProcess ("/Author", ""); }
		}


		/// <summary>
		/// Gets the subject.
		/// </summary>
		/// <value>
		/// The subject.
		/// </value>
		public string Subject
		{
			get { return infoDictionary.TestProcess ("/Subject" ,""); }
		}

		/// <summary>
		/// Gets the keywords.
		/// </summary>
		/// <value>
		/// The keywords.
		/// </value>
		public string Keywords
		{
			get { return infoDictionary.TestProcess ("/Keywords", ""); }
		}

		/// <summary>
		/// Gets the name of the aplication that created the document.
		/// </summary>
		/// <value>
		/// The name of the aplication that created the document.
		/// </value>
		public string Creator
		{
			get { return infoDictionary.TestProcess ("/Creator", ""); }
		}


		/// <summary>
		/// Gets the Producer.
		/// </summary>
		/// <value>
		/// The Producer.
		/// </value>
		public string Producer
		{
			get { return infoDictionary.TestProcess ("/Producer", ""); }
		}

		/// <summary>
		/// Gets the creation date.
		/// </summary>
		/// <value>
		/// The creation date.
		/// </value>
		public DateTime CreationDate
		{
			get 
			{
				string date = infoDictionary.TestProcess ("/CreationDate", "");
				// A missing date comes back as DateTime.MinValue rather than as an exception.
				if (date.Length == 0)
					return DateTime.MinValue;
				else
				return StreamFactory.InsertClient (date);
			}
		}

		/// <summary>
		/// Gets the modify date.
		/// </summary>
		/// <value>
		/// The modify date.
		/// </value>
		public DateTime ModifyDate
		{
			get 
			{
				string date = infoDictionary.TestProcess ("/ModDate", "");
				if (date.Length == 0)
					return DateTime.MinValue;
				else

					return StreamFactory.InsertClient (date);
			}
		}
	}
}
