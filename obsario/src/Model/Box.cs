/*
 * Abstract rectangle defined by its left, top, right and bottom edges. Height, width and both
 * midpoints are computed on first read and then cached in fields. The derived values are left out
 * of JSON, so only the four edges are serialized. Subclasses supply Clone.
 */
using obsario.Attributes;
using Newtonsoft.Json;

namespace obsario.Model
{
	[SkipTypeScriptResourceGeneration]
	public abstract class Box
	{
		/// <summary>
		/// -1 marks a derived value as not yet computed. The caches are never reset, so an edge
		/// changed after a first read leaves the cached value unchanged, and a true result of -1 is
		/// recomputed on each read.
		/// </summary>
		private decimal height = -1, width = -1, midY = -1, midX = -1;

		public Box() { }
		public Box(decimal left, decimal top, decimal right, decimal bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public decimal Top { get; set; }
		public decimal Bottom { get; set; }
		public decimal Left { get; set; }
		public decimal Right { get; set; }
		[JsonIgnore]
		public decimal Height
		{
			get
			{
				// Bottom minus Top: with Top 10 and Bottom 50 the height is 40.
				if (height == -1) height = Bottom - Top;
				return height;
			}
		}
		[JsonIgnore]
		public decimal Width
		{
			get
			{
				if (width == -1) width = Right - Left;
				return width;
			}
		}
		[JsonIgnore]
		public decimal MidY
		{
			get
			{
				// Reads Height, so it fills that cache too; with Top 10 and Bottom 50 this gives
				// 30.
				if (midY == -1) midY = Top + Height / 2;
				return midY;
			}
		}
		[JsonIgnore]
		public decimal MidX
		{
			get
			{
				// Left plus half the width: with Left 0 and Right 100 this gives 50.
				if (midX == -1) midX = Left + Width / 2;
				return midX;
			}
		}
		public override string ToString()
		{
			// The "####" format rounds to whole numbers and writes zero as an empty string, so
			// 12.6 prints as "13" and a zero edge prints as nothing.
			return "(" + Left.ToString("####") + "/" + Top.ToString("####") +
				")x(" + Right.ToString("####") + "/" + Bottom.ToString("####") + ")";
		}
		/// <summary>
		/// Create new box with same values
		/// </summary>
		/// <returns>New instance of box</returns>
		public abstract Box Clone();
	}
}
