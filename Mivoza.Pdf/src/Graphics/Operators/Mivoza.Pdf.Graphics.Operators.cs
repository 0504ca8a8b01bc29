using System.Linq;

namespace Mivoza.Pdf.Graphics.Operators
{
    #region Enums

    /// <summary>
    /// Specifies the content stream operator type.
    /// </summary>
    public enum PdfContentStreamOperatorType
    {
        /// <summary>
        /// Close path and does fill, using the nonzero winding number rule, and stroke.
        /// </summary>
        CloseFillNonZeroStroke = 'b',
        /// <summary>
        /// Fill path using nonzero winding number rule and stroke path.
        /// </summary>
        FillNonZeroStroke = 'B',
        /// <summary>
        /// Close and fill path using the even odd rule and stroke path.
        /// </summary>
        CloseFillEvenOddStroke = ('b' << 8) + '*',
        /// <summary>
        /// Fill path using the even odd rule and stroke path.
        /// </summary>
        FillEvenOddStroke = ('B' << 8) + '*',
        /// <summary>
        /// Begin a marked-content sequence with associated property list.
        /// </summary>
        BeginMarkedContentPropertyList = ('B' << 16) + ('D' << 8) + 'C',
        /// <summary>
        /// Marks the start of an inline image entry.
        /// </summary>
        BeginImage = ('B' << 8) + 'I',
        /// <summary>
        /// Begin a marked-content sequence.
        /// </summary>
        BeginMarkedContent = ('B' << 16) + ('M' << 8) + 'C',
        /// <summary>
        /// Begin a text object.
        /// </summary>
        BeginText = ('B' << 8) + 'T',
        /// <summary>
        /// Begin a compatibility section.
        /// </summary>
        BeginCompatibilitySection = ('B' << 8) + 'X',
        /// <summary>
        /// Append curved segment to path (with two control points).
        /// </summary>
        CCurveTo = 'c',
        /// <summary>
        /// Concatenate matrix to current transformation matrix.
        /// </summary>
        ConcatenateMatrix = ('c' << 8) + 'm',
        /// <summary>
        /// Set fill color space with name.
        /// </summary>
        SetFillColorSpace = ('c' << 8) + 's',
        /// <summary>
        /// Two-character operators pack the first character into bits 8 to 15 and the second into
        /// bits 0 to 7, so "CS" becomes ('C' &lt;&lt; 8) + 'S'. Case matters, so this value differs
        /// from SetFillColorSpace.
        /// </summary>
        SetStrokeColorSpace = ('C' << 8) + 'S',
        /// <summary>
        /// A one-character operator's value is just that character's code, so 'd' is 100.
        /// </summary>
        SetLineDashPattern = 'd',
        /// <summary>
        /// The digit is packed as the character '0', whose code is 48, not as the number zero.
        /// </summary>
        SetType3GlyphWidth = ('d' << 8) + '0',
        SetType3GlyphWidthAndBoundingBox = ('d' << 8) + '1',
        /// <summary>
        /// Paint the specified XObject.
        /// </summary>
        DisplayXObject = ('D' << 8) + 'o',
        /// <summary>
        /// Only the first character sits in a higher byte, so DP and MP differ only in bits 8 to
        /// 15.
        /// </summary>
        DefineMarkedContentPropertyList = ('D' << 8) + 'P',
        /// <summary>
        /// Ends the inline image data entry.
        /// </summary>
        EndImage = ('E' << 8) + 'I',
        /// <summary>
        /// Three-character operators use bits 16 to 23 for the first character, so EMC is ('E'
        /// &lt;&lt; 16) + ('M' &lt;&lt; 8) + 'C'. No packed value collides with a shorter one,
        /// because the leading byte is never zero.
        /// </summary>
        EndMarkedContent = ('E' << 16) + ('M' << 8) + 'C',
        /// <summary>
        /// End text object.
        /// </summary>
        EndText = ('E' << 8) + 'T',
        /// <summary>
        /// End compatibility section.
        /// </summary>
        EndCompatibilitySection = ('E' << 8) + 'X',
        /// <summary>
        /// Fill path using nonzero winding number rule.
        /// </summary>
        FillNonZero = 'f',
        /// <summary>
        /// Fill path using nonzero winding number rule (obsolete).
        /// </summary>
        FillNonZero2 = 'F',
        /// <summary>
        /// Fill path using even odd rule.
        /// </summary>
        FillOddEven = ('f' << 8) + '*',
        /// <summary>
        /// Lowercase operators set fill values and uppercase ones set stroke values. The pairs g/G,
        /// k/K, rg/RG, sc/SC and scn/SCN follow this rule.
        /// </summary>
        SetGrayFill = 'g',
        SetGrayStroke = 'G',
        /// <summary>
        /// 'g' &lt;&lt; 8 lifts 'g' into bits 8 to 15, so this value is never equal to SetGrayFill.
        /// </summary>
        SetGraphicsState = ('g' << 8) + 's',
        /// <summary>
        /// Close subpath.
        /// </summary>
        CloseSubpath = 'h',
        SetFlatnessTolerance = 'i',
        /// <summary>
        /// The ID operator sits between BeginImage and EndImage and starts the raw inline image
        /// bytes.
        /// </summary>
        BeginImageData = ('I' << 8) + 'D',
        SetLineJoin = 'j',
        SetLineCap = 'J',
        SetCmykFill = 'k',
        SetCmykStroke = 'K',
        /// <summary>
        /// Append straight line segment to path.
        /// </summary>
        LineTo = 'l',
        /// <summary>
        /// Begin subpath by moving current point.
        /// </summary>
        MoveTo = 'm',
        /// <summary>
        /// Uppercase M sets the miter limit; lowercase m is MoveTo. Only the character code tells
        /// them apart.
        /// </summary>
        SetMiterLimit = 'M',
        DefineMarkedContent = ('M' << 8) + 'P',
        /// <summary>
        /// End path without performing paint or clip operation.
        /// </summary>
        EndPath = 'n',
        /// <summary>
        /// Save current graphics state on the graphics state stack.
        /// </summary>
        SaveGraphicsState = 'q',
        /// <summary>
        /// Restore previous graphics state from the graphics state stack.
        /// </summary>
        RestoreGraphicsState = 'Q',
        /// <summary>
        /// Append rectangle path to current path.
        /// </summary>
        Rectangle = ('r' << 8) + 'e',
        /// <summary>
        /// Set RGB fill color.
        /// </summary>
        SetRgbFill = ('r' << 8) + 'g',
        /// <summary>
        /// Stroke counterpart of SetRgbFill. The same letters in upper case give a distinct value.
        /// </summary>
        SetRgbStroke = ('R' << 8) + 'G',
        SetRenderingIntent = ('r' << 8) + 'i',
        /// <summary>
        /// Close path and stroke.
        /// </summary>
        CloseStroke = 's',
        /// <summary>
        /// Uppercase S only strokes; lowercase s closes the subpath first.
        /// </summary>
        Stroke = 'S',
        SetFillColor = ('s' << 8) + 'c',
        SetStrokeColor = ('S' << 8) + 'C',
        /// <summary>
        /// The scn and SCN forms have three characters, so they need the third byte to stay
        /// distinct from sc and SC.
        /// </summary>
        SetFillColorN = ('s' << 16) + ('c' << 8) + 'n',
        SetStrokeColorN = ('S' << 16) + ('C' << 8) + 'N',
        /// <summary>
        /// Paint shape in current graphics state with color of supplied shading.
        /// </summary>
        SetShading = ('s' << 8) + 'h',

        /// <summary>
        /// Moves to the start of the next line, offset from the start of the current line by (tx,ty). tx and ty shall be numbers expressed in unscaled
        /// text space units.
        /// </summary>
        MoveStartNextTextLine = ('T' << 8) + '*',
        /// <summary>
        /// Set character spacing, Tc, to _charSpace, where _charSpace is a number expressed in unscaled text space units.
        /// </summary>
        SetCharacterSpacing = ('T' << 8) + 'c',
        /// <summary>
        /// Moves the start of the next line by tx, ty. tx and ty represent numbers expressed in unscaled text space units.
        /// </summary>
        MoveTextPosition = ('T' << 8) + 'd',
        /// <summary>
        /// Moves to the start of the next line, offset from the start of the current line by (_tx, _ty). As a side effect, this operator sets the leading parameter in the text state.
        /// </summary>
        MoveTextPositionSetLeading = ('T' << 8) + 'D',
        /// <summary>
        /// Set text font, Tf, to the font named by font, which shall be the name of a font resource in the Font subdictionary of the current resource dictionary; and to font size, Tfs, which
        /// shall be a number representing a scale factor.
        /// </summary>
        SetTextFontAndSize = ('T' << 8) + 'f',
        /// <summary>
        /// Show a text string.
        /// </summary>
        ShowText = ('T' << 8) + 'j',
        /// <summary>
        /// TJ takes an array of strings and positioning adjustments, while Tj takes one string.
        /// Both pack 'T' into the upper byte.
        /// </summary>
        ShowText2 = ('T' << 8) + 'J',
        /// <summary>
        /// Set text leading, Tl, to leading, which is a number expressed in unscaled text space units.
        /// </summary>
        SetTextLeading = ('T' << 8) + 'L',
        /// <summary>
        /// Set the text matrix, Tm, and the text line matrix, Tlm, to the matrix given by a, b, c, d, e, f, which shall be numbers.
        /// </summary>
        SetTextMatrix = ('T' << 8) + 'm',
        /// <summary>
        /// Set the text rendering mode, Tmode, to render, which shall be an integer.
        /// </summary>
        SetTextRendering = ('T' << 8) + 'r',
        /// <summary>
        /// Set text rise, Trise, to rise, which shall be a number expressed in unscaled text space units.
        /// </summary>
        SetTextRise = ('T' << 8) + 's',
        /// <summary>
        /// Set word spacing, Tw, to wordSpace, which is a number expressed in unscaled text space units.
        /// </summary>
        SetWordSpacing = ('T' << 8) + 'w',
        /// <summary>
        /// Set the horizontal scaling, Th, to (_scale ÷ 100). _scale shall be a number specifying the percentage of the normal width.
        /// </summary>
        SetTextHorizontalScaling = ('T' << 8) + 'z',
        /// <summary>
        /// Append curved segment to path (but with only a second control point).
        /// </summary>
        VCurveTo = 'v',
        /// <summary>
        /// Set linewidth.
        /// </summary>
        SetLineWidth = 'w',
        /// <summary>
        /// W and W* only mark the path for clipping. A painting or EndPath operator still has to
        /// follow.
        /// </summary>
        SetClipNonZero = 'W',
        SetClipEvenOdd = ('W' << 8) + '*',
        /// <summary>
        /// Append curved segment to path (but with only a first control point).
        /// </summary>
        YCurveTo = 'y',
        /// <summary>
        /// A one-character operator whose value is the apostrophe's code.
        /// </summary>
        ShowText3 = '\'',
        /// <summary>
        /// A one-character operator whose value is the double quote's code. It cannot clash with
        /// any multi-character value.
        /// </summary>
        ShowText4 = '"'
    }

    #endregion
}
