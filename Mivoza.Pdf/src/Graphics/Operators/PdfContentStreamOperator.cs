/*
 * Maps content stream operators between their text and an enum type in two directions.
 * GetOperatorType packs the raw operator bytes into an integer and casts it to
 * PdfContentStreamOperatorType. A static dictionary holds the reverse mapping, from each enum
 * member to its operator text. The static constructor fills that dictionary once, before any
 * static member of the class is used, so any reader of the table sees it complete.
 */
using Mivoza.Pdf.Core;
using System.Collections.Generic;

namespace Mivoza.Pdf.Graphics.Operators
{
	/// <summary>
	/// Represents an operator that is used in content stream.
	/// </summary>
	public class PdfContentStreamOperator
	{
    /// <summary>
    /// Reads the first length bytes as a big-endian number: the last byte counts 1, the one before
    /// it 0x100, and so on. For "BT", the bytes 0x42 and 0x54 give 0x54 + 0x42 * 0x100 = 0x4254.
    /// The array may be longer than length, and only its leading length bytes count. A length of
    /// zero returns 0.
    /// </summary>
    internal static PdfContentStreamOperatorType GetOperatorType(byte[] bytes, int length)
    {
      int result = 0;
      int multiplier = 1;
      // Walking from the end lets the multiplier grow by one byte per step, so the first byte ends
      // up the most significant.
      for (int i = length - 1; i >= 0; i--)
      {
        result += bytes[i] * multiplier;
        multiplier *= 0x100;
      }
      // The cast does not check that the number is a defined member, so an unknown operator gives
      // an undefined enum value rather than an exception.
      return (PdfContentStreamOperatorType)result;
    }

    #region Private Fields
    /// <summary>
    /// Reverse table from operator type to the operator's text in the content stream. It is shared
    /// by the whole class and is written only by the static constructor.
    /// </summary>
    private static Dictionary<PdfContentStreamOperatorType, string> operatorNames = new Dictionary<PdfContentStreamOperatorType, string>();
		#endregion

		#region Constructors
		/// <summary>
		/// The field initializer runs first, so the dictionary exists before these entries are
		/// added. Each entry is set through the indexer, so if two enum members shared a value, the
		/// later text would replace the earlier one instead of throwing.
		/// </summary>
		static PdfContentStreamOperator()
		{
			operatorNames[PdfContentStreamOperatorType.CloseFillNonZeroStroke] = "b";
			operatorNames[PdfContentStreamOperatorType.FillNonZeroStroke] = "B";
			// Starred operators are separate keys with their own types, so "b" and "b*" never
			// share an entry.
			operatorNames[PdfContentStreamOperatorType.CloseFillEvenOddStroke] = "b*";
			operatorNames[PdfContentStreamOperatorType.FillEvenOddStroke] = "B*";
			operatorNames[PdfContentStreamOperatorType.BeginMarkedContentPropertyList] = "BDC";
			operatorNames[PdfContentStreamOperatorType.BeginImage] = "BI";
			operatorNames[PdfContentStreamOperatorType.BeginMarkedContent] = "BMC";
			operatorNames[PdfContentStreamOperatorType.BeginText] = "BT";
			operatorNames[PdfContentStreamOperatorType.BeginCompatibilitySection] = "BX";
			operatorNames[PdfContentStreamOperatorType.CCurveTo] = "c";
			operatorNames[PdfContentStreamOperatorType.ConcatenateMatrix] = "cm";
			operatorNames[PdfContentStreamOperatorType.SetFillColorSpace] = "cs";
			operatorNames[PdfContentStreamOperatorType.SetStrokeColorSpace] = "CS";
			operatorNames[PdfContentStreamOperatorType.SetLineDashPattern] = "d";
			operatorNames[PdfContentStreamOperatorType.SetType3GlyphWidth] = "d0";
			operatorNames[PdfContentStreamOperatorType.SetType3GlyphWidthAndBoundingBox] = "d1";
			operatorNames[PdfContentStreamOperatorType.DisplayXObject] = "Do";
			operatorNames[PdfContentStreamOperatorType.DefineMarkedContentPropertyList] = "DP";
			operatorNames[PdfContentStreamOperatorType.EndImage] = "EI";
			operatorNames[PdfContentStreamOperatorType.EndMarkedContent] = "EMC";
			operatorNames[PdfContentStreamOperatorType.EndText] = "ET";
			operatorNames[PdfContentStreamOperatorType.EndCompatibilitySection] = "EX";
			operatorNames[PdfContentStreamOperatorType.FillNonZero] = "f";
			// Case matters here: "f" and "F", like "q" and "Q", are distinct operator texts, each
			// with its own enum member.
			operatorNames[PdfContentStreamOperatorType.FillNonZero2] = "F";
			operatorNames[PdfContentStreamOperatorType.FillOddEven] = "f*";
			operatorNames[PdfContentStreamOperatorType.SetGrayFill] = "g";
			operatorNames[PdfContentStreamOperatorType.SetGrayStroke] = "G";
			operatorNames[PdfContentStreamOperatorType.SetGraphicsState] = "gs";
			operatorNames[PdfContentStreamOperatorType.CloseSubpath] = "h";
			operatorNames[PdfContentStreamOperatorType.SetFlatnessTolerance] = "i";
			operatorNames[PdfContentStreamOperatorType.BeginImageData] = "ID";
			operatorNames[PdfContentStreamOperatorType.SetLineJoin] = "j";
			operatorNames[PdfContentStreamOperatorType.SetLineCap] = "J";
			operatorNames[PdfContentStreamOperatorType.SetCmykFill] = "k";
			operatorNames[PdfContentStreamOperatorType.SetCmykStroke] = "K";
			operatorNames[PdfContentStreamOperatorType.LineTo] = "l";
			operatorNames[PdfContentStreamOperatorType.MoveTo] = "m";
			operatorNames[PdfContentStreamOperatorType.SetMiterLimit] = "M";
			operatorNames[PdfContentStreamOperatorType.DefineMarkedContent] = "MP";
			operatorNames[PdfContentStreamOperatorType.EndPath] = "n";
			operatorNames[PdfContentStreamOperatorType.SaveGraphicsState] = "q";
			operatorNames[PdfContentStreamOperatorType.RestoreGraphicsState] = "Q";
			operatorNames[PdfContentStreamOperatorType.Rectangle] = "re";
			operatorNames[PdfContentStreamOperatorType.SetRgbFill] = "rg";
			operatorNames[PdfContentStreamOperatorType.SetRgbStroke] = "RG";
			operatorNames[PdfContentStreamOperatorType.SetRenderingIntent] = "ri";
			operatorNames[PdfContentStreamOperatorType.CloseStroke] = "s";
			operatorNames[PdfContentStreamOperatorType.Stroke] = "S";
			operatorNames[PdfContentStreamOperatorType.SetFillColor] = "sc";
			operatorNames[PdfContentStreamOperatorType.SetStrokeColor] = "SC";
			operatorNames[PdfContentStreamOperatorType.SetFillColorN] = "scn";
			operatorNames[PdfContentStreamOperatorType.SetStrokeColorN] = "SCN";
			operatorNames[PdfContentStreamOperatorType.SetShading] = "sh";
			operatorNames[PdfContentStreamOperatorType.MoveStartNextTextLine] = "T*";
			operatorNames[PdfContentStreamOperatorType.SetCharacterSpacing] = "Tc";
			operatorNames[PdfContentStreamOperatorType.MoveTextPosition] = "Td";
			operatorNames[PdfContentStreamOperatorType.MoveTextPositionSetLeading] = "TD";
			operatorNames[PdfContentStreamOperatorType.SetTextFontAndSize] = "Tf";
			operatorNames[PdfContentStreamOperatorType.ShowText] = "Tj";
			operatorNames[PdfContentStreamOperatorType.ShowText2] = "TJ";
			operatorNames[PdfContentStreamOperatorType.SetTextLeading] = "TL";
			operatorNames[PdfContentStreamOperatorType.SetTextMatrix] = "Tm";
			operatorNames[PdfContentStreamOperatorType.SetTextRendering] = "Tr";
			operatorNames[PdfContentStreamOperatorType.SetTextRise] = "Ts";
			operatorNames[PdfContentStreamOperatorType.SetWordSpacing] = "Tw";
			operatorNames[PdfContentStreamOperatorType.SetTextHorizontalScaling] = "Tz";
			operatorNames[PdfContentStreamOperatorType.VCurveTo] = "v";
			operatorNames[PdfContentStreamOperatorType.SetLineWidth] = "w";
			operatorNames[PdfContentStreamOperatorType.SetClipNonZero] = "W";
			operatorNames[PdfContentStreamOperatorType.SetClipEvenOdd] = "W*";
			operatorNames[PdfContentStreamOperatorType.YCurveTo] = "y";
			// The two quote operators have no letters, and the second literal escapes the double
			// quote.
			operatorNames[PdfContentStreamOperatorType.ShowText3] = "'";
			operatorNames[PdfContentStreamOperatorType.ShowText4] = "\"";
		}
		#endregion
	}
}
