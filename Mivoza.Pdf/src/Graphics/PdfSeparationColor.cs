using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents color (tint) in the Separation color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfSeparationColor : PdfColor
	{
		/// <summary>
		/// The default tint of 1 means full colorant.
		/// </summary>
		double m_tint = 1;

		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfSeparationColor(PdfSeparationColorSpace colorSpace)
			:
			base(colorSpace)
		{
		}

		/// <summary>
		/// Gets or sets a tint value which specifies the intensity of the colorant. 
		/// Valid tint range is [0, 1] where 0 represents no colorant and 1 represents full colorant intensity.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public double Tint
		{
			get
			{
				return this.m_tint;
			}
			set
			{
				// Values outside [0, 1] are clamped rather than rejected.
				this.m_tint = value;
				if (this.m_tint < 0) this.m_tint = 0;
				if (this.m_tint > 1) this.m_tint = 1;
			}
		}

		/// <summary>
		/// Determines whether this instance and a specified object have the same value.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			var color = obj as PdfSeparationColor;
			if (color == null)
			{
				return false;
			}
			
			// Uses reference comparison, so only the same space instance matches.
			if (this.ColorSpace != color.ColorSpace)
			{
				return false;
			}

			return color.Tint == this.Tint;
		}

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			return this.m_tint.GetHashCode();
		}

		internal override int WriteColorComponents(double[] colorComponents, int offset)
		{
			colorComponents[offset] = this.m_tint;
			return 1;
		}
	}
}
