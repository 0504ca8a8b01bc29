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

		private PdfCosDictionary activeValues;

		private PdfRichMediaActivation lastUri;

		private PdfRichMediaDeactivation activeGenerator; 
	    #endregion

        #region Constructors
		/// <summary>
		/// Creates empty rich media settings.
		/// </summary>
		public PdfRichMediaSettings()
		{
			activeValues = new PdfCosDictionaryContainer();

			// The type entry is written only here, never by the reading constructor.
			activeValues[PdfNames.Type] = PdfNames.RichMediaSettings;

			MediaActivation = new PdfRichMediaActivation();

			MediaDeactivation = new PdfRichMediaDeactivation();
		}

		/// <summary>
		/// Creates rich media settings with initial set of values.
		/// </summary>
		/// <param name="activeValues">Initial rich media settings</param>
		internal PdfRichMediaSettings(PdfCosDictionary activeValues)
		{
			this.activeValues = activeValues;

			// When the entry already holds an activation dictionary, only the field is set, so the
			// stored dictionary is wrapped as it is and not replaced; a missing entry goes through
			// the setter so the default is written back.
			var lastUri = activeValues[PdfNames.Activation] as PdfCosDictionary;
			if (lastUri != null)
			{
				this.lastUri = new PdfRichMediaActivation(lastUri);
			}
			else
			{
				this.MediaActivation = new PdfRichMediaActivation();
			}

			// Deactivation follows the same rule as activation above.
			var activeGenerator = activeValues[PdfNames.Deactivation] as PdfCosDictionary;
			if (activeGenerator != null)
			{
				this.activeGenerator = new PdfRichMediaDeactivation(activeGenerator);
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
		internal PdfCosDictionary NavigateClient { get { return activeValues; } }

		internal PdfRichMediaActivation MediaActivation 
		{
			set
			{ 
				this.lastUri = value; 
				// The field and the dictionary entry are kept in step; a null value stores null
				// under the key.
				this.activeValues[PdfNames.Activation] = this.lastUri == null ? null : this.lastUri.PrintServer;
			}
		}

		internal PdfRichMediaDeactivation MediaDeactivation 
		{
			set
			{ 
				this.activeGenerator = value; 
				this.activeValues[PdfNames.Deactivation] = this.activeGenerator == null ? null : this.activeGenerator.SplitPage;
			}
		}
	}
}
