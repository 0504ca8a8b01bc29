using System;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents color (index) in the Indexed color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfIndexedColor : PdfColor
	{
		int m_colorIndex;

		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfIndexedColor(PdfIndexedColorSpace colorSpace)
			:
			base(colorSpace)
		{
			if (colorSpace == null)
			{
				throw new ArgumentNullException("colorSpace", "colorSpace cannot be null");
			}
		}

		/// <summary>
		/// Gets or sets a color index value which specifies an index to the color table in the colorspace.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public int ColorIndex
		{
			get
			{
				return this.m_colorIndex;
			}
			set
			{
				var indexedCs = this.ColorSpace as PdfIndexedColorSpace;
				// The check tests the incoming value before it is
				// stored.
				if (value < 0 || value >= indexedCs.ColorCount)
				{
					throw new ArgumentOutOfRangeException("ColorIndex", "ColorIndex cannot be less than 0 or greater than number of colors defined in the colorspace.");
				}

				this.m_colorIndex = value;
			}
		}

		/// <summary>
		/// Determines whether this instance and a specified object have the same value.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			var color = obj as PdfIndexedColor;
			if (color == null)
			{
				return false;
			}
			
			if (!color.ColorSpace.Equals(this.ColorSpace))
			{
				return false;
			}

			// Equal only within an equal color space; the same index in two different palettes
			// differs.
			return color.ColorIndex == this.m_colorIndex;
		}

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			return this.m_colorIndex.GetHashCode();
		}

		internal override int WriteColorComponents(double[] colorComponents, int offset)
		{
			// The index itself is written as the single component.
			colorComponents[offset] = this.m_colorIndex;
			return 1;
		}
	}
}
