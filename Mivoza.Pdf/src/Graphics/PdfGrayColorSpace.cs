using System.ComponentModel;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents the DeviceGray supported color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfGrayColorSpace : PdfColorSpace
	{
		/// <summary>
		/// Initializes a new instance of the PdfGrayColorSpace class.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfGrayColorSpace()
			:
			base(PdfNames.DeviceGray)
		{
			this.m_type = PdfColorSpaceType.Gray;
		}

		/// <summary>
		/// Determines whether the specified PdfGrayColorSpace is equal to the active PdfGrayColorSpace.
		/// </summary>
		/// <param name="obj">The PdfGrayColorSpace to compare with the active PdfGrayColorSpace.</param>
		/// <returns>True if the specified PdfGrayColorSpace is equal to the active PdfGrayColorSpace, false otherwise.</returns>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			// Every DeviceGray space is interchangeable, so any PdfGrayColorSpace instance counts
			// as equal.
			return (obj as PdfGrayColorSpace == null) ? false : true;
		}

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <returns>A hash code for the active PdfGrayColorSpace.</returns>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			// Equal instances can still hash differently here, since the base hash is used while
			// Equals ignores identity.
			return base.GetHashCode();
		}

		internal override string DefaultColorSpaceName
		{
			get
			{
				return "/DeviceGray";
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
				return 1;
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
			// Rounds to nearest by adding 0.5 before truncation, e.g. 0.5 * 255 + 0.5 = 128.0
			// gives 128. Inputs outside [0, 1] are not clamped before the byte cast.
			rgb[rgbOffset] = rgb[rgbOffset + 1] = rgb[rgbOffset + 2] = (byte)((color[colorOffset] * 255) + 0.5);
		}

		internal override void ConvertToDeviceColor(double[] pdfColor, int alpha, double[] colorComponents, int k)
		{
			// Gray maps to itself: one component is copied from index alpha to index k.
			colorComponents[k] = pdfColor[alpha];
		}

		internal override PdfColor SetColorComponents(double[] colorComponents)
		{
			// Null or empty input yields black, because a new double[1] holds 0.
			if (colorComponents == null || colorComponents.Length == 0)
			{
				colorComponents = new double[1];
			}

			return new PdfGrayColor(colorComponents[0]);
		}
	}
}
