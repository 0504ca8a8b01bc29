using System;
using System.ComponentModel;
using System.Collections.Generic;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.PdfFunctions;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Defines the DeviceN Color Space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfDeviceNColorSpace : PdfColorSpace
	{
		PdfFunction m_tintTransform;
		PdfDeviceNColorantNameCollection m_colorantNames;
		PdfColorSpace m_alternateColorSpace;
		PdfDeviceNAttributes m_attributes;
		Dictionary<double, byte[]> m_rgbCache;

		internal PdfDeviceNColorSpace(PdfCosArray colorSpace)
			:
			base(colorSpace)
		{
			// Element 1 holds the colorant names, element 2 the alternate space and element 3 the
			// tint transform function dictionary.
			var namesArray = this.CosColorSpace[1] as PdfCosArray;
			this.m_colorantNames = new PdfDeviceNColorantNameCollection(namesArray);

			var alternateCsObject = this.CosColorSpace.GetObject(2);
			this.m_alternateColorSpace = PdfColorSpace.CreateFromCosColorSpace(alternateCsObject);

			var tintTransformFcnDict = this.CosColorSpace[3] as PdfCosDictionary;
			if (tintTransformFcnDict != null)
			{
				this.m_tintTransform = PdfFunction.CreateFromCosFunction(tintTransformFcnDict);
			}

			// The attributes dictionary at element 4 is optional; m_attributes stays null when it
			// is absent or not a dictionary.
			if (this.CosColorSpace.Length > 4)
			{
				var deviceNAttributes = this.CosColorSpace[4] as PdfCosDictionary;
				if (deviceNAttributes != null)
				{
					this.m_attributes = new PdfDeviceNAttributes(deviceNAttributes);
				}
			}

			this.m_type = PdfColorSpaceType.DeviceN;
			this.m_strokeOperator = "SCN";
			this.m_fillOperator = "scn";
			// The per-instance cache lives as long as the color space and is never cleared.
			this.m_rgbCache = new Dictionary<double, byte[]>();
		}

		internal PdfCosArray CosColorSpace
		{
			get
			{
				return this.m_instanceProperties as PdfCosArray;
			}
		}

		/// <summary>
		/// Gets the PdfDeviceNColorantNameCollection associated with this PdfDeviceNColorSpace.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfDeviceNColorantNameCollection ColorantNames
		{
			get
			{
				return this.m_colorantNames;
			}
		}

		/// <summary>
		/// Gets the PdfColorSpace object which specifies an alternate color space which can represent other than Separation or None colorants (ISO 32000-1).
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public PdfColorSpace AlternateColorSpace
		{
			get
			{
				return this.m_alternateColorSpace;
			}
		}

		/// <summary>
		/// Gets the number of color components.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public override int ColorComponentCount
		{
			get
			{
				return this.m_colorantNames.Count;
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
			// A single-component color is memoized by its tint value; multi-component colors
			// always go through the tint transform, since the cache is keyed on one double only.
			if (this.ColorComponentCount > 1)
			{
				// Calculate maps the colorant values to the alternate space's components, which
				// are then converted from offset 0 of the returned array.
				double[] components = new double[this.ColorComponentCount];
				Array.Copy(color, colorOffset, components, 0, components.Length);
				double[] alternateColor = this.m_tintTransform.Calculate(components);
				this.m_alternateColorSpace.ConvertToRgb(alternateColor, 0, rgb, rgbOffset);
			}
			else
			{
				double tint = color[colorOffset];
				// The cache key is the exact double, so tints that differ in the last bit are
				// cached separately and the cache grows with every distinct tint seen.
				if (this.m_rgbCache.ContainsKey(tint))
				{
					byte[] rgba = this.m_rgbCache[tint];
					for (int j = 0; j < 3; j++)
					{
						rgb[rgbOffset + j] = rgba[j];
					}
				}
				else
				{
					// On a miss the result is written straight into the caller's buffer first,
					// then copied out, so the cache holds its own three bytes rather than a
					// reference to the caller's array.
					double[] alternateColor = this.m_tintTransform.Calculate(new double[] { tint });

					this.m_alternateColorSpace.ConvertToRgb(alternateColor, 0, rgb, rgbOffset);

					byte[] rgba = new byte[3];
					for (int j = 0; j < 3; j++)
					{
						rgba[j] = rgb[rgbOffset + j];
					}
					this.m_rgbCache[tint] = rgba;
				}
			}
		}

		/// <summary>
		/// Writes the alternate space's component count into colorComponents starting at k, not
		/// this space's colorant count.
		/// </summary>
		internal override void ConvertToDeviceColor(double[] pdfColor, int alpha, double[] colorComponents, int k)
		{
			double[] alternateColor = this.m_tintTransform.Calculate(pdfColor);
			this.m_alternateColorSpace.ConvertToDeviceColor(alternateColor, 0, colorComponents, k);
		}

		internal override PdfColor SetColorComponents(double[] colorComponents)
		{
			var deviceNColor = new PdfDeviceNColor(this);
			// Only ColorComponentCount values are copied, so extra input is ignored and a shorter
			// input makes Array.Copy throw.
			deviceNColor.ColorComponents = new double[this.ColorComponentCount];
			Array.Copy(colorComponents, deviceNColor.ColorComponents, deviceNColor.ColorComponents.Length);
			return deviceNColor;
		}
	}
}
