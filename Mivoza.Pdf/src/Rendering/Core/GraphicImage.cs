/*
 * Wraps a rendering surface with an interpolation flag, taken from the surface when it is an
 * ImageRenderingSurface. ConvertToColorSpace swaps the wrapped surface in place, while
 * TransformImage returns a new wrapper around a transformed surface.
 */
using System.ComponentModel;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Render.Pcl;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering.Core
{
    /// <summary>
    /// Implements graphics image pdf object that is used as rendering element.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class GraphicImage
    {
        PdfRenderingSurface img;
        bool interpolate;
        int[] mask;
        bool disposed;

        /// <summary>
        /// Creates new instance of GraphicImage object using specified image.
        /// </summary>
        /// <param name="image">Source image.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GraphicImage(PdfRenderingSurface image)
        {
            img = image;

            // For surfaces other than ImageRenderingSurface, interpolate stays false and mask
            // stays null.
            var imageRenderingSurface = image as ImageRenderingSurface;

            if (imageRenderingSurface != null)
            {
                interpolate = imageRenderingSurface.Interpolate;
                mask = imageRenderingSurface.PixelProvider.Image.ChromaKeyMask;
            }

            disposed = false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRenderingSurface Image
        {
            get { return img; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Interpolate
        {
            get { return interpolate; }
            set { interpolate = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ConvertToColorSpace(PdfColorSpace colorSpace)
        {
            // Later calls to Image and TransformImage see the converted surface, built from the
            // surface's own pixel format and chroma-key mask.
            img = ColorSpaceConverter.Build(img, img.PixelFormat, img.ChromaKeyMask, colorSpace);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public GraphicImage TransformImage(PdfMatrix m, int x, int y, int dx, int dy)
        {
            var image = ImageTransformer.Build(img, m, x, y, dx, dy, true);
            var result = new GraphicImage(image);

            // The constructor sets the flag only for ImageRenderingSurface results, so this copy
            // keeps this instance's setting, including one set through the property.
            result.Interpolate = Interpolate;
            return result;
        }
    }
}
