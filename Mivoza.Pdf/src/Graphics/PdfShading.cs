using Mivoza.Pdf.Core.Cos;
using System;
using System.Diagnostics.CodeAnalysis;
using Mivoza.Pdf.Core;

namespace Mivoza.Pdf.Graphics
{
	///<summary>
	///Defines smooth shading.
	///</summary>
	public class PdfShading
	{
		#region Fields

		PdfCosDictionaryContainer dictionary;
		PdfColorSpace colorSpace;

		#endregion

		#region Constructors

		///<summary>
		///Initializes a new instance of the PdfShading class.
		///</summary>
		internal PdfShading()
		{
			// Every shading starts with an RGB colour space until a colour or a ColorSpace value
			// replaces it.
			dictionary = new PdfCosDictionaryContainer();
			ColorSpace = new Graphics.PdfRgbColorSpace();
		}

		#endregion

		#region Properties

		[ExcludeFromCodeCoverage]
		internal PdfCosDictionaryContainer CosDictionary
		{
			get { return dictionary; }
		}

		///<summary>
		///Sets color space of the shading.
		///</summary>
		public PdfColorSpace ColorSpace
		{
			set
			{
				if (value == null) { throw new ArgumentNullException("ColorSpace", "ColorSpace cannot be null."); }
				colorSpace = value;
				// Only the colour space's own entry is stored in the dictionary, so a later change
				// of space means setting this property again.
				dictionary["/ColorSpace"] = colorSpace.RegisterBookmark;
			}
		}

		#endregion
	}
}
