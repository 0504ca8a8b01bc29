using System;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents color in the ICCBased color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfIccColor : PdfColor
	{
		double[] m_colorComponents;

		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfIccColor(PdfIccColorSpace colorSpace)
			:
			base(colorSpace)
		{
			if (colorSpace == null)
			{
				throw new ArgumentNullException("colorSpace", "colorSpace cannot be null");
			}
		}

		/// <summary>
		/// Gets or sets the color components.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public double[] ColorComponents
		{
			get
			{
				return this.m_colorComponents;
			}
			set
			{
				// Null is rejected outright; the length must then equal the profile's /N.
				if (value == null)
				{
					throw new ArgumentNullException("ColorComponents", "ColorComponents cannot be null.");
				}

				// The cast relies on the constructor having been given a PdfIccColorSpace.
				var iccColorSpace = this.ColorSpace as PdfIccColorSpace;
				if (value.Length != iccColorSpace.ColorComponents)
				{
					throw new ArgumentOutOfRangeException("ColorComponents", "ColorComponents length must be equal to number of color components defined on the ICC colorspace.");
				}

				// The array is stored by reference, so later edits by the caller change this
				// color.
				this.m_colorComponents = value;
			}
		}

		/// <summary>
		/// Determines whether this instance and a specified object have the same value.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override bool Equals(object obj)
		{
			var color = obj as PdfIccColor;
			if (color == null)
			{
				return false;
			}
			
			// Colors from different ICC spaces are never equal, even with identical components.
			if (!this.ColorSpace.Equals(color.ColorSpace))
			{
				return false;
			}

			if (this.m_colorComponents.Length != color.ColorComponents.Length)
			{
				return false;
			}

			var result = true;
			for (var i = 0; i < this.m_colorComponents.Length; i++)
			{
				if (this.m_colorComponents[i] != color.ColorComponents[i])
				{
					result = false;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <returns>A hash code for the active PdfIccColor.</returns>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int GetHashCode()
		{
			// Weights components by powers of ten, e.g. [0.1, 0.2, 0.3] gives 0.1 + 2 + 30 = 32.1
			// before hashing.
			var nextFactor = 1;
			var value = (double)0.0f;

			for (var i = 0; i < this.m_colorComponents.Length; i++)
			{
				value = value + this.m_colorComponents[i] * nextFactor;
				nextFactor *= 10;
			}

			return value.GetHashCode();
		}

		internal override int WriteColorComponents(double[] colorComponents, int offset)
		{
			// Copies exactly /N components and returns that count as the write advance.
			var colorComponentsNumber = this.m_colorComponents.Length;
			Array.Copy(this.m_colorComponents, 0, colorComponents, offset, colorComponentsNumber);
			return colorComponentsNumber;
		}
	}
}
