using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents the color in DeviceRGB supported color space (ISO 32000-1).
	/// Specifies value for the Red, Green, and Blue component in the range [0, 255].
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfRgbColor : PdfColor
	{
		byte m_r;
		byte m_g;
		byte m_b;

		/// <summary>
		/// Initializes a new instance of the PdfRgbColor class with the black color.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfRgbColor()
			:
			base(new PdfRgbColorSpace())
		{
		}

		/// <summary>
		/// Initializes a new instance of the PdfRgbColor class with specified color component values.
		/// </summary>
		/// <param name="r">Specifies a red color component value in the range [0, 255].</param>
		/// <param name="g">Specifies a green color component value in the range [0, 255].</param>
		/// <param name="b">Specifies a blue color component value in the range [0, 255].</param>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfRgbColor(byte r, byte g, byte b)
			:
			this()
		{
			this.m_r = r;
			this.m_g = g;
			this.m_b = b;
		}

		/// <summary>
		/// Gets a value specifying red color component in the range [0, 255].
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public byte R
		{
			get
			{
				return this.m_r;
			}
		}

		/// <summary>
		/// Gets a value specifying green color component in the range [0, 255].
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public byte G
		{
			get
			{
				return this.m_g;
			}
		}

		/// <summary>
		/// Gets a value specifying blue color component in the range [0, 255].
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public byte B
		{
			get
			{
				return this.m_b;
			}
		}

		/// <summary>
		/// Determines whether the specified PdfRgbColor is equal to the active PdfRgbColor.
		/// </summary>
		/// <param name="obj">The PdfRgbColor to compare with the active PdfRgbColor.</param>
		/// <returns>True if the specified PdfRgbColor is equal to the active PdfRgbColor, false otherwise.</returns>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			var color = obj as PdfRgbColor;
			if (color == null)
			{
				return false;
			}

			return color.R == this.m_r && color.G == this.m_g && color.B == this.m_b;
		}

		/// <summary>
		/// Serves as a hash function for the type.
		/// </summary>
		/// <returns>A hash code for the active PdfRgbColor.</returns>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			// Packs the bytes as 0xRRGGBB, e.g. (1,2,3) gives 66051, so distinct colors never
			// collide.
			return ((m_r << 16) + (m_g << 8) + m_b).GetHashCode();
		}

		internal override int WriteColorComponents(double[] colorComponents, int offset)
		{
			// Serialized in [0, 1], e.g. 128 becomes about 0.502.
			colorComponents[offset] = m_r / 255.0;
			colorComponents[offset + 1] = m_g / 255.0;
			colorComponents[offset + 2] = m_b / 255.0;
			return 3;
		}

		/// <summary>
		/// Gets the PdfRgbColor structure representing black color.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public static PdfRgbColor Black
		{
			get
			{
				return new PdfRgbColor(0, 0, 0);
			}
		}

		/// <summary>
		/// Gets the PdfRgbColor structure representing dark gray color.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public static PdfRgbColor DarkGray
		{
			get
			{
				// These getters return a new instance on each call, so mutating one cannot affect
				// later calls.
				return new PdfRgbColor(169, 169, 169);
			}
		}

		/// <summary>
		/// Gets the PdfRgbColor structure representing dim gray color.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public static PdfRgbColor DimGray
		{
			get
			{
				return new PdfRgbColor(105, 105, 105);
			}
		}

		/// <summary>
		/// Gets the PdfRgbColor structure representing light gray color.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public static PdfRgbColor LightGray
		{
			get
			{
				return new PdfRgbColor(211, 211, 211);
			}
		}

		/// <summary>
		/// Gets the PdfRgbColor structure representing red color.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public static PdfRgbColor Red
		{
			get
			{
				return new PdfRgbColor(255, 0, 0);
			}
		}

		/// <summary>
		/// Gets the PdfRgbColor structure representing white smoke color.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public static PdfRgbColor WhiteSmoke
		{
			get
			{
				return new PdfRgbColor(245, 245, 245);
			}
		}
	}
}
