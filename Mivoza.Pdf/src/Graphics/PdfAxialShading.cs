using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using System;

namespace Mivoza.Pdf.Graphics
{
	///<summary>
	///Defines axial shading.
	///</summary>
	public class PdfAxialShading : PdfShading
	{
		Mivoza.Pdf.PdfFunctions.PdfFunction shadingFunction;
		PdfColor startColor;
		PdfColor endColor;

		///<summary>
		///Initializes a new instance of the PdfAxialShading class.
		///</summary>
		public PdfAxialShading()
		{
			// Type 2 marks an axial shading; Coords holds x0, y0, x1, y1 and starts as all zeros.
			CosDictionary[PdfNames.ShadingType] = new PdfCosNumber(2);
			// The function must be set before the colours, because the colour setters write C0 and
			// C1 into it and throw if it is not an exponential function.
			Function = new Mivoza.Pdf.PdfFunctions.PdfExponentialFunction() { Domain = new double[] { 0, 1 }, Exponent = 1 };
			StartColor = new PdfRgbColor(0, 0, 0);
			EndColor = new PdfRgbColor(255, 255, 255);
			// Coords is written last, so StartPoint and EndPoint must not be set before this line
			// runs.
			CosDictionary[PdfNames.Coords] = new PdfCosArray(new double[4]);
		}

		///<summary>
		/// Gets or sets the 1-input, n-output function used to blend colors between the start and end points of the axis.
		///</summary>
		public Mivoza.Pdf.PdfFunctions.PdfFunction Function
		{
			get { return shadingFunction; }
			set
			{
				if (value == null) { throw new ArgumentNullException("Function", "Function cannot be null."); }
				shadingFunction = value;
				// The dictionary entry is replaced together with the field, so the two always
				// refer to the same function.
				CosDictionary[PdfNames.Function] = shadingFunction.ChangeToolbar;
			}
		}

		///<summary>
		///Sets the coordinates of the start of the axial shading.
		///</summary>
		public PdfPoint StartPoint
		{
			set
			{
				if (value == null) { throw new ArgumentNullException("StartPoint cannot be null."); }
				PdfCosArray coords = CosDictionary[PdfNames.Coords] as PdfCosArray;
				coords[0] = new PdfCosNumber(value.X);
				coords[1] = new PdfCosNumber(value.Y);
			}
		}

		///<summary>
		///Sets the coordinates of the end of the axial shading.
		///</summary>
		public PdfPoint EndPoint
		{
			set
			{
				if (value == null) { throw new ArgumentNullException("EndPoint cannot be null."); }
				PdfCosArray coords = CosDictionary[PdfNames.Coords] as PdfCosArray;
				coords[2] = new PdfCosNumber(value.X);
				coords[3] = new PdfCosNumber(value.Y);
			}
		}

		///<summary>
		///Sets the color of the start of the axial shading.
		///</summary>
		public PdfColor StartColor
		{
			set
			{
				if (value == null) { throw new ArgumentNullException("StartColor", "StartColor cannot be null."); }
				startColor = value;
				// Each colour also sets the shading's colour space, so the last colour set decides
				// it; mixing colour spaces leaves the other colour out of step.
				ColorSpace = startColor.ColorSpace;

				Mivoza.Pdf.PdfFunctions.PdfExponentialFunction function = Function as Mivoza.Pdf.PdfFunctions.PdfExponentialFunction;

				// With a custom function the colour field is already stored before this throws,
				// but the function is left unchanged.
				if (function == null) { throw new ArgumentException("StartColor can be set only when the shading function is a PdfExponentialFunction object."); }

				function.C0 = startColor.NavigateTreeNode;
			}
		}

		///<summary>
		///Sets the color of the end of the axial shading.
		///</summary>
		public PdfColor EndColor
		{
			set
			{
				if (value == null) { throw new ArgumentNullException("EndColor", "EndColor cannot be null."); }
				endColor = value;
				ColorSpace = endColor.ColorSpace;

				Mivoza.Pdf.PdfFunctions.PdfExponentialFunction function = Function as Mivoza.Pdf.PdfFunctions.PdfExponentialFunction;

				if (function == null) { throw new ArgumentException("EndColor can be set only when the shading function is a PdfExponentialFunction object."); }

				function.C1 = endColor.NavigateTreeNode;
			}
		}

		///<summary>
		///Sets a value indicating whether the shading function will be calculated for shading at the start point or just define it to be of the same color as specified in the first shading function input (the start point).
		///</summary>
		public bool ExtendStart
		{
			set
			{
				// Extend holds two booleans, start then end; if it is missing it is created as
				// false and false.
				PdfCosArray extend = CosDictionary[Mivoza.Pdf.Core.PdfNames.Extend] as PdfCosArray;

				if (extend == null)
				{
					extend = new PdfCosArray();
					extend.Add(new PdfCosBoolean(false));
					extend.Add(new PdfCosBoolean(false));
					CosDictionary[Mivoza.Pdf.Core.PdfNames.Extend] = extend;
				}

				// A one-element array is padded so that both indexes exist before the write.
				if (extend.Length == 1) { extend.Add(new PdfCosBoolean(false)); }
				if (extend != null) { extend[0] = new PdfCosBoolean(value); }
			}
		}

		///<summary>
		///Sets a value indicating whether the shading function will be calculated for shading at the end point or just define it to be of the same color as specified in the last shading function input (the end point).
		///</summary>
		public bool ExtendEnd
		{
			set
			{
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
