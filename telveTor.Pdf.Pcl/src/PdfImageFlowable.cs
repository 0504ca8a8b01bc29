/*
 * Places a picture into a fixed Width by Height box in the flow, scaled to fit with its aspect
 * ratio kept and aligned horizontally inside the box. The picture bytes are copied into an owned
 * memory stream at construction and decoded again on each draw. A picture that fails to decode
 * leaves the box empty but still advances the flow by Height. Orientation can rotate the picture
 * by 90 degrees so that its long side follows the requested orientation.
 */
using System;
using System.IO;
using Mivoza.Pdf.Graphics;
namespace telveTor.Pdf.Pcl;

public sealed class PdfImageFlowable : PdfFlowable
{
    public double Height { get; set; }
    public Stream Stream { get; set; }
    public PdfImageOrientation Orientation { get; set; }
    public PdfStringHorizontalAlign HorizontalAlign { get; set; }
    public PdfImageType ImageType { get; set; }

    public PdfImageFlowable(Stream stream, double width, double height, PdfImageType imageType = PdfImageType.Jpeg)
    {
        // Copying from the source's current position lets the caller dispose its own stream once
        // the flowable exists.
        Stream = new MemoryStream();
        stream.CopyTo(Stream);
        Stream.Seek(0, SeekOrigin.Begin);
        Width = width;
        Height = height;
        Orientation = PdfImageOrientation.Auto;
        HorizontalAlign = PdfStringHorizontalAlign.Center;
        ImageType = imageType;
    }

    public override void Dispose()
    {
        Stream?.Dispose();
        Stream = null;
        base.Dispose();
    }

    public override double OnDraw(PdfFlowDocument document, double x, double y, PdfFlowableDrawOption option)
    {
        if (option == PdfFlowableDrawOption.Measure) return Height;
        PdfImage img;
        try
        {
            // Rewinding is needed because each draw decodes the stream from its start.
            Stream.Seek(0, SeekOrigin.Begin);
            img = ImageType switch
            {
                PdfImageType.Jpeg => new PdfJpegImage(Stream),
                PdfImageType.Png => new PdfPngImage(Stream),
                PdfImageType.Tiff => new PdfTiffImage(Stream),
                PdfImageType.Raw => new PdfRawImage(Stream),
                PdfImageType.Auto => PdfImage.Load(Stream),
                _ => throw new ArgumentOutOfRangeException()
            };
        }
        catch (Exception)
        {
            // Any decode failure, including an image type with no matching case, reserves the
            // box's height without drawing.
            return y + Height;
        }
        var origW = img.Width;
        var origH = img.Height;
        // Fit to width first, then to height. A 400 by 200 picture in a 500 by 300 box gives ratio
        // 0.5 and a 500 by 250 image, centered with y1 = y + 25. An 800 by 1600 picture would be
        // 1000 high, so it is capped to 150 wide by 300 high.
        double ratio = origH / (double)origW;
        var drawWidth = Width;
        var drawHeight = drawWidth * ratio;
        if (drawHeight > Height)
        {
            drawHeight = Height;
            drawWidth = drawHeight / ratio;
        }
        var x1 = (Width - drawWidth) / 2 + x;
        var y1 = (Height - drawHeight) / 2 + y;
        if (HorizontalAlign == PdfStringHorizontalAlign.Right)
        {
            x1 = (Width - drawWidth) + x;
        }
        else if (HorizontalAlign == PdfStringHorizontalAlign.Left)
        {
            x1 = x;
        }
        double rotation = 0;
        // Rotation is chosen only when the picture's shape disagrees with the requested
        // orientation; Auto never rotates.
        if (Orientation == PdfImageOrientation.Landscape)
        {
            if (img.Width < img.Height) rotation = 90;
        }
        else if (Orientation == PdfImageOrientation.Portait)
        {
            if (img.Height < img.Width) rotation = 90;
        }

        // When rotated, the drawn width and height are laid along the box's other axis and
        // centered with swapped extents, and y1 is moved down by the drawn width before drawing.
        if (rotation == 90)
        {
            if (Orientation == PdfImageOrientation.Landscape)
            {
                ratio = origW / (double)origH;
                drawHeight = Width;
                drawWidth = drawHeight * ratio;
            }
            else
            {
                ratio = origW / (double)origH;
                drawHeight = Width;
                drawWidth = Height * ratio;
            }
            if (drawWidth > Height)
            {
                drawWidth = Height;
                drawHeight = drawWidth / ratio;
            }
            x1 = (Width - drawHeight) / 2 + x;
            y1 = (Height - drawWidth) / 2 + y;
            y1 += drawWidth;
        }
        var page = document.CurrentPage;
        page.Graphics.DrawImage(img, x1, y1, drawWidth, drawHeight, rotation);
        return y + Height;
    }
}
