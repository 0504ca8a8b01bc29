using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents the color in the Pattern color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfPatternColor : PdfColor
	{
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfPatternColor(PdfPatternColorSpace colorSpace)
			:
			base(colorSpace)
		{
		}

		/// <summary>
		/// Determines whether this instance and a specified object have the same value.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			var color = obj as PdfPatternColor;
			if (color == null)
			{
				return false;
			}
			
			// Any two pattern colors in the same space instance are equal; they carry no
			// components.
			if (this.ColorSpace != color.ColorSpace)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <returns>A hash code for the active PdfPatternColor.</returns>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal override int WriteColorComponents(double[] colorComponents, int offset)
		{
			// Writes no components; patterns are selected by name, not numbers.
			return 0;
		}
	}
}
