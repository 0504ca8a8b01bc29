using System;
using System.ComponentModel;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents the Indexed color space (ISO 32000-1).
	/// </summary>
	/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
	public class PdfIndexedColorSpace : PdfColorSpace
	{
		PdfColorSpace m_defaultCs;
		byte[] m_indexedRgbColors;
		double[] m_indexedColors;

		internal PdfIndexedColorSpace(PdfCosArray colorSpace)
			:
			base(colorSpace)
		{
			var defaultCsObject = this.CosColorSpace.GetObject(1);
			this.m_defaultCs = PdfColorSpace.CreateFromCosColorSpace(defaultCsObject);
			// An ICC base is replaced by its plain device equivalent so that Init can use the
			// fixed Rgb and Gray table paths. Other alternate types keep the ICC space.
			var cs = m_defaultCs as PdfIccColorSpace;
			if (cs != null)
			{
				switch (cs.AlternateColorSpace.Type)
				{
					case PdfColorSpaceType.Gray:
						{
							this.m_defaultCs = new PdfGrayColorSpace();
							break;
						}
					case PdfColorSpaceType.Rgb:
						{
							this.m_defaultCs = new PdfRgbColorSpace();
							break;
						}
					case PdfColorSpaceType.Cmyk:
						{
							this.m_defaultCs = new PdfCmykColorSpace();
							break;
						}
				}
			}

			this.m_type = PdfColorSpaceType.Indexed;
		}

		internal PdfCosArray CosColorSpace
		{
			get
			{
				return this.m_instanceProperties as PdfCosArray;
			}
		}

		/// <summary>
		/// Gets the number of colors defined in the color table.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public int ColorCount
		{
			get
			{
				// Element 2 holds the highest valid index, so the count is that value plus one:
				// hival 255 gives 256 colors.
				return this.CosColorSpace.GetInteger(2) + 1;
			}
		}

		/// <summary>
		/// gets array of bytes which represents color table used by color space.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		public byte[] ColorTable
		{
			get
			{
				byte[] colorTable = null;
				// The lookup table may be a stream or a string; null is returned when it is
				// neither.
				var decodeObject = this.CosColorSpace[3] as PdfCosStream;
				if (decodeObject != null)
				{
					colorTable = (decodeObject.DecodedStream as PdfBlockStream).ToArray();
				}
				else
				{
					var csArrayStringDecode = this.CosColorSpace.GetObject(3) as PdfCosString;
					if (csArrayStringDecode != null)
					{
						colorTable = csArrayStringDecode.BinaryValue;
					}
				}

				return colorTable;
			}
		}

		private int GetTableColorCount(byte[] colorTable, int componentCount)
		{
			// Limits the count to the entries the table bytes can actually hold. For example, 256
			// colors declared with only 600 bytes and 3 components gives 200.
			if (colorTable == null || componentCount <= 0)
			{
				return 0;
			}

			int colorCount = this.ColorCount;
			int available = colorTable.Length / componentCount;
			if (colorCount > available)
			{
				colorCount = available;
			}

			return colorCount < 0 ? 0 : colorCount;
		}

		/// <summary>
		/// Gets array of bytes which represents RGB colors associated with color indexes (ISO 32000-1).
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] RgbColorTable
		{
			get
			{
				return m_indexedRgbColors;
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
				return 1;
			}
		}

		/// <summary>
		/// Finishes initialization of the PdfColorSpace object.
		/// </summary>
		/// <span class="PCL">Supported platforms: PCL 4.0 Universal, PCL 4.5 RT, and PCL 5.0</span>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Init()
		{
			// Both tables are built lazily and only once. RGB serves ConvertToRgb, and the doubles
			// serve ConvertToDeviceColor.
			if (m_indexedRgbColors == null)
			{
				switch (this.m_defaultCs.Type)
				{
					case PdfColorSpaceType.Rgb:
					case PdfColorSpaceType.CalRgb:
						{
							this.m_indexedRgbColors = this.ColorTable;
							break;
						}
					case PdfColorSpaceType.Gray:
					case PdfColorSpaceType.CalGray:
						{
							var colorTable = this.ColorTable;
							// Each gray byte is expanded to three equal RGB bytes.
							this.m_indexedRgbColors = new byte[colorTable.Length * 3];
							for (int i = 0; i < colorTable.Length; i++)
							{
								this.m_indexedRgbColors[3 * i] = colorTable[i];
								this.m_indexedRgbColors[3 * i + 1] = colorTable[i];
								this.m_indexedRgbColors[3 * i + 2] = colorTable[i];
							}

							break;
						}
					default:
						{
							var colorTable = this.ColorTable;
							var alternateCsColorComponentCount = this.m_defaultCs.ColorComponentCount;
							int colorCount = this.GetTableColorCount(colorTable, alternateCsColorComponentCount);
							this.m_indexedRgbColors = new byte[colorCount * 3];

							double[] rgb = new double[alternateCsColorComponentCount];

							for (int j = 0; j < colorCount; j++)
							{
								for (int k = 0; k < alternateCsColorComponentCount; k++)
								{
									// Table bytes are scaled to [0, 1] before conversion, e.g. 255
									// becomes 1.0.
									rgb[k] = colorTable[j * alternateCsColorComponentCount + k] / 255.0;
								}

								this.m_defaultCs.ConvertToRgb(rgb, 0, this.m_indexedRgbColors, j * 3);
							}

							break;
						}
				}
			}

			if (m_indexedColors == null)
			{
				switch (this.m_defaultCs.Type)
				{
					case PdfColorSpaceType.Rgb:
					case PdfColorSpaceType.CalRgb:
						{
							// For RGB bases the byte table is reassigned to the raw table again,
							// so both tables come from the same source.
							this.m_indexedRgbColors = this.ColorTable;
							this.m_indexedColors = new double[this.m_indexedRgbColors.Length];
							for (int k = 0; k < this.m_indexedRgbColors.Length; k++)
							{
								this.m_indexedColors[k] = this.m_indexedRgbColors[k] / 255.0;
							}

							break;
						}
					case PdfColorSpaceType.Gray:
					case PdfColorSpaceType.CalGray:
						{
							var colorTable = this.ColorTable;
							this.m_indexedColors = new double[colorTable.Length];
							for (int k = 0; k < colorTable.Length; k++)
							{
								this.m_indexedColors[k] = colorTable[k] / 255.0;
							}

							break;
						}
					case PdfColorSpaceType.DeviceN:
						{
							var colorTable = this.ColorTable;
							// Output per index uses the DeviceN alternate's component count, since
							// ConvertToDeviceColor writes alternate components.
							var alternateCsColorComponentCount = (this.m_defaultCs as PdfDeviceNColorSpace).AlternateColorSpace.ColorComponentCount;
							var defaultCsColorComponentCount = this.m_defaultCs.ColorComponentCount;
							int colorCount = this.GetTableColorCount(colorTable, defaultCsColorComponentCount);

							double[] defaultCsColor = new double[defaultCsColorComponentCount];
							this.m_indexedColors = new double[alternateCsColorComponentCount * colorCount];

							for (int j = 0; j < colorCount; j++)
							{
								for (int k = 0; k < defaultCsColorComponentCount; k++)
								{
									defaultCsColor[k] = colorTable[j * defaultCsColorComponentCount + k] / 255.0;
								}

								this.m_defaultCs.ConvertToDeviceColor(defaultCsColor, 0, this.m_indexedColors, j * alternateCsColorComponentCount);
							}

							break;
						}
					default:
						{
							var colorTable = this.ColorTable;
							var defaultCsColorComponentCount = this.m_defaultCs.ColorComponentCount;
							int colorCount = this.GetTableColorCount(colorTable, defaultCsColorComponentCount);

							double[] defaultCsColor = new double[defaultCsColorComponentCount];
							var alternateCsColorComponentCount = defaultCsColorComponentCount;

							var separationCs = this.m_defaultCs as PdfSeparationColorSpace;
							if (separationCs != null)
							{
								// Separation bases likewise expand one tint into the alternate's
								// components when sizing the array.
								alternateCsColorComponentCount = separationCs.AlternateColorSpace.ColorComponentCount;
							}

							this.m_indexedColors = new double[alternateCsColorComponentCount * colorCount];

							for (int j = 0; j < colorCount; j++)
							{
								for (int k = 0; k < defaultCsColorComponentCount; k++)
								{
									defaultCsColor[k] = colorTable[j * defaultCsColorComponentCount + k] / 255.0;
								}

								this.m_defaultCs.ConvertToDeviceColor(defaultCsColor, 0, this.m_indexedColors, j * alternateCsColorComponentCount);
							}

							break;
						}
				}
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
			// The index is truncated toward zero. An out-of-range index leaves rgb untouched
			// rather than throwing.
			int id = 3 * (int)color[colorOffset];
			if (id >= 0 && id < m_indexedRgbColors.Length - 2)
			{
				rgb[rgbOffset] = m_indexedRgbColors[id];
				rgb[rgbOffset + 1] = m_indexedRgbColors[id + 1];
				rgb[rgbOffset + 2] = m_indexedRgbColors[id + 2];
			}
		}

		internal override void ConvertToDeviceColor(double[] pdfColor, int alpha, double[] colorComponents, int k)
		{
			var colorIndex = (int)pdfColor[alpha];
			// Init writes a Separation or DeviceN base's entries in its alternate's components.
			var alternateCs = (this.m_defaultCs as PdfSeparationColorSpace)?.AlternateColorSpace ?? (this.m_defaultCs as PdfDeviceNColorSpace)?.AlternateColorSpace;
			var colorComponentCount = (alternateCs ?? this.m_defaultCs).ColorComponentCount;
			// The long product guards against int overflow. Out-of-range indexes write nothing.
			if (colorIndex < 0 || (long)colorComponentCount * colorIndex + colorComponentCount > this.m_indexedColors.Length)
			{
				return;
			}

			for (int i = 0; i < colorComponentCount; i++)
			{
				colorComponents[k + i] = this.m_indexedColors[colorComponentCount * colorIndex + i];
			}
		}

		internal override PdfColor SetColorComponents(double[] colorComponents)
		{
			var indexedColor = new PdfIndexedColor(this);
			// The fractional part of the component is dropped to get the index.
			indexedColor.ColorIndex = (int)colorComponents[0];
			return indexedColor;
		}
	}
}
