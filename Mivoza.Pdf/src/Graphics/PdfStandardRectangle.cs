using System;
using System.Diagnostics.CodeAnalysis;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Defines a standard PDF graphics rectangle usually designated by "lower left" and "upper right" values. Used inside PDF document content.
	/// </summary>
	public class PdfStandardRectangle
	{
		#region fields

		/// <summary>
		/// Holds the four numbers in the order LLX, LLY, URX, URY, and every accessor reads them by
		/// those indexes.
		/// </summary>
		PdfCosArray coordinates;

		#endregion Fields

		#region constructors

		/// <summary>
		/// Initializes a new instance of the PdfStandardRectangle class.
		/// </summary>
		public PdfStandardRectangle()
		{
			// All four corners start at zero, so a new rectangle reports itself as empty through
			// IsEmpty.
			coordinates = new PdfCosArray(new double[4]);
		}

		/// <summary>
		/// Initializes a new instance of the PdfStandardRectangle class.
		/// </summary>
		/// <param name="llx">The X coordinate of the lower left corner.</param>
		/// <param name="lly">The Y coordinate of the lower left corner.</param>
		/// <param name="urx">The X coordinate of the upper right corner.</param>
		/// <param name="ury">The Y coordinate of the upper right corner.</param>
		public PdfStandardRectangle(double llx, double lly, double urx, double ury)
			: this(new double[] { llx, lly, urx, ury })
		{

		}

		internal PdfStandardRectangle(PdfCosArray coordinates)
		{
			// The values are read once before any swap, so both checks compare the original
			// numbers and the swaps act on the array's own elements.
			double[] values = coordinates.SplitPciture();

			// Swapping keeps LLX no greater than URX, so Width is never negative even when the
			// corners come in the other order, for example 10 and 2 become 2 and 10.
			if (values[0] > values[2])
			{
				PdfCosObject tmp = coordinates[0];
				coordinates[0] = coordinates[2];
				coordinates[2] = tmp;
			}

			// The same ordering for Y keeps Height non-negative.
			if (values[1] > values[3])
			{
				PdfCosObject tmp = coordinates[1];
				coordinates[1] = coordinates[3];
				coordinates[3] = tmp;
			}

			// The passed array is kept rather than copied, so the swaps above also change the
			// caller's array.
			this.coordinates = coordinates;
		}

		/// <summary>
		/// The array is reordered in place, so a caller that passed its own array sees the swapped
		/// values.
		/// </summary>
		internal PdfStandardRectangle(double[] coordinates)
		{
			if (coordinates[0] > coordinates[2])
			{
				double tmp = coordinates[0];
				coordinates[0] = coordinates[2];
				coordinates[2] = tmp;
			}
			if (coordinates[1] > coordinates[3])
			{
				double tmp = coordinates[1];
				coordinates[1] = coordinates[3];
				coordinates[3] = tmp;
			}

			// Built from the ordered values, so the LLX no greater than URX and LLY no greater
			// than URY rule holds from the start.
			this.coordinates = new PdfCosArray(coordinates);
		}

		#endregion Constructors

		#region properties

		/// <summary>
		/// Exposes the backing array itself, so writes through it bypass the corner ordering done
		/// by the constructors.
		/// </summary>
		internal PdfCosArray CosArray
		{
			[ExcludeFromCodeCoverage]
			get { return coordinates; }
			[ExcludeFromCodeCoverage]
			set { coordinates = value; }
		}

		///<summary>
		///Gets a value indicating the X coordinate of the lower left corner.
		///</summary>
		public double LLX
		{
			get { return coordinates.GetElementAsNumber(0); }
			// The internal setters write single corners with no reordering, so the caller must
			// keep LLX no greater than URX.
			[ExcludeFromCodeCoverage]
			internal set { coordinates[0] = new PdfCosNumber(value); }
		}

		///<summary>
		///Gets a value indicating the Y coordinate of the lower left corner.
		///</summary>
		public double LLY
		{
			get { return coordinates.GetElementAsNumber(1); }
			[ExcludeFromCodeCoverage]
			internal set { coordinates[1] = new PdfCosNumber(value); }
		}

		///<summary>
		///Gets the coordinates of the lower left corner.
		///</summary>
		public PdfPoint LL
		{
			get { return new PdfPoint(coordinates.GetElementAsNumber(0), coordinates.GetElementAsNumber(1)); }
		}

		///<summary>
		///Gets a value indicating the X coordinate of the upper right corner.
		///</summary>
		public double URX
		{
			get { return coordinates.GetElementAsNumber(2); }
			[ExcludeFromCodeCoverage]
			internal set { coordinates[2] = new PdfCosNumber(value); }
		}

		///<summary>
		///Gets a value indicating the Y coordinate of the upper right corner.
		///</summary>
		public double URY
		{
			get { return coordinates.GetElementAsNumber(3); }
			[ExcludeFromCodeCoverage]
			internal set { coordinates[3] = new PdfCosNumber(value); }
		}

		///<summary>
		///Gets the coordinates of the upper right corner.
		///</summary>
		public PdfPoint UR
		{
			get { return new PdfPoint(coordinates.GetElementAsNumber(2), coordinates.GetElementAsNumber(3)); }
		}

		///<summary>
		///Gets a value indicating the width of the rectangle, URX - LLX.
		///</summary>
		public double Width
		{
			get { return URX - LLX; }
			[ExcludeFromCodeCoverage]
			[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "...")]
			internal set
			{
				// Width is applied by moving URX only, so LLX stays put; for example LLX 5 and
				// width 3 give URX 8.
				if (value < 0.0) { throw new ArgumentOutOfRangeException("Width cannot be less than zero."); }
				URX = LLX + value;
			}
		}

		///<summary>
		///Gets a value indicating the height of the rectangle, URY - LLY.
		///</summary>
		public double Height
		{
			get { return URY - LLY; }
			[ExcludeFromCodeCoverage]
			[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "...")]
			internal set
			{
				// Height is applied by moving URY only, so LLY stays put.
				if (value < 0.0) { throw new ArgumentOutOfRangeException("Height cannot be less than zero."); }
				URY = LLY + value;
			}
		}

		#endregion Properties

		#region methods

		///<summary>
		///Converts the value of this instance to its equivalent string representation.
		///</summary>
		public override string ToString()
		{
			// The invariant culture keeps the decimal point a dot whatever the thread culture, and
			// the format prints at most six decimals.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[LLX:{0:0.######} LLY:{1:0.######} URX:{2:0.######} URY:{3:0.######} W:{4:0.######} H:{5:0.######} ]", LLX, LLY, URX, URY, Width, Height);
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
			// Both edges are inclusive, so points on the border count as inside; this relies on
			// the corners being ordered.
			return x >= LLX && x <= URX && y >= LLY && y <= URY;
		}

		internal double[] ToArray()
		{
			return coordinates.SplitPciture();
		}

		#endregion Methods

		#region internal properties

		internal bool IsEmpty
		{
			// True for a missing array or when all four corners are zero; a zero-size rectangle
			// away from the origin does not count.
			get { return coordinates == null || (LLX == 0 && LLY == 0 && URX == 0 && URY == 0); }
		}

		#endregion
	}
}
