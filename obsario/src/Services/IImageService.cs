/*
 * Declares image operations over file paths, byte arrays and streams. It can load a thumbnail or a
 * full image, re-encode a stream into a MemoryStream, a PDF or a PNG, and stack several images
 * vertically. It can also rotate an image, set its EXIF orientation, resize it, read its
 * dimensions and build a one-pixel PNG.
 */
using System.Collections.Generic;
using System.IO;
using obsario.Model;

namespace obsario.Services
{
    public interface IImageService
    {
        /// <summary>
        /// preferedThumbnailSize defaults to 300 when omitted.
        /// </summary>
        byte[] LoadThumbnail(string filePath, int preferedThumbnailSize = 300);
        byte[] LoadImage(string filePath);
        
        MemoryStream SaveImage(Stream stream, string filename, int maxSize, int quality);
        /// <summary>
        /// SaveImageToPng returns void, while SaveImage, ToPdf and SaveImageToShelter return a
        /// MemoryStream.
        /// </summary>
        void SaveImageToPng(Stream stream, string filename, int maxSize, int quality);

        MemoryStream ToPdf(Stream stream, string filename, int maxSize, int quality);
        MemoryStream SaveImageToShelter(Stream stream, string filename, int maxSize, int quality);

        MemoryStream ConcatVertical(List<MemoryStream> imageStreams);

        void Rotate(Stream stream, int imgRotation);
        void SetExifOrientation(Stream stream);
        /// <summary>
        /// Resize reports the resulting width and height through nullable out parameters, so either
        /// may come back null.
        /// </summary>
        MemoryStream Resize(Stream inImage, string extention, int maxSize, int quality, out int? outWidth, out int? outHeight);

        Dimension GetDimension(Stream file);
        Stream OnePixelPngStream(int alpha, int red, int green, int blue);
    }
}
