using System;
using Mivoza.Pdf.Forms;
using Mivoza.Pdf.Graphics.Operators;
using Mivoza.Pdf.Graphics.OptionalContent;
using Mivoza.Pdf.Graphics.Text;
using Mivoza.Pdf.Graphics.Fonts;
using Mivoza.Pdf.Graphics.Fonts.TrueType;

namespace Mivoza.Pdf.Graphics
{
    #region Helper enums

    /// <summary>
    /// Specifies the blend mode.
    /// </summary>
    public enum PdfBlendMode
    {
        /// <summary>
        /// No blend mode.
        /// </summary>
        None = 0,
        /// <summary>
        /// Normal blend mode.
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Multiply blend mode.
        /// </summary>
        Multiply = 2,
        /// <summary>
        /// Screen blend mode.
        /// </summary>
        Screen = 3,
        /// <summary>
        /// Overlay blend mode.
        /// </summary>
        Overlay = 4,
        /// <summary>
        /// Darken blend mode.
        /// </summary>
        Darken = 5,
        /// <summary>
        /// Lighten blend mode.
        /// </summary>
        Lighten = 6,
        /// <summary>
        /// Color dodge blend mode.
        /// </summary>
        ColorDodge = 7,
        /// <summary>
        /// Color burn blend mode.
        /// </summary>
        ColorBurn = 8,
        /// <summary>
        /// Hard light blend mode.
        /// </summary>
        HardLight = 9,
        /// <summary>
        /// Soft light blend mode.
        /// </summary>
        SoftLight = 10,
        /// <summary>
        /// Difference blend mode.
        /// </summary>
        Difference = 11,
        /// <summary>
        /// Exclusion blend mode.
        /// </summary>
        Exclusion = 12,
        /// <summary>
        /// Hue blend mode.
        /// </summary>
        Hue = 13,
        /// <summary>
        /// Saturation blend mode.
        /// </summary>
        Saturation = 14,
        /// <summary>
        /// Color blend mode.
        /// </summary>
        Color = 15,
        /// <summary>
        /// Luminosity blend mode.
        /// </summary>
        Luminosity = 16
    }

    /// <summary>
    /// Specifies the type of a color space.
    /// </summary>
    public enum PdfColorSpaceType
    {
        /// <summary>
        /// Unknown color space.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// RGB color space.
        /// </summary>
        Rgb = 1,
        /// <summary>
        /// CMYK color space.
        /// </summary>
        Cmyk = 2,
        /// <summary>
        /// Gray color space.
        /// </summary>
        Gray = 3,
        /// <summary>
        /// Calibrated gray color space.
        /// </summary>
        CalGray = 4,
        /// <summary>
        /// Calibrated RGB color space.
        /// </summary>
        CalRgb = 5,
        /// <summary>
        /// Lab color space.
        /// </summary>
        Lab = 6,
        /// <summary>
        /// ICC based color space.
        /// </summary>
        IccBased = 7,
        /// <summary>
        /// Indexed color space.
        /// </summary>
        Indexed = 8,
        /// <summary>
        /// Separation color space.
        /// </summary>
        Separation = 9,
        /// <summary>
        /// DeviceN color space.
        /// </summary>
        DeviceN = 10,
        /// <summary>
        /// Pattern color space.
        /// </summary>
        Pattern = 11
    }

    /// <summary>
    /// Specifies the fill mode.
    /// </summary>
    public enum PdfFillMode
    {
        /// <summary>
        /// Nonzero winding number rule.
        /// </summary>
        NonZeroWinding = 2,
        /// <summary>
        /// Even odd rule.
        /// </summary>
        EvenOdd = 1
    }

    /// <summary>
    /// Specifies the flip direction.
    /// </summary>
    [Flags]
    public enum PdfFlipDirection
    {
        /// <summary>
        /// No flip.
        /// </summary>
        NoFlip = 0,
        /// <summary>
        /// Vertical flip.
        /// </summary>
        VerticalFlip = 1,
        /// <summary>
        /// Horizontal flip.
        /// </summary>
        HorizontalFlip = 2
    }

    /// <summary>
    /// Specifies the line cap style.
    /// </summary>
    public enum PdfLineCap
    {
        /// <summary>
        /// Flat line cap.
        /// </summary>
        Flat = 0,
        /// <summary>
        /// Round line cap.
        /// </summary>
        Round = 1,
        /// <summary>
        /// Square line cap.
        /// </summary>
        Square = 2
    }

    /// <summary>
    /// Specifies the line join style.
    /// </summary>
    public enum PdfLineJoin
    {
        /// <summary>
        /// Miter line join.
        /// </summary>
        Miter = 0,
        /// <summary>
        /// Round line join.
        /// </summary>
        Round = 1,
        /// <summary>
        /// Bevel line join.
        /// </summary>
        Bevel = 2
    }

    /// <summary>
    /// Specifies the position of the page graphics relative to the existing page content.
    /// </summary>
    public enum PdfPageGraphicsPosition
    {
        /// <summary>
        /// Graphics are placed under the existing page content.
        /// </summary>
        UnderExistingPageContent = 0,
        /// <summary>
        /// Graphics are placed over the existing page content.
        /// </summary>
        OverExistingPageContent = 1
    }

    /// <summary>
    /// Represents enum of fonts.
    /// </summary>
    public enum PdfStandardFontFace
    {
        /// <summary>
        /// Font family Helvetica.
        /// </summary>
        Helvetica,
        /// <summary>
        /// Font family Helvetica bold.
        /// </summary>
        HelveticaBold,
        /// <summary>
        /// Font family Helvetica italic.
        /// </summary>
        HelveticaItalic,
        /// <summary>
        /// Font family Helvetica bold italic.
        /// </summary>
        HelveticaBoldItalic,
        /// <summary>
        /// Font family Times Roman.
        /// </summary>
        TimesRoman,
        /// <summary>
        /// Font family Times Roman bold.
        /// </summary>
        TimesRomanBold,
        /// <summary>
        /// Font family Times Roman italic.
        /// </summary>
        TimesRomanItalic,
        /// <summary>
        /// Font family Times Roman bold italic.
        /// </summary>
        TimesRomanBoldItalic,
        /// <summary>
        /// Font family Courier.
        /// </summary>
        Courier,
        /// <summary>
        /// Font family Courier bold.
        /// </summary>
        CourierBold,
        /// <summary>
        /// Font family Courier italic.
        /// </summary>
        CourierItalic,
        /// <summary>
        /// Font family Courier bold italic.
        /// </summary>
        CourierBoldItalic,
        /// <summary>
        /// Font family Symbol.
        /// </summary>
        Symbol,
        /// <summary>
        /// Font family Zapf Dingbats.
        /// </summary>
        ZapfDingbats,
        /// <summary>
        /// Heisei Kaku Gothic W5.
        /// </summary>
        HeiseiKakuGothicW5 = 100,
        /// <summary>
        /// Heisei Kaku Gothic W5 Bold.
        /// </summary>
        HeiseiKakuGothicW5Bold,
        /// <summary>
        /// Heisei Kaku Gothic W5 Italic.
        /// </summary>
        HeiseiKakuGothicW5Italic,
        /// <summary>
        /// Heisei Kaku Gothic W5 BoldItalic.
        /// </summary>
        HeiseiKakuGothicW5BoldItalic,
        /// <summary>
        /// Heisei Mincho W3.
        /// </summary>
        HeiseiMinchoW3,
        /// <summary>
        /// Heisei Mincho W3 Bold.
        /// </summary>
        HeiseiMinchoW3Bold,
        /// <summary>
        /// Heisei Mincho W3 Italic.
        /// </summary>
        HeiseiMinchoW3Italic,
        /// <summary>
        /// Heisei Mincho W3 Bold Italic.
        /// </summary>
        HeiseiMinchoW3BoldItalic,
        /// <summary>
        /// KozMinProVI Regular.
        /// </summary>
        KozMinProVIRegular,
        /// <summary>
        /// KozMinProVI Regular Bold.
        /// </summary>
        KozMinProVIRegularBold,
        /// <summary>
        /// KozMinProVI Regular Italic.
        /// </summary>
        KozMinProVIRegularItalic,
        /// <summary>
        /// KozMinProVI Regular Bold Italic.
        /// </summary>
        KozMinProVIRegularBoldItalic,
        /// <summary>
        /// HYGoThic-Medium.
        /// </summary>
        HanyangSystemsGothicMedium,
        /// <summary>
        /// HYGoThic-Medium Bold
        /// </summary>
        HanyangSystemsGothicMediumBold,
        /// <summary>
        /// HYGoThic-Medium Italic
        /// </summary>
        HanyangSystemsGothicMediumItalic,
        /// <summary>
        /// HYGoThic-Medium BoldItalic
        /// </summary>
        HanyangSystemsGothicMediumBoldItalic,
        /// <summary>
        /// HYSMyeongJoStd-Medium
        /// </summary>
        HanyangSystemsShinMyeongJoMedium,
        /// <summary>
        /// HYSMyeongJoStd-Medium Bold
        /// </summary>
        HanyangSystemsShinMyeongJoMediumBold,
        /// <summary>
        /// HYSMyeongJoStd-Medium Italic
        /// </summary>
        HanyangSystemsShinMyeongJoMediumItalic,
        /// <summary>
        /// HYSMyeongJoStd-Medium BoldItalic
        /// </summary>
        HanyangSystemsShinMyeongJoMediumBoldItalic,
        /// <summary>
        /// MHei-Medium
        /// </summary>
        MonotypeHeiMedium,
        /// <summary>
        /// MHei-Medium Bold
        /// </summary>
        MonotypeHeiMediumBold,
        /// <summary>
        /// MHei-Medium Italic
        /// </summary>
        MonotypeHeiMediumItalic,
        /// <summary>
        /// MHei-Medium BoldItalic
        /// </summary>
        MonotypeHeiMediumBoldItalic,
        /// <summary>
        /// MSung-Light
        /// </summary>
        MonotypeSungLight,
        /// <summary>
        /// MSung-Light Bold
        /// </summary>
        MonotypeSungLightBold,
        /// <summary>
        /// MSung-Light Italic
        /// </summary>
        MonotypeSungLightItalic,
        /// <summary>
        /// MSung-Light BoldItalic
        /// </summary>
        MonotypeSungLightBoldItalic,
        /// <summary>
        /// STSong-Light
        /// </summary>
        SinoTypeSongLight,
        /// <summary>
        /// STSong-Light Bold
        /// </summary>
        SinoTypeSongLightBold,
        /// <summary>
        /// STSong-Light Italic
        /// </summary>
        SinoTypeSongLightItalic,
        /// <summary>
        /// STSong-Light BoldItalic
        /// </summary>
        SinoTypeSongLightBoldItalic,
        /// <summary>
        /// Font family Helvetica oblique: the slanted face, as Helvetica italic.
        /// </summary>
        HelveticaOblique = HelveticaItalic
    }

    /// <summary>
    /// Specifies horizontal string alignment inside of the layout area.
    /// </summary>
    public enum PdfStringHorizontalAlign
    {
        /// <summary>
        /// Align text to the left inside of the layout area.
        /// </summary>
        Left,
        /// <summary>
        /// Center text inside of the layout area horizontally.
        /// </summary>
        Center,
        /// <summary>
        /// Align text to the right inside of the layout area.
        /// </summary>
        Right,
        /// <summary>
        /// Justify text inside the layout area.
        /// </summary>
        Justified
    }

    /// <summary>
    /// Specifies vertical string alignment inside the layout area.
    /// </summary>
    public enum PdfStringVerticalAlign
    {
        /// <summary>
        /// Align text to the top inside of the layout area
        /// </summary>
        Top,
        /// <summary>
        /// Center text inside of the layout area vertically.
        /// </summary>
        Middle,
        /// <summary>
        /// Align text to the bottom inside of the layout area.
        /// </summary>
        Bottom,
        /// <summary>
        /// Center text inside of the layout area vertically, as Middle.
        /// </summary>
        Center = Middle
    }

    #endregion
}
