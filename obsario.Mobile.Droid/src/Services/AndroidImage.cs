/*
 * Android image service that builds JPEG thumbnails of images and of the first page of PDFs,
 * caching PDF thumbnails next to the file. It also downsizes, re-encodes, saves and rotates image
 * streams. Most paths go through toImage. toImage measures the source, decodes it with a sample
 * size and, if it is still too large, scales it to fit maxSize. It uses Emgu CV or a bitmap
 * extension method for that step, depending on AndroidContext.EmguAvailable. The same flag decides
 * which camera mode SetCameraMode sets on the picture chooser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZendaNoFramework;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Android.Graphics;
using obsario.Services;
using telveTor.Droid.Util.Extentions;
using MvvmCross;
using obsario.Provider;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using MvvmCross.Plugins.PictureChooser.Droid;
using Mivoza.Pdf;
using Mivoza.Pdf.Rendering;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public partial class AndroidImage : IDCObject, IImageService, ICameraService
    {
        public IDCContainer DC { get; set; }

        /// <summary>
        /// For a PDF, a missing file returns null and an existing filePath + ".fp" cache is
        /// returned as is. Otherwise the first page is rendered at 32 dpi, shrunk to
        /// preferedThumbnailSize at JPEG quality 60, written to that cache and returned. If
        /// rendering throws, control falls through to the bitmap path below. The extension check is
        /// case-sensitive, so "X.PDF" goes straight to the bitmap path.
        /// </summary>
        public byte[] LoadThumbnail(string filePath, int preferedThumbnailSize = 300)
        {
            if (filePath.EndsWith(".pdf"))
            {
                if (!File.Exists(filePath)) return null;
                if (File.Exists(filePath + ".fp"))
                {
                    return File.ReadAllBytes(filePath + ".fp");
                }
                try
                {
                    using (var pdfStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        var document = new PdfFixedDocument(pdfStream);
                        var pageRenderer = new PdfPageRenderer(document.Pages[0]);
                        using (var stream = new MemoryStream())
                        {
                            var settings = new PdfRendererSettings()
                            {
                                DpiX = 32,
                                DpiY = 32,
                                ErrorHandling = PdfRenderingErrorHandling.ContinueRendering
                            };
                            pageRenderer.ConvertPageToImage(stream, PdfPageImageFormat.Bmp, settings);
                            stream.Flush();
                            // toImage rewinds the rendered BMP stream itself, so it is read from
                            // its start.
                            using (var imageStream = toImage(stream, preferedThumbnailSize, 60, out _, out _))
                            {
                                using (var fileStream = System.IO.File.Create(filePath + ".fp"))
                                {
                                    // The resized stream is rewound before the copy because CopyTo
                                    // reads from the current position.
                                    imageStream.Seek(0, SeekOrigin.Begin);
                                    imageStream.CopyTo(fileStream);
                                }
                                imageStream.Seek(0, SeekOrigin.Begin);
                                return imageStream.ToArray();
                            }
                        }
                    }
                }
                catch { }
            }

            // Non-PDF files are decoded at a quarter of their width and height and re-encoded as
            // JPEG at quality 100. A file BitmapFactory cannot decode gives null.
            var decodeOption = new BitmapFactory.Options();
            decodeOption.InSampleSize = 4;
            decodeOption.InPurgeable = true;
            decodeOption.InInputShareable = true;
            using (var image = BitmapFactory.DecodeFile(filePath, decodeOption))
            {
                if (image == null) return null;
                var ms = new MemoryStream();
                image.Compress(Bitmap.CompressFormat.Jpeg, 100, ms);
                var thumbnail = ms.ToArray();
                ms.Dispose();
                return thumbnail;
            }
        }

        public byte[] LoadImage(string filePath)
        {
            // Returns the raw bytes, or null when the file does not exist.
            return File.Exists(filePath) ? File.ReadAllBytes(filePath) : null;
        }

        /// <summary>
        /// Writes the resized image to filename and returns the same MemoryStream, left at its end
        /// after the copy; the caller owns and disposes it.
        /// </summary>
        public MemoryStream SaveImage(Stream stream, string filename, int maxSize, int quality)
        {
            using (var fileStream = System.IO.File.Create(filename))
            {
                var memoryStream = toImage(stream, maxSize, quality, out _, out _);
                memoryStream.Seek(0, SeekOrigin.Begin);
                memoryStream.CopyTo(fileStream);
                return memoryStream;
            }
        }

        /// <summary>
        /// Same resize as SaveImage, but it asks toImage for PNG output and returns nothing.
        /// </summary>
        public void SaveImageToPng(Stream stream, string filename, int maxSize, int quality)
        {
            using (var memoryStream = toImage(stream, maxSize, quality, out _, out _, Bitmap.CompressFormat.Png))
            using (var fileStream = System.IO.File.Create(filename))
            {
                memoryStream.Seek(0, SeekOrigin.Begin);
                memoryStream.CopyTo(fileStream);
            }
        }

        /// <summary>
        /// Replaces the stream's content in place with the image rotated by 90, 180 or 270 degrees;
        /// any other angle returns with the content unchanged. The stream must be seekable and
        /// writable, and any exception is swallowed.
        /// </summary>
        public void Rotate(Stream stream, int imgRotation)
        {
            try
            {
                if (stream.CanSeek)
                    stream.Seek(0, SeekOrigin.Begin);
                using (var bitmap = BitmapFactory.DecodeStream(stream))
                {
                    if (stream.CanSeek)
                        stream.Seek(0, SeekOrigin.Begin);
                    using (var matrix = new Matrix())
                    {
                        switch (imgRotation)
                        {
                            case 180:
                                matrix.PreRotate(180);
                                break;
                            case 90:
                                matrix.PreRotate(90);
                                break;
                            case 270:
                                matrix.PreRotate(270);
                                break;
                            default:
                                return;
                        }
                        using (var rotated = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false))
                        {
                            using (var s = rotated.ToStream())
                            {
                                if (s.CanSeek)
                                    s.Seek(0, SeekOrigin.Begin);
                                // SetLength(0) clears the old bytes first, so a shorter rotated
                                // image leaves no trailing data behind.
                                stream.SetLength(0);
                                s.CopyTo(stream);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        public void SetExifOrientation(Stream stream)
        {
            // ND
        }

        public MemoryStream SaveImageToShelter(Stream stream, string filename, int maxSize, int quality)
        {
            return SaveImage(stream, filename, maxSize, quality);
        }

        /// <summary>
        /// Copies toImage's result into a new buffer so the original can be disposed by the using
        /// block. The returned buffer is positioned at its end, and outWidth and outHeight hold the
        /// final pixel size.
        /// </summary>
        public MemoryStream Resize(Stream inImage, string extention, int maxSize, int quality, out int? outWidth, out int? outHeight)
        {
            using (var memoryStream = toImage(inImage, maxSize, quality, out outWidth, out outHeight))
            {
                var buffer = new MemoryStream();
                memoryStream.Seek(0, SeekOrigin.Begin);
                memoryStream.CopyTo(buffer);
                return buffer;
            }
        }

        /// <summary>
        /// permet de convertir un stream en image.
        /// </summary>
        /// <param name="fileStream">stream vers le fichier orig.</param>
        /// <param name="maxSize">dimension max de l'image en sortie.</param>
        /// <param name="quality">qualité de l'image en sortie.</param>
        /// <param name="outWidth">largeur de l'image en sortie.</param>
        /// <param name="outHeight">hauteur de l'image en sortie.</param>
        /// <param name="compressFormat">format de l'image en sortie.</param>
        /// <returns>L'image au format stream</returns>
        private MemoryStream toImage(Stream fileStream, int maxSize, int quality, out int? outWidth, out int? outHeight, Bitmap.CompressFormat compressFormat = null)
        {
            // A null format means JPEG; Bitmap.CompressFormat is a Java object and cannot be a
            // parameter's default value.
            compressFormat ??= Bitmap.CompressFormat.Jpeg;
            var decodeOption = new BitmapFactory.Options();
            decodeOption.InJustDecodeBounds = true;
            fileStream.Seek(0, SeekOrigin.Begin);
            BitmapFactory.DecodeStream(fileStream, null, decodeOption);
            var maxDimension = System.Math.Max(decodeOption.OutWidth, decodeOption.OutHeight);
            // A 4000x3000 source with maxSize 300 gives 13. Android applies the nearest lower
            // power of two, 8, which yields about 500x375.
            var sampleSize = (int)System.Math.Floor(maxDimension / (double)maxSize);
            if (sampleSize < 1)
                sampleSize = 1;
            var actualDecodeOption = new BitmapFactory.Options();
            actualDecodeOption.InSampleSize = sampleSize;
            fileStream.Seek(0, SeekOrigin.Begin);
            using (var source = BitmapFactory.DecodeStream(fileStream, null, actualDecodeOption))
            {
                // When sampling alone has brought the image within maxSize, it is encoded directly
                // at that size.
                if (System.Math.Max(source.Width, source.Height) <= maxSize)
                {
                    var ms = new MemoryStream();
                    outWidth = source.Width;
                    outHeight = source.Height;
                    source.Compress(compressFormat, quality, ms);
                    source.Recycle();
                    ms.Position = 0;
                    return ms;
                }
                if (AndroidContext.EmguAvailable)
                {
                    var image = source.ToImage<Bgr, byte>();

                    // Scaling by the smaller ratio keeps the aspect ratio. For 500x375 and maxSize
                    // 300 the ratios are 0.6 and 0.8, so the result is 300x225.
                    var widthRatio = (float)maxSize / image.Width;
                    var heightRatio = (float)maxSize / image.Height;
                    var minRatio = System.Math.Min(widthRatio, heightRatio);
                    var width = minRatio * image.Width;
                    var height = minRatio * image.Height;

                    // The float sizes are truncated, so the output may fall one pixel short of an
                    // exact fit.
                    outWidth = (int)width;
                    outHeight = (int)height;
                    using (var resizedImage = image.Resize((int)width, (int)height, Inter.Linear))
                    {
                        image.Dispose();
                        return new MemoryStream(resizedImage.ToJpegData(quality));
                    }
                }
                else
                {
                    // Resize may return source itself, which is why source is recycled and the
                    // resized bitmap disposed only when a distinct bitmap came back.
                    var resizedBitmap = source.Resize(maxSize);
                    var ms = new MemoryStream();
                    resizedBitmap.Compress(compressFormat, quality, ms);
                    outWidth = resizedBitmap.Width;
                    outHeight = resizedBitmap.Height;
                    resizedBitmap.Recycle();
                    if (resizedBitmap != source)
                    {
                        source.Recycle();
                        resizedBitmap.Dispose();
                    }

                    ms.Position = 0;
                    return ms;
                }
            }
        }

        /// <summary>
        /// Without Emgu the picture chooser is forced to the legacy camera view with Emgu disabled.
        /// Otherwise the camera mode comes from the connected user's CameraMode parameter.
        /// </summary>
        public void SetCameraMode()
        {
           if (!AndroidContext.EmguAvailable)
            {
                MvxPictureChooserTask.CameraModeView = "Legacy";
                MvxPictureChooserTask.DisableEmgu = true;
            }
            else
            {
                var user = ZendaNo.Resolve<ConnectedUser>();
                MvxPictureChooserTask.CameraModeView = user.GetParameter(UserParameters.CameraMode);
            }
        }
    }
}
