using System;
using System.Diagnostics.CodeAnalysis;

namespace Mivoza.Pdf.Graphics
{
	///<summary>
	///Defines a visual PDF graphics rectangle usually designated by top left corner, width and height values.
	///</summary>
	public class PdfVisualRectangle
	{
		private double left;
		private double top;
		private double width;
		private double height;

		///<summary>
		///Initializes a new instance of the PdfVisualRectangle class.
		///</summary>
		///<param name="left">X coordinate of the top left corner.</param>
		///<param name="top">Y coordinate of the top left corner.</param>
		///<param name="width">Width, cannot be negative.</param>
		///<param name="height">Height, cannot be negative.</param>
		public PdfVisualRectangle(double left, double top, double width, double height)
		{
			// Left and top may be any value, including negative ones.
			this.left = left;
			this.top = top;
			// Width and Height go through their setters so that negative sizes are rejected in the
			// constructor too.
			Width = width;
			Height = height;
		}

		///<summary>
		///Gets the X coordinate of the top left corner.
		///</summary>
		public double Left
		{
			get { return left; }
		}

		///<summary>
		///Gets the Y coordinate of the top left corner.
		///</summary>
		public double Top
		{
			get { return top; }
		}

		///<summary>
		///Gets or sets width the rectangle.
		///</summary>
		public double Width
		{
			get { return width; }
			set
			{
				if (value < 0.0) { throw new ArgumentOutOfRangeException("Width cannot be less than zero."); }
				width = value;
			}
		}

		///<summary>
		///Gets or sets height the rectangle.
		///</summary>
		public double Height
		{
			get { return height; }
			[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "...")]
			set
			{
				if (value < 0.0) { throw new ArgumentOutOfRangeException("Height cannot be less than zero."); }
				height = value;
			}
		}

		/// <summary>
		/// Determines whether point is inside the rectangle area.
		/// </summary>
		/// <param name="point">Point to test.</param>
		public bool IsPointInRectangle(PdfPoint point)
		{
			if (point == null) { throw new ArgumentNullException("point"); }
			return IsPointInRectangle(point.X, point.Y);
		}

		/// <summary>
		/// Determines whether point with specified x and y coordinates is inside the rectangle area.
		/// </summary>
		/// <param name="x">X coordinate of the point.</param>
		/// <param name="y">Y coordinate of the point.</param>
		public bool IsPointInRectangle(double x, double y)
		{
			// Y grows downward from Top here, so the bottom edge is Top plus Height; both edges
			// are inclusive.
			return x >= left && x <= left + width && y >= top && y <= top + height;
		}

		///<summary>
		///Converts the value of this instance to its equivalent string representation.
		///</summary>
		public override string ToString()
		{
			// The invariant culture keeps the output the same on every machine.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[L:{0:0.######} T:{1:0.######} W:{2:0.######} H:{3:0.######}]", left, top, width, height);
		}
	}
}
