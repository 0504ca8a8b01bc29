using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using System;

namespace Mivoza.Pdf.Graphics
{
	///<summary>
	///Defines radial shading.
	///</summary>
	public class PdfRadialShading : PdfShading
	{
		Mivoza.Pdf.PdfFunctions.PdfFunction shadingFunction;
		PdfColor startColor;
		PdfColor endColor;

		///<summary>
		///Initializes a new instance of the PdfRadialShading class.
		///</summary>
		public PdfRadialShading()
		{
			// Type 3 marks a radial shading; Coords holds x0, y0, r0, x1, y1, r1.
			CosDictionary[PdfNames.ShadingType] = new PdfCosNumber(3);
			// The function is set first because StartColor and EndColor write its C0 and C1
			// values.
			Function = new Mivoza.Pdf.PdfFunctions.PdfExponentialFunction() { Domain = new double[] { 0, 1 }, Exponent = 1 };
			StartColor = new PdfRgbColor(0, 0, 0);
			EndColor = new PdfRgbColor(255, 255, 255);
			// The six-element Coords array is created last, so the point and radius setters only
			// work after the constructor has finished.
			CosDictionary[PdfNames.Coords] = new PdfCosArray(new double[6]);
		}

		///<summary>
		/// Gets or sets the 1-input, n-output function used to blend colors between the start and end circles.
		///</summary>
		public Mivoza.Pdf.PdfFunctions.PdfFunction Function
		{
			get { return shadingFunction; }
			set
			{
				if (value == null) { throw new ArgumentNullException("Function", "Function cannot be null."); }
				shadingFunction = value;
				CosDictionary[PdfNames.Function] = shadingFunction.ChangeToolbar;
			}
		}

		///<summary>
		///Sets the coordinates of the center of the start circle of the radial shading.
		///</summary>
		public PdfPoint StartCircleCenter
		{
			set
			{
				if (value == null) { throw new ArgumentNullException("StartCircleCenter cannot be null."); }
				PdfCosArray coords = CosDictionary[PdfNames.Coords] as PdfCosArray;
				coords[0] = new PdfCosNumber(value.X);
				coords[1] = new PdfCosNumber(value.Y);
			}
		}

		///<summary>
		///Sets the radius the start circle of the radial shading.
		///</summary>
		public double StartCircleRadius
		{
			set
			{
				// A negative radius is silently clamped to zero rather than rejected; for example
				// -2 becomes 0.
				if (value < 0.0) { value = 0.0; }
				PdfCosArray coords = CosDictionary[PdfNames.Coords] as PdfCosArray;
				coords[2] = new PdfCosNumber(value);
			}
		}

		///<summary>
		///Sets the coordinates of the center of the end circle of the radial shading.
		///</summary>
		public PdfPoint EndCircleCenter
		{
			set
			{
				if (value == null) { throw new ArgumentNullException("EndCircleCenter cannot be null."); }
				PdfCosArray coords = CosDictionary[PdfNames.Coords] as PdfCosArray;
				coords[3] = new PdfCosNumber(value.X);
				coords[4] = new PdfCosNumber(value.Y);
			}
		}

		///<summary>
		///Sets the radius the end circle of the radial shading.
		///</summary>
		public double EndCircleRadius
		{
			set
			{
				// The end radius is clamped the same way, so both radii in Coords stay
				// non-negative.
				if (value < 0.0) { value = 0.0; }
				PdfCosArray coords = CosDictionary[PdfNames.Coords] as PdfCosArray;
				coords[5] = new PdfCosNumber(value);
			}
		}

		///<summary>
		///Sets the color of the start of the radial shading.
		///</summary>
		public PdfColor StartColor
		{
			set
			{
				if (value == null) { throw new ArgumentNullException("StartColor", "StartColor cannot be null."); }
				startColor = value;
				// The colour space follows the most recently set colour, so both colours should
				// use the same space.
				ColorSpace = startColor.ColorSpace;

				Mivoza.Pdf.PdfFunctions.PdfExponentialFunction function = Function as Mivoza.Pdf.PdfFunctions.PdfExponentialFunction;

				// Colours can only be set while the function is exponential; after a custom
				// function is set, these setters throw.
				if (function == null) { throw new ArgumentException("StartColor can be set only when the shading function is a PdfExponentialFunction object."); }

				function.C0 = startColor.NavigateTreeNode;
			}
		}

		///<summary>
		///Sets the color of the end of the radial shading.
		///</summary>
		public PdfColor EndColor
		{
			set
			{
				if (value == null) { throw new ArgumentNullException( "EndColor", "EndColor cannot be null."); }
				endColor = value;
				ColorSpace = endColor.ColorSpace;

				Mivoza.Pdf.PdfFunctions.PdfExponentialFunction function = Function as Mivoza.Pdf.PdfFunctions.PdfExponentialFunction;

				if (function == null) { throw new ArgumentException("EndColor can be set only when the shading function is a PdfExponentialFunction object."); }
				function.C1 = endColor.NavigateTreeNode;
			}
		}

		///<summary>
		///Sets a value indicating whether the shading function will be calculated for start circle or just define it to be of the color as specified in the first shading function input (the start color).
		///</summary>
		public bool ExtendStart
		{
			set
			{
				// Index 0 of Extend covers the start circle; a missing array starts as two false
				// values.
				PdfCosArray extend = CosDictionary[PdfNames.Extend] as PdfCosArray;

				if (extend == null)
				{
					extend = new PdfCosArray();
					extend.Add(new PdfCosBoolean(false));
					extend.Add(new PdfCosBoolean(false));
					CosDictionary[PdfNames.Extend] = extend;
				}

				if (extend.Length == 1) { extend.Add(new PdfCosBoolean(false)); }
				if (extend != null) { extend[0] = new PdfCosBoolean(value); }
			}
		}


		///<summary>
		///Sets a value indicating whether the shading function will be calculated for the area surounding the end circle or just define it to be of the color as specified in the last shading function input (the end color).
		///</summary>
		public bool ExtendEnd
		{
			set
			{
				// Index 1 of Extend covers the end circle, and the missing or one-element cases
				// are handled as for ExtendStart.
				PdfCosArray extend = CosDictionary[PdfNames.Extend] as PdfCosArray;

				if (extend == null)
				{
					extend = new PdfCosArray();
					extend.Add(new PdfCosBoolean(false));
					extend.Add(new PdfCosBoolean(false));
					CosDictionary[PdfNames.Extend] = extend;
				}

				if (extend.Length == 1) { extend.Add(new PdfCosBoolean(false)); }
				if (extend != null) { extend[1] = new PdfCosBoolean(value); }
			}
		}
	}
}
