using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering.Imaging
{
    /// <summary>
	/// Provides a mechanism for binarization (conversion to a 1bit-per-pixel black and white image) filter that is used as optional rendering step.
	/// </summary>
    public abstract class PdfBinarizationFilter
    {
        /// <summary>
        /// The base implementation does nothing and leaves the destination unchanged; derived
        /// filters override it to fill the destination from the greyscale source.
        /// </summary>
        internal virtual void Binarize(PdfGrayscaleByteRenderingSurface source, PdfBlackWhiteByteRenderingSurface destination) { }
    }
}
