using System.ComponentModel;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents the DeviceRGB supported color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfRgbColorSpace : PdfColorSpace
	{
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfRgbColorSpace()
			:
			base(PdfNames.DeviceRGB)
		{
			this.m_type = PdfColorSpaceType.Rgb;
		}

		/// <summary>
		/// Determines whether this instance and a specified object have the same value.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			// Every DeviceRGB space counts as equal regardless of instance.
			return (obj as PdfRgbColorSpace == null) ? false : true;
		}

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			// Uses the base hash even though Equals ignores identity.
			return base.GetHashCode();
		}

		internal override string DefaultColorSpaceName
		{
			get
			{
				return "/DeviceRGB";
			}
		}

		/// <summary>
		/// Gets the number of color components.
		/// Returns 1 for indexed, grayscale and separation colorspaces. 
		/// Returns 3 for rgb and lab colorspaces.
		/// Returns 4 for cmyk colorspace.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int ColorComponentCount
		{
			get
			{
				return 3;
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
			// Rounds to the nearest byte; inputs outside [0, 1] are not clamped.
			rgb[rgbOffset] = (byte)((color[colorOffset] * 255) + 0.5);
			rgb[rgbOffset + 1] = (byte)((color[colorOffset + 1] * 255) + 0.5);
			rgb[rgbOffset + 2] = (byte)((color[colorOffset + 2] * 255) + 0.5);
		}

		/// <summary>
		/// A straight copy of three components from alpha to k.
		/// </summary>
		internal override void ConvertToDeviceColor(double[] pdfColor, int alpha, double[] colorComponents, int k)
		{
			colorComponents[k] = pdfColor[alpha];
			colorComponents[k + 1] = pdfColor[alpha + 1];
			colorComponents[k + 2] = pdfColor[alpha + 2];
		}

		internal override PdfColor SetColorComponents(double[] colorComponents)
		{
			// Only exactly three components are accepted; any other length, or null, yields black.
			return (colorComponents != null && colorComponents.Length == 3) ? new PdfRgbColor((byte)((255 * colorComponents[0]) + 0.5), (byte)((255 * colorComponents[1]) + 0.5), (byte)((255 * colorComponents[2]) + 0.5)) : new PdfRgbColor();
		}
	}
}
