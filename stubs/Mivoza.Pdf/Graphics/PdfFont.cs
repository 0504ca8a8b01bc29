// Stand-in for the Mivoza.Pdf SDK's fonts (PdfFont, PdfStandardFont) and its text engine
// (PdfTextEngine): the standard faces are drawn with the DejaVu TrueType fonts (Debian's
// fonts-dejavu-core, installed by .ci/run) through PdfSharpCore, which embeds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharpCore.Drawing;
using PdfSharpCore.Fonts;
using PdfSharpCore.Pdf;

namespace Mivoza.Pdf.Graphics
{
    public abstract class PdfFont
    {
        protected PdfFont(double size)
        {
            Size = size;
        }

        public double Size { get; set; }

        internal abstract XFont ToXFont();
    }

    public class PdfStandardFont : PdfFont
    {
        public PdfStandardFont(PdfStandardFontFace face, double size) : base(size)
        {
            Face = face;
        }

        public PdfStandardFontFace Face { get; set; }

        internal override XFont ToXFont()
        {
            var name = Face.ToString();
            // Each face is drawn with a DejaVu family picked by name prefix, so glyphs and widths
            // differ from the PDF standard Times, Courier and Helvetica fonts, and wrapped lines
            // can break at other words.
            var family = name.StartsWith("Times") ? StandardFontResolver.Serif
                : name.StartsWith("Courier") ? StandardFontResolver.Mono
                : StandardFontResolver.Sans;
            var style = XFontStyle.Regular;
            if (name.Contains("Bold")) style |= XFontStyle.Bold;
            if (name.Contains("Italic") || name.Contains("Oblique")) style |= XFontStyle.Italic;
            return StandardFontResolver.Get(family, Size, style);
        }
    }

    /// <summary>
    /// Lays text out in lines: the paragraphs of the text, each wrapped at word boundaries to the
    /// given width (no wrapping when the width is 0).
    /// </summary>
    public static class PdfTextEngine
    {
        public static double GetStringHeight(string text, PdfFont font, double width)
        {
            return Layout(text, font, width, 0, out _);
        }

        internal static XGraphics MeasureContext { get; } = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);

        internal static XFont FontOrDefault(PdfFont font) => (font ?? new PdfStandardFont(PdfStandardFontFace.Helvetica, 12)).ToXFont();

        /// <summary>Returns the height of the laid-out text; lines get the text of each line.</summary>
        internal static double Layout(string text, PdfFont font, double width, double lineSpacingAdjustment, out List<string> lines)
        {
            var xfont = FontOrDefault(font);
            lines = new List<string>();
            // The measuring context is shared, so one layout measures at a time.
            lock (MeasureContext)
            {
                foreach (var paragraph in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
                {
                    if (width <= 0)
                    {
                        lines.Add(paragraph);
                        continue;
                    }
                    var current = string.Empty;
                    foreach (var word in paragraph.Split(' '))
                    {
                        var candidate = current.Length == 0 ? word : current + " " + word;
                        if (current.Length == 0 || MeasureContext.MeasureString(candidate, xfont).Width <= width)
                        {
                            current = candidate;
                        }
                        else
                        {
                            lines.Add(current);
                            current = word;
                        }
                    }
                    lines.Add(current);
                }
            }
            return lines.Count * xfont.GetHeight() + (lines.Count - 1) * lineSpacingAdjustment;
        }
    }

    /// <summary>
    /// Gives PdfSharpCore the DejaVu files for the three standard families; a style without its own
    /// file is simulated from the regular (or bold) face.
    /// </summary>
    internal sealed class StandardFontResolver : IFontResolver
    {
        internal const string Sans = "DejaVu Sans";
        internal const string Serif = "DejaVu Serif";
        internal const string Mono = "DejaVu Sans Mono";

        static readonly Dictionary<string, string> FamilyFiles = new()
        {
            [Sans] = "DejaVuSans",
            [Serif] = "DejaVuSerif",
            [Mono] = "DejaVuSansMono",
        };

        static readonly Dictionary<string, XFont> Fonts = new();
        static readonly object Sync = new();
        static readonly Dictionary<string, string> FontFiles = findFontFiles();

        static StandardFontResolver()
        {
            if (!(GlobalFontSettings.FontResolver is StandardFontResolver))
                GlobalFontSettings.FontResolver = new StandardFontResolver();
        }

        internal static XFont Get(string family, double size, XFontStyle style)
        {
            var key = family + "|" + size + "|" + style;
            lock (Sync)
            {
                if (!Fonts.TryGetValue(key, out var font))
                {
                    font = new XFont(family, size, style, new XPdfFontOptions(PdfFontEncoding.Unicode));
                    Fonts[key] = font;
                }
                return font;
            }
        }

        /// <summary>
        /// True when the font is italic but no slanted face of its family is installed (Debian's
        /// fonts-dejavu-core has none): the writer then slants the upright face itself.
        /// </summary>
        internal static bool MustSlant(XFont font)
        {
            if ((font.Style & XFontStyle.Italic) == 0) return false;
            return ResolveFace(font.FontFamily.Name, font.Bold, true).simItalic;
        }

        static Dictionary<string, string> findFontFiles()
        {
            var files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var dir in new[] { "/usr/share/fonts", "/usr/local/share/fonts", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) })
            {
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) continue;
                foreach (var file in Directory.EnumerateFiles(dir, "DejaVu*.ttf", SearchOption.AllDirectories))
                {
                    var name = Path.GetFileNameWithoutExtension(file);
                    if (!files.ContainsKey(name)) files[name] = file;
                }
            }
            return files;
        }

        public string DefaultFontName => Sans;

        public byte[] GetFont(string faceName)
        {
            // A PDF standard font needs no font file, but here drawing throws when the DejaVu face
            // is not installed.
            if (!FontFiles.TryGetValue(faceName, out var path))
                throw new FileNotFoundException("TrueType font " + faceName + ".ttf not found (install fonts-dejavu-core)");
            return File.ReadAllBytes(path);
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            var found = ResolveFace(familyName, isBold, isItalic);
            return new FontResolverInfo(found.face, found.simBold, found.simItalic);
        }

        static (string face, bool simBold, bool simItalic) ResolveFace(string familyName, bool isBold, bool isItalic)
        {
            if (!FamilyFiles.TryGetValue(familyName, out var baseName)) baseName = FamilyFiles[Sans];
            var italicSuffix = baseName == "DejaVuSerif" ? "Italic" : "Oblique";
            var candidates = new List<(string face, bool simBold, bool simItalic)>();
            if (isBold && isItalic) candidates.Add((baseName + "-Bold" + italicSuffix, false, false));
            if (isBold) candidates.Add((baseName + "-Bold", false, isItalic));
            if (isItalic) candidates.Add((baseName + "-" + italicSuffix, isBold, false));
            candidates.Add((baseName, isBold, isItalic));
            var found = candidates.FirstOrDefault(c => FontFiles.ContainsKey(c.face));
            if (found.face == null) found = candidates.Last();
            return found;
        }
    }
}
