/*
 * Converts a PDF COS array of numbers into a plain double array; the file also declares an
 * attribute type that takes a string.
 */
using System;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Render.Pcl
{
	internal class Builder	
	{
		internal static double[] ToDoubleArray(PdfCosArray array)
		{
			if (array != null)
			{
				double[] result = new double[array.Length];
				for (int i = 0; i < result.Length; i++)
				{
					PdfCosNumber value = array[i] as PdfCosNumber;
					result[i] = value.Value;
				}
				return result;
			}
			else
			{
				// A null array gives an empty array rather than null, so callers can loop over the
				// result without a null check.
				return new double[0];
			}
		}
	}

	internal class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str)
		{

		}
	}
}
