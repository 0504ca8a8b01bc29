using System;
using System.ComponentModel;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents the ICCBased color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfIccColorSpace : PdfColorSpace
	{
		PdfColorSpace m_defaultColorSpace;

		internal PdfIccColorSpace(PdfCosArray colorSpace)
			:
			base(colorSpace)
		{
			var iccProfileStream = this.CosColorSpace[1] as PdfCosStream;
			// An /Alternate entry in the profile stream takes precedence over the /N-based
			// fallback.
			var alternateCsObject = iccProfileStream[PdfNames.Alternate];
			if (alternateCsObject != null)
			{
				this.m_defaultColorSpace = PdfColorSpace.CreateFromCosColorSpace(alternateCsObject);
			}

			if (m_defaultColorSpace == null)
			{
				// With no alternate, /N picks the device space: 1 gray, 3 RGB, 4 CMYK. Any other
				// value, including the default 0, leaves m_defaultColorSpace null.
				int n = iccProfileStream.GetInteger("/N", 0);
				switch (n)
				{
					case 1:
						{
							this.m_defaultColorSpace = new PdfGrayColorSpace();
							break;
						}
					case 3:
						{
							this.m_defaultColorSpace = new PdfRgbColorSpace();
							break;
						}
					case 4:
						{
							this.m_defaultColorSpace = new PdfCmykColorSpace();
							break;
						}
				}
			}

			this.m_type = PdfColorSpaceType.IccBased;
			this.m_strokeOperator = "SCN";
			this.m_fillOperator = "scn";
		}

		internal PdfCosArray CosColorSpace
		{
			get
			{
				return this.m_instanceProperties as PdfCosArray;
			}
		}

		/// <summary>
		/// Gets the PdfColorSpace object which specifies an alternate color space which can be used if the ICC profile data is not supported.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfColorSpace AlternateColorSpace
		{
			get
			{
				return this.m_defaultColorSpace;
			}
		}

		/// <summary>
		/// Gets the number of color components.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public int ColorComponents
		{
			get
			{
				var iccProfileStream = this.CosColorSpace[1] as PdfCosStream;
				// Read from the profile stream on every access; the default 0 applies when /N is
				// absent.
				return iccProfileStream.GetInteger("/N", 0);
			}
		}

		/// <summary>
		/// Gets the number of color components.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int ColorComponentCount
		{
			get
			{
				return this.ColorComponents;
			}
		}

		/// <summary>
		/// Converts color from color space to the RGB color format.
		/// </summary>
		/// <param name="color">Color represented in a form of color components.</param>
		/// <param name="colorOffset">Starting position of color component within the color components.</param>
		/// <param name="rgb">Destination array where RGB representation will be copied to.</param>
		/// <param name="rgbOffset">Starting position of RGB component within the destination array.</param>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{
			// Conversion uses the alternate or device fallback; the profile data itself is not
			// applied.
			this.m_defaultColorSpace.ConvertToRgb(color, colorOffset, rgb, rgbOffset);
		}

		internal override void ConvertToDeviceColor(double[] pdfColor, int alpha, double[] colorComponents, int k)
		{
			this.m_defaultColorSpace.ConvertToDeviceColor(pdfColor, alpha, colorComponents, k);
		}

		internal override PdfColor SetColorComponents(double[] colorComponents)
		{
			var iccColor = new PdfIccColor(this);
			// The new array has exactly /N slots so the ColorComponents setter's length check
			// passes; the input is then copied into it.
			iccColor.ColorComponents = new double[this.ColorComponents];
			Array.Copy(colorComponents, iccColor.ColorComponents, iccColor.ColorComponents.Length);
			return iccColor;
		}
	}
}
