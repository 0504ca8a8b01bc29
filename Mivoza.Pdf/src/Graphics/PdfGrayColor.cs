using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents color in DeviceGray supported color space (ISO 32000-1).
	/// One color component with range [0, 1] where 0 is Black and 1 is White.
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfGrayColor : PdfColor
	{
		double m_gray;

		/// <summary>
		/// Initializes a new instance of the PdfGrayColor class with the black color.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfGrayColor()
			:
			base(new PdfGrayColorSpace())
		{
			this.m_gray = 0;// black color
		}

		/// <summary>
		/// Initializes a new instance of the PdfGrayColor class with specified shade of gray.
		/// </summary>
		/// <param name="g">Gray level where 0 is black (no color) and 1 is white (most color).</param>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfGrayColor(double g)
			:
			this()
		{
			// The value is stored as given; no clamping to [0, 1] happens here, so out-of-range
			// grays reach serialization unchanged.
			this.m_gray = g;
		}

		/// <summary>
		/// Determines whether the specified PdfGrayColor is equal to the active PdfGrayColor.
		/// </summary>
		/// <param name="obj">The PdfGrayColor to compare with the active PdfGrayColor.</param>
		/// <returns>True if the specified PdfGrayColor is equal to the active PdfGrayColor, false otherwise.</returns>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			var color = obj as PdfGrayColor;
			if (color == null)
			{
				return false;
			}
			
			// Exact double comparison: 0.5 and a value computed to 0.5000000001 are not equal.
			return color.m_gray == this.m_gray;
		}

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <returns>A hash code for the active PdfGrayColor.</returns>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			return this.m_gray.GetHashCode();
		}

		/// <summary>
		/// Writes one component at offset and returns 1 so the caller can advance its write
		/// position.
		/// </summary>
		internal override int WriteColorComponents(double[] colorComponents, int offset)
		{
			colorComponents[offset] = this.m_gray;
			return 1;
		}
	}
}
