using System;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Pcl;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Represents a vector path.
	/// </summary>
	public class PdfPath
	{
		/// <summary>
		/// Initializes a new instance of <see cref="PdfPath"/> class.
		/// </summary>
		public PdfPath()
		{
			pathStream = new PdfBlockStream();
			currentPoint = new PdfPoint();
			subpathStart = new PdfPoint();
			lastControlPoint = null;
			// The bounds start inverted so the first UpdateBounds call sets all four edges. Until
			// a point is added, BoundingBox has negative width and height.
			minX = minY = Double.MaxValue;
			maxX = maxY = Double.MinValue;
		}

		/// <summary>
		/// Gets the block stream that represents this path.
		/// </summary>
		internal PdfBlockStream PathStream { get { return pathStream; } }

		/// <summary>
		/// Gets the current point in path.
		/// </summary>
		internal PdfPoint CurrentPoint { get { return currentPoint; } }

		/// <summary>
		/// Gets the bounding box of the path.
		/// </summary>
		internal PdfVisualRectangle BoundingBox
		{
			// The width and height come from the extremes. For example, points (1,2) and (4,6)
			// give a box at (1,2) that is 3 wide and 4 high.
			get { return new PdfVisualRectangle(minX, minY, maxX - minX, maxY - minY); }
		}

		/// <summary>
		/// Grows the box to include the point. The checks are independent, so the first point sets
		/// both the minimum and the maximum.
		/// </summary>
		private void UpdateBounds(double x, double y)
		{
			if (x < minX)
			{
				minX = x;
			}
			if (y < minY)
			{
				minY = y;
			}
			if (x > maxX)
			{
				maxX = x;
			}
			if (y > maxY)
			{
				maxY = y;
			}
		}

    /// <summary>
    /// Creates a new subpath and adds it to a path.
    /// </summary>
    /// <param name="x">The x-coordinate of the subpath starting point.</param>
    /// <param name="y">The y-coordinate of the subpath starting point.</param>
		public void StartSubpath(double x, double y)
		{
			// The subpath start is kept so CloseSubpath can return to it. The reflected control
			// point is cleared so a following smooth curve starts from the current point.
			currentPoint.X = x;
			currentPoint.Y = y;
			subpathStart.X = x;
			subpathStart.Y = y;
			TreeNodeSet.QuoteConfig(pathStream, x, y);
			lastControlPoint = null;
			UpdateBounds(x, y);
		}

    /// <summary>
    /// This is the relative form of StartSubpath: the offsets are added to the current point, which
    /// then also becomes the subpath start.
    /// </summary>
    internal void StartSubpathRelative(double dx, double dy)
    {
      currentPoint.X += dx;
      currentPoint.Y += dy;
      subpathStart.X = currentPoint.X;
      subpathStart.Y = currentPoint.Y;
      TreeNodeSet.QuoteConfig(pathStream, currentPoint.X, currentPoint.Y);
      lastControlPoint = null;
      UpdateBounds(currentPoint.X, currentPoint.Y);
    }

    /// <summary>
    /// Adds a line from the current point to the specified point to a path.
    /// </summary>
    /// <param name="x">The x-coordinate of the line ending point.</param>
    /// <param name="y">The y-coordinate of the line ending point.</param>
		public void AddLineTo(double x, double y)
		{
			currentPoint.X = x;
			currentPoint.Y = y;
			TreeNodeSet.EnableDockingPane(pathStream, x, y);
			lastControlPoint = null;
			UpdateBounds(currentPoint.X, currentPoint.Y);
		}

    /// <summary>
    /// This is the relative form of AddLineTo: the offsets are added to the current point before
    /// the segment is written.
    /// </summary>
    internal void AddLineToRelative(double dx, double dy)
    {
      currentPoint.X += dx;
      currentPoint.Y += dy;
      TreeNodeSet.EnableDockingPane(pathStream, currentPoint.X, currentPoint.Y);
      lastControlPoint = null;
      UpdateBounds(currentPoint.X, currentPoint.Y);
    }

    /// <summary>
    /// Adds a rectangle to a path.
    /// </summary>
    /// <param name="left">The most-left bound of the rectangle.</param>
    /// <param name="top">The most-top bound of the rectangle.</param>
    /// <param name="width">The width of the rectangle.</param>
    /// <param name="height">The height of the rectangle.</param>
		public void AddRectangle(double left, double top, double width, double height)
		{
			// A rectangle leaves the current point, the subpath start and the reflected control
			// point unchanged. Its two opposite corners are enough for the bounds, even with a
			// negative width or height.
			TreeNodeSet.OrderIcon(pathStream, left, top, width, height, 0);
			UpdateBounds(left, top);
			UpdateBounds(left + width, top + height);
		}

    /// <summary>
    /// Adds a rectangle with rounded corners to a path.
    /// </summary>
    /// <param name="left">The most-left bound of the rectangle.</param>
    /// <param name="top">The most-top bound of the rectangle.</param>
    /// <param name="width">The width of the rectangle.</param>
    /// <param name="height">The height of the rectangle.</param>
    /// <param name="ellipseWidth">The width of the ellipse that is used to draw rounded corners.</param>
    /// <param name="ellipseHeight">The height of the ellipse that is used to draw rounded corners.</param>
		public void AddRoundRectangle(double left, double top, double width, double height, double ellipseWidth, double ellipseHeight)
		{
			// As with AddRectangle, only the two outer corners feed the bounds. The ellipse sizes
			// do not extend the box.
			TreeNodeSet.UnregisterReference(pathStream, left, top, width, height, ellipseWidth, ellipseHeight, 0);
			UpdateBounds(left, top);
			UpdateBounds(left + width, top + height);
		}

    /// <summary>
    /// Adds a cubic bezier curce to a path.
    /// </summary>
    /// <param name="x1">The x-coordinate of the control point of the bezier curve beginning.</param>
    /// <param name="y1">The y-coordinate of the control point of the bezier curve beginning.</param>
    /// <param name="x2">The x-coordinate of the control point of the bezier curve end.</param>
    /// <param name="y2">The y-coordinate of the control point of the bezier curve end.</param>
    /// <param name="x3">The x-coordinate of the bezier curve's end point.</param>
    /// <param name="y3">The y-coordinate of the bezier curve's end point.</param>
		public void AddBezierTo(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			TreeNodeSet.EditBookmark(pathStream, x1, y1, x2, y2, x3, y3);
			currentPoint.X = x3;
			currentPoint.Y = y3;
			// This is the second control point reflected about the end point, used by the smooth
			// curve forms. For example, x2=3 and x3=5 give 7.
			lastControlPoint = new PdfPoint(x3 + (x3 - x2), y3 + (y3 - y2));
			// Control points are included, so the box can be larger than the drawn curve.
			UpdateBounds(x1, y1);
			UpdateBounds(x2, y2);
			UpdateBounds(x3, y3);
		}

    internal void AddBezierToRelative(double dx1, double dy1, double dx2, double dy2, double dx3, double dy3)
    {
      // All three points are offsets from the current point as it was before the call.
      AddBezierTo(currentPoint.X + dx1, currentPoint.Y + dy1, currentPoint.X + dx2, currentPoint.Y + dy2, currentPoint.X + dx3, currentPoint.Y + dy3);
    }

    /// <summary>
    /// A smooth cubic curve. Its first control point is the reflection of the previous curve's last
    /// control point, or the current point when the previous segment was not a curve.
    /// </summary>
    internal void AddSmoothBezierTo(double x2, double y2, double x3, double y3)
    {
      if (lastControlPoint != null)
      {
        TreeNodeSet.EditBookmark(pathStream, lastControlPoint.X, lastControlPoint.Y, x2, y2, x3, y3);
        UpdateBounds(lastControlPoint.X, lastControlPoint.Y);
      }
      else
      {
        TreeNodeSet.EditBookmark(pathStream, currentPoint.X, currentPoint.Y, x2, y2, x3, y3);
        UpdateBounds(currentPoint.X, currentPoint.Y);
      }
      UpdateBounds(x2, y2);
      UpdateBounds(x3, y3);
      currentPoint.X = x3;
      currentPoint.Y = y3;
      lastControlPoint = new PdfPoint(x3 + (x3 - x2), y3 + (y3 - y2));
    }

    internal void AddSmoothBezierToRelative(double dx2, double dy2, double dx3, double dy3)
    {
      // Both points are offsets from the current point.
      AddSmoothBezierTo(currentPoint.X + dx2, currentPoint.Y + dy2, currentPoint.X + dx3, currentPoint.Y + dy3);
    }

    /// <summary>
    /// Converts a quadratic curve to a cubic one: each cubic control point lies two thirds of the
    /// way from an end point toward the quadratic control point. For example, current 0, control 3
    /// and end 6 give controls 2 and 4.
    /// </summary>
    internal void AddQuadraticBezierTo(double controlX, double controlY, double x, double y)
    {
      double control1X = controlX * 2.0 / 3.0 + currentPoint.X * 1.0 / 3.0;
      double control1Y = controlY * 2.0 / 3.0 + currentPoint.Y * 1.0 / 3.0;
      double control2X = controlX * 2.0 / 3.0 + x * 1.0 / 3.0;
      double control2Y = controlY * 2.0 / 3.0 + y * 1.0 / 3.0;
      TreeNodeSet.EditBookmark(pathStream, control1X, control1Y, control2X, control2Y, x, y);
      currentPoint.X = x;
      currentPoint.Y = y;
      UpdateBounds(control1X, control1Y);
      UpdateBounds(control2X, control2Y);
      UpdateBounds(x, y);
      // Stores the reflection of the quadratic control point, not of the cubic ones, so a
      // following smooth quadratic continues the same parabola.
      lastControlPoint = new PdfPoint(x + (x - controlX), y + (y - controlY));
    }

    /// <summary>
    /// The control point and end point are both offsets from the current point.
    /// </summary>
    internal void AddQuadraticBezierToRelative(double dControlX, double dControlY, double dx, double dy)
    {
      AddQuadraticBezierTo(currentPoint.X + dControlX, currentPoint.Y + dControlY, currentPoint.X + dx, currentPoint.Y + dy);
    }

    /// <summary>
    /// A smooth quadratic curve. The reflected point may also have come from a cubic curve, because
    /// both kinds of curve set the same field.
    /// </summary>
    internal void AddSmoothQuadraticBezierTo(double x, double y)
    {
      if (lastControlPoint != null)
      {
        AddQuadraticBezierTo(lastControlPoint.X, lastControlPoint.Y, x, y);
      }
      else
      {
        AddQuadraticBezierTo(currentPoint.X, currentPoint.Y, x, y);
      }
    }

    internal void AddSmoothQuadraticBezierToRelative(double dx, double dy)
    {
      AddSmoothQuadraticBezierTo(currentPoint.X + dx, currentPoint.Y + dy);
    }
    
    /// <summary>
    /// Closes a subpath.
    /// </summary>
		public void CloseSubpath()
		{
			// Closing only moves the current point back to the subpath start. The bounds and the
			// reflected control point are left as they are.
			currentPoint.X = subpathStart.X;
			currentPoint.Y = subpathStart.Y;
			TreeNodeSet.CopyDeployment(pathStream);
		}

		#region Private Fields

		private double minX;
		private double minY;
		private double maxX;
		private double maxY;
		private PdfBlockStream pathStream;
		private PdfPoint subpathStart;
		private PdfPoint currentPoint;
		private PdfPoint lastControlPoint;
		#endregion
	}
}
