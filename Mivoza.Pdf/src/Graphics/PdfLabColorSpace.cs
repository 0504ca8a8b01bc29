using System;
using System.ComponentModel;
using System.Linq;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents the Lab color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfLabColorSpace : PdfColorSpace
	{
		internal PdfLabColorSpace(PdfCosArray colorSpace)
			:
			base(colorSpace)
		{
			this.m_type = PdfColorSpaceType.Lab;
		}

		internal PdfCosArray CosColorSpace
		{
			get
			{
				return this.m_instanceProperties as PdfCosArray;
			}
		}

		/// <summary>
		/// Gets Range of color component a* and b* Lab values.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public double[] Range
		{
			get
			{
				double[] range = null;
				var dictionary = this.CosColorSpace[1] as PdfCosDictionary;
				// A missing Range entry leaves range null, which disables the a/b checks in
				// PdfLabColor.
				var rangeArray = dictionary[PdfNames.Range] as PdfCosArray;
				if (rangeArray != null)
				{
					range = rangeArray.ToArray();
				}
				return range;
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
			// Components are read starting at colorOffset.
			var L = color[colorOffset];
			var a = color[colorOffset + 1];
			var b = color[colorOffset + 2];

			// Lab to XYZ: the cube applies above 6/29 (0.2069), and the linear segment 3(6/29)^2 *
			// (t - 4/29) applies below it.
			var expr = (L + 16.0) / 116.0;
			var m = expr + a / 500.0;
			var n = expr - b / 200.0;

			var r = m >= 0.20689655172413793 ? m * m * m : 0.12841854934601665 * (m - 0.13793103448275862);
			var g = expr >= 0.20689655172413793 ? expr * expr * expr : 0.12841854934601665 * (expr - 0.13793103448275862);
			var bl = n >= 0.20689655172413793 ? n * n * n : 0.12841854934601665 * (n - 0.13793103448275862);

			// XYZ to linear sRGB, with per-channel scale factors applied to the results.
			var r1 = (3.240449 * r - 1.537136 * g - 0.498531 * bl) * 0.830026;
			var g1 = (-0.969265 * r + 1.876011 * g + 0.041556000709533691406250 * bl) * 1.05452;
			var b1 = (0.055643 * r - 0.204026 * g + 1.057229 * bl) * 1.1003;

			// Clamped to [0, 1], then square root as an approximate gamma, then rounded to a byte.
			rgb[rgbOffset] = (byte)(Math.Sqrt(r1 < 0 ? 0 : (r1 > 1 ? 1 : r1)) * 255 + 0.5);
			rgb[rgbOffset + 1] = (byte)(Math.Sqrt(g1 < 0 ? 0 : (g1 > 1 ? 1 : g1)) * 255 + 0.5);
			rgb[rgbOffset + 2] = (byte)(Math.Sqrt(b1 < 0 ? 0 : (b1 > 1 ? 1 : b1)) * 255 + 0.5);
		}

		internal override void ConvertToDeviceColor(double[] pdfColor, int alpha, double[] colorComponents, int k)
		{
			// This mirrors ConvertToRgb but keeps doubles in [0, 1]; any change to one must be
			// made to both.
			var L = pdfColor[alpha];
			var a = pdfColor[alpha + 1];
			var b = pdfColor[alpha + 2];

			var expr = (L + 16.0) / 116.0;
			var m = expr + a / 500.0;
			var n = expr - b / 200.0;

			var r = m >= 0.20689655172413793 ? m * m * m : 0.12841854934601665 * (m - 0.13793103448275862);
			var g = expr >= 0.20689655172413793 ? expr * expr * expr : 0.12841854934601665 * (expr - 0.13793103448275862);
			var bl = n >= 0.20689655172413793 ? n * n * n : 0.12841854934601665 * (n - 0.13793103448275862);

			var r1 = (3.240449 * r - 1.537136 * g - 0.498531 * bl) * 0.830026;
			var g1 = (-0.969265 * r + 1.876011 * g + 0.041556000709533691406250 * bl) * 1.05452;
			var b1 = (0.055643 * r - 0.204026 * g + 1.057229 * bl) * 1.1003;

			colorComponents[k] = Math.Sqrt(r1 < 0 ? 0 : (r1 > 1 ? 1 : r1));
			colorComponents[k + 1] = Math.Sqrt(g1 < 0 ? 0 : (g1 > 1 ? 1 : g1));
			colorComponents[k + 2] = Math.Sqrt(b1 < 0 ? 0 : (b1 > 1 ? 1 : b1));
		}

		internal override PdfColor SetColorComponents(double[] colorComponents)
		{
			var labColor = new PdfLabColor(this);
			// The setters validate, so out-of-range L, a or b throws here.
			labColor.L = colorComponents[0];
			labColor.A = colorComponents[1];
			labColor.B = colorComponents[2];
			return labColor;
		}
	}
}
