using System;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents color in the Lab color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfLabColor : PdfColor
	{
		double m_L;
		double m_a;
		double m_b;

		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfLabColor(PdfLabColorSpace colorSpace)
			:
			base(colorSpace)
		{
		}

		/// <summary>
		/// Gets or sets the luminosity. The range is [0, 100].
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public double L
		{
			get
			{
				return this.m_L;
			}
			set
			{
				// L is limited to [0, 100] and throws outside it.
				if (value < 0 || value > 100)
				{
					throw new ArgumentOutOfRangeException("L", "L cannot be less than 0 or greater than 100");
				}
				this.m_L = value;
			}
		}

		/// <summary>
		/// Gets or sets a value, which is first chromacity component value.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public double A
		{
			get
			{
				return this.m_a;
			}
			set
			{
				// Range holds [amin, amax, bmin, bmax]. When no Range is present, any a value is
				// accepted.
				var labCs = this.ColorSpace as PdfLabColorSpace;
				if (labCs.Range != null)
				{
					if (value < labCs.Range[0] || value > labCs.Range[1])
					{
						throw new ArgumentOutOfRangeException("A", "A cannot be outside the Lab colorspace range.");
				}
				}
				this.m_a = value;
			}
		}

		/// <summary>
		/// Gets or sets a value, which is second chromacity component value.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public double B
		{
			get
			{
				return this.m_b;
			}
			set
			{
				var labCs = this.ColorSpace as PdfLabColorSpace;
				if (labCs.Range != null)
				{
					// b is checked against elements 2 and 3 of Range.
					if (value < labCs.Range[2] || value > labCs.Range[3])
					{
						throw new ArgumentOutOfRangeException("B", "B cannot be outside the Lab colorspace range.");
					}
				}
				this.m_b = value;
			}
		}

		/// <summary>
		/// Determines whether this instance and a specified object have the same value.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			var color = obj as PdfLabColor;
			if (color == null)
			{
				return false;
			}
			
			if (!this.ColorSpace.Equals(color.ColorSpace))
			{
				return false;
			}

			return color.L == this.m_L && color.A == this.m_a && color.B == this.m_b;
		}

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			// Weighted sum, e.g. L 50, a 1, b 2 gives 5012 before hashing. Different triples can
			// collide.
			return (this.m_L * 100 + this.m_a * 10 + this.m_b).GetHashCode();
		}

		internal override int WriteColorComponents(double[] colorComponents, int offset)
		{
			colorComponents[offset] = this.m_L;
			colorComponents[offset + 1] = this.m_a;
			colorComponents[offset + 2] = this.m_b;
			return 3;
		}
	}
}
