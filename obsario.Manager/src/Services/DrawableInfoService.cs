using System.Collections.Generic;
using System.IO;
using obsario.Model;
using StbImageSharp;
using UglyToad.PdfPig;

namespace obsario.common.Services
{
    /// <summary>
    /// Reads the size of each page of a document: every page of a PDF (in points), or the single
    /// picture of an image file (in pixels).
    /// </summary>
    public class DrawableInfoService
    {
        /// <summary>
        /// documentType is "Pdf" or "Image"; an unreadable file gives an empty list.
        /// </summary>
        public List<Dimension> ExtractDimensions(MemoryStream file, string documentType, string type)
        {
            var dimensions = new List<Dimension>();
            file.Seek(0, SeekOrigin.Begin);

            if (documentType == "Pdf")
            {
                using (PdfDocument pdf = PdfDocument.Open(file.ToArray()))
                {
                    foreach (var page in pdf.GetPages())
                    {
                        dimensions.Add(new Dimension((decimal)page.Width, (decimal)page.Height));
                    }
                }
            }
            else
            {
                ImageInfo? info = ImageInfo.FromStream(file);
                if (info.HasValue)
                {
                    dimensions.Add(new Dimension(info.Value.Width, info.Value.Height));
                }
            }

            file.Seek(0, SeekOrigin.Begin);
            return dimensions;
        }
    }
}
