/*
 * Wraps a PDF rich media settings dictionary and keeps activation and deactivation objects in step
 * with its entries. The public constructor builds a new typed dictionary; the internal one adopts
 * an existing one and adds defaults for missing entries via the setters.
 */
using System;
using Mivoza.Pdf;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Annotations
{
	/// <summary>
	/// Represents rich media settings.
	/// </summary>
	public class PdfRichMediaSettings
	{
        #region Private fields

		private PdfCosDictionary dictionary;

		private PdfRichMediaActivation activation;

		private PdfRichMediaDeactivation deactivation; 
	    #endregion

        #region Constructors
		/// <summary>
		/// Creates empty rich media settings.
		/// </summary>
		public PdfRichMediaSettings()
		{
			// Created first because the setters below write into it.
			dictionary = new PdfCosDictionaryContainer();

			dictionary[PdfNames.Type] = PdfNames.RichMediaSettings;

			MediaActivation = new PdfRichMediaActivation();

			MediaDeactivation = new PdfRichMediaDeactivation();
		}

		/// <summary>
		/// Creates rich media settings with initial set of values.
		/// </summary>
		/// <param name="dictionary">Initial rich media settings</param>
		internal PdfRichMediaSettings(PdfCosDictionary dictionary)
		{
			this.dictionary = dictionary;

			// Entries that are absent or not dictionaries take the else branch.
			var activationDictionary = dictionary[PdfNames.Activation] as PdfCosDictionary;
			if (activationDictionary != null)
			{
				// Field set directly, since the dictionary already holds this entry.
				this.activation = new PdfRichMediaActivation(activationDictionary);
			}
			else
			{
				// The setter also writes the default into the adopted dictionary.
				this.MediaActivation = new PdfRichMediaActivation();
			}

			var deactivationDictionary = dictionary[PdfNames.Deactivation] as PdfCosDictionary;
			if (deactivationDictionary != null)
			{
				this.deactivation = new PdfRichMediaDeactivation(deactivationDictionary);
			}
			else
			{
				this.MediaDeactivation = new PdfRichMediaDeactivation();
			}
			
		} 
		#endregion

		/// <summary>
		/// Reference to client dictionary.
		/// </summary>
		internal PdfCosDictionary CosDictionary { get { return dictionary; } }

		internal PdfRichMediaActivation MediaActivation 
		{
			set
			{ 
				this.activation = value; 
				// A null value stores null under the key instead of being dereferenced.
				this.dictionary[PdfNames.Activation] = this.activation == null ? null : this.activation.PrintServer;
			}
		}

		internal PdfRichMediaDeactivation MediaDeactivation 
		{
			set
			{ 
				this.deactivation = value; 
				// Same pattern as the activation setter, writing SplitPage.
				this.dictionary[PdfNames.Deactivation] = this.deactivation == null ? null : this.deactivation.SplitPage;
			}
		}
	}
}
