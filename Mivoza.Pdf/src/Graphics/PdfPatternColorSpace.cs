using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents the Pattern color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfPatternColorSpace : PdfColorSpace
	{
		PdfPattern m_pattern;

		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfPatternColorSpace(PdfPattern pattern)
			:
			base(new PdfCosArray())
		{
			this.m_pattern = pattern;
			this.m_type = PdfColorSpaceType.Pattern;
			this.m_strokeOperator = "SCN";
			this.m_fillOperator = "scn";

			// Builds [/Pattern /DeviceRGB], making RGB the underlying space for uncolored
			// patterns.
			this.CosColorSpace.Add(PdfNames.Pattern);
			this.CosColorSpace.Add(PdfNames.DeviceRGB);
		}

		internal PdfCosArray CosColorSpace
		{
			get
			{
				return this.m_instanceProperties as PdfCosArray;
			}
		}

		/// <summary>
		/// Gets the PdfPattern object used to create pattern colorspace (ISO 32000-1).
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfPattern Pattern
		{
			get
			{
				return this.m_pattern;
			}
		}

		internal override PdfColor SetColorComponents(double[] colorComponents)
		{
			// Input components are ignored.
			return new PdfPatternColor(this);
		}
	}
}
