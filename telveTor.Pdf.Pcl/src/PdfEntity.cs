/*
 * Base for all document parts, linking each part to a Parent whose font and brush it inherits.
 */
using System;
using Mivoza.Pdf.Graphics;

namespace telveTor.Pdf.Pcl;

public abstract class PdfEntity : IDisposable
{
    public PdfEntity Parent { get; set; }

    private PdfFont font;
    public PdfFont Font
    {
        // An unset font is looked up through the Parent chain, and is null only if no ancestor
        // sets one; FontBrush works the same way.
        get { return font ?? Parent?.Font; }
        set => font = value;
    }
    private PdfBrush fontBrush;
    public PdfBrush FontBrush
    {
        get { return fontBrush ?? Parent?.FontBrush; }
        set => fontBrush = value;
    }
    public virtual void Dispose() {}
}
