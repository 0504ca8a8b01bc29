// Stands in for Emgu.CV (and its Android Bitmap extension). Emgu's OpenCV library (cvextern) is not on this machine:
// CvInvoke.CheckLibraryLoaded() answers false and the OpenCV functions (CvInvoke, contour vectors) fail with
// DllNotFoundException, as Emgu does without its native library; the callers check AndroidContext.EmguAvailable /
// MvxPictureChooserTask.DisableEmgu first. Image<,> itself is a pixel buffer over SkiaSharp (Bitmap.ToImage, Resize,
// Rotate, AddWeighted, Not, ToJpegData work), since the cloud OCR path uses it without that check.
using System;
using System.Drawing;

namespace Emgu.CV
{
    static class Native
    {
        internal static Exception Unavailable() => new DllNotFoundException("Unable to load shared library 'cvextern'");
    }

    public interface IInputArray { }
    public interface IOutputArray : IInputArray { }
    public interface IInputOutputArray : IOutputArray { }

    public class Mat : IInputOutputArray, IDisposable
    {
        public Mat() { }
        public void Dispose() { }
    }

    /// <summary>
    /// An image buffer over SkiaSharp (Gray images hold one 8-bit channel, the others RGBA): the
    /// pixel operations the app does on it work; the OpenCV functions (CvInvoke) do not.
    /// </summary>
    public class Image<TColor, TDepth> : IInputOutputArray, IDisposable where TColor : struct, IColor where TDepth : new()
    {
        internal SkiaSharp.SKBitmap Sk;

        static SkiaSharp.SKColorType ColorType => typeof(TColor) == typeof(Structure.Gray) ? SkiaSharp.SKColorType.Gray8 : SkiaSharp.SKColorType.Rgba8888;

        internal Image(SkiaSharp.SKBitmap bitmap)
        {
            if (bitmap.ColorType == ColorType)
            {
                Sk = bitmap;
                return;
            }
            Sk = new SkiaSharp.SKBitmap(bitmap.Width, bitmap.Height, ColorType, SkiaSharp.SKAlphaType.Opaque);
            using (var canvas = new SkiaSharp.SKCanvas(Sk))
                canvas.DrawBitmap(bitmap, 0, 0);
        }

        public Image(Size size) : this(size.Width, size.Height) { }

        public Image(int width, int height)
        {
            Sk = new SkiaSharp.SKBitmap(width, height, ColorType, SkiaSharp.SKAlphaType.Opaque);
            Sk.Erase(SkiaSharp.SKColors.Black);
        }

        public int Width => Sk.Width;
        public int Height => Sk.Height;
        public Size Size => new Size(Sk.Width, Sk.Height);
        /// <summary>The region of interest; the whole image until one is set.</summary>
        public Rectangle ROI { get => roi ?? new Rectangle(0, 0, Width, Height); set => roi = value; }
        /// <summary>
        /// Only stored here: Resize, Rotate, AddWeighted, Not and ToJpegData read the whole bitmap
        /// and ignore it, whereas Emgu's image operations act on the region of interest once one is
        /// set.
        /// </summary>
        Rectangle? roi;

        public Image<TColor, TDepth> Resize(int width, int height, CvEnum.Inter interpolationType)
        {
            // Area and Lanczos4 fall to SkiaSharp's Mitchell cubic resampler here, as Cubic does,
            // unlike Emgu, where Area and Lanczos4 run OpenCV's own area and Lanczos
            // interpolation.
            var sampling = interpolationType == CvEnum.Inter.Nearest ? new SkiaSharp.SKSamplingOptions(SkiaSharp.SKFilterMode.Nearest)
                : interpolationType == CvEnum.Inter.Linear ? new SkiaSharp.SKSamplingOptions(SkiaSharp.SKFilterMode.Linear)
                : new SkiaSharp.SKSamplingOptions(SkiaSharp.SKCubicResampler.Mitchell);
            return new Image<TColor, TDepth>(Sk.Resize(new SkiaSharp.SKImageInfo(width, height, ColorType, SkiaSharp.SKAlphaType.Opaque), sampling));
        }

        /// <summary>Turns the image by angle degrees (counter-clockwise, as Emgu does); without crop the result grows to hold it all.</summary>
        public Image<TColor, TDepth> Rotate(double angle, TColor background, bool crop)
        {
            double radians = angle * Math.PI / 180;
            int width = crop ? Width : (int)Math.Round(Math.Abs(Width * Math.Cos(radians)) + Math.Abs(Height * Math.Sin(radians)));
            int height = crop ? Height : (int)Math.Round(Math.Abs(Width * Math.Sin(radians)) + Math.Abs(Height * Math.Cos(radians)));
            var result = new SkiaSharp.SKBitmap(width, height, ColorType, SkiaSharp.SKAlphaType.Opaque);
            using (var canvas = new SkiaSharp.SKCanvas(result))
            {
                canvas.Clear(background is Structure.IHasColor c ? c.ToSKColor() : SkiaSharp.SKColors.White);
                canvas.Translate(width / 2f, height / 2f);
                canvas.RotateDegrees((float)-angle);
                canvas.DrawBitmap(Sk, -Width / 2f, -Height / 2f);
            }
            return new Image<TColor, TDepth>(result);
        }

        /// <summary>Each channel becomes this × alpha + img2 × beta + gamma, kept within 0..255.</summary>
        public Image<TColor, TDepth> AddWeighted(Image<TColor, TDepth> img2, double alpha, double beta, double gamma)
        {
            var a = Sk.Bytes;
            var b = img2.Sk.Bytes;
            var result = new byte[a.Length];
            int bpp = Sk.BytesPerPixel;
            for (int i = 0; i < a.Length; i++)
                result[i] = bpp == 4 && i % 4 == 3 ? a[i] : (byte)Math.Max(0, Math.Min(255, Math.Round(a[i] * alpha + b[i] * beta + gamma)));
            return FromBytes(result);
        }

        /// <summary>The image with every colour channel inverted.</summary>
        public Image<TColor, TDepth> Not()
        {
            var a = Sk.Bytes;
            int bpp = Sk.BytesPerPixel;
            var result = new byte[a.Length];
            for (int i = 0; i < a.Length; i++)
                result[i] = bpp == 4 && i % 4 == 3 ? a[i] : (byte)(255 - a[i]);
            return FromBytes(result);
        }

        Image<TColor, TDepth> FromBytes(byte[] pixels)
        {
            var bitmap = new SkiaSharp.SKBitmap(Width, Height, ColorType, SkiaSharp.SKAlphaType.Opaque);
            System.Runtime.InteropServices.Marshal.Copy(pixels, 0, bitmap.GetPixels(), pixels.Length);
            return new Image<TColor, TDepth>(bitmap);
        }

        public byte[] ToJpegData(int quality = 95)
        {
            using (var data = Sk.Encode(SkiaSharp.SKEncodedImageFormat.Jpeg, quality))
                return data.ToArray();
        }

        public void Dispose() { Sk?.Dispose(); Sk = null; }
    }

    public interface IColor { }

    public static class CvInvoke
    {
        public static bool CheckLibraryLoaded() => false;
        public static void CvtColor(IInputArray src, IOutputArray dst, CvEnum.ColorConversion code, int dstCn = 0) => throw Native.Unavailable();
        public static void GaussianBlur(IInputArray src, IOutputArray dst, Size ksize, double sigmaX, double sigmaY = 0, CvEnum.BorderType borderType = CvEnum.BorderType.Default) => throw Native.Unavailable();
        public static Mat GetStructuringElement(CvEnum.ElementShape shape, Size ksize, Point anchor) => throw Native.Unavailable();
        public static double Threshold(IInputArray src, IOutputArray dst, double threshold, double maxValue, CvEnum.ThresholdType thresholdType) => throw Native.Unavailable();
        public static void MorphologyEx(IInputArray src, IOutputArray dst, CvEnum.MorphOp operation, IInputArray kernel, Point anchor, int iterations, CvEnum.BorderType borderType, Structure.MCvScalar borderValue) => throw Native.Unavailable();
        public static void FindContours(IInputOutputArray image, IOutputArray contours, IOutputArray hierarchy, CvEnum.RetrType mode, CvEnum.ChainApproxMethod method, Point offset = default) => throw Native.Unavailable();
        public static double ContourArea(IInputArray contour, bool oriented = false) => throw Native.Unavailable();
        public static Rectangle BoundingRectangle(IInputArray points) => throw Native.Unavailable();
        public static void AdaptiveThreshold(IInputArray src, IOutputArray dst, double maxValue, CvEnum.AdaptiveThresholdType adaptiveType, CvEnum.ThresholdType thresholdType, int blockSize, double param1) => throw Native.Unavailable();
        public static void DrawContours(IInputOutputArray image, IInputArray contours, int contourIdx, Structure.MCvScalar color, int thickness = 1, CvEnum.LineType lineType = CvEnum.LineType.EightConnected) => throw Native.Unavailable();
        public static void ApproxPolyDP(IInputArray curve, IOutputArray approxCurve, double epsilon, bool closed) => throw Native.Unavailable();
        public static bool IsContourConvex(IInputArray contour) => throw Native.Unavailable();
    }

    public static class BitmapExtension
    {
        public static Image<TColor, TDepth> ToImage<TColor, TDepth>(this Android.Graphics.Bitmap bitmap) where TColor : struct, IColor where TDepth : new()
            => new Image<TColor, TDepth>(bitmap.ToSKBitmap());
    }
}

namespace Emgu.CV.Util
{
    public class VectorOfPoint : IInputOutputArray, IDisposable
    {
        /// <summary>
        /// Works here and stays empty, unlike Emgu, whose constructor already needs cvextern; Size
        /// is 0 and ToArray gives an empty array.
        /// </summary>
        public VectorOfPoint() { }
        public VectorOfPoint(Point[] values) => throw Native.Unavailable();
        public int Size => 0;
        public Point[] ToArray() => new Point[0];
        public void Dispose() { }
    }

    public class VectorOfVectorOfPoint : IInputOutputArray, IDisposable
    {
        public VectorOfVectorOfPoint() { }
        public int Size => 0;
        public VectorOfPoint this[int index] => throw new IndexOutOfRangeException();
        public void Push(VectorOfPoint value) => throw Native.Unavailable();
        public void Push(VectorOfVectorOfPoint value) => throw Native.Unavailable();
        public void Dispose() { }
    }
}

namespace Emgu.CV.Structure
{
    internal interface IHasColor { SkiaSharp.SKColor ToSKColor(); }
    public struct Bgr : IColor, IHasColor
    {
        readonly double b, g, r;
        public Bgr(double blue, double green, double red) { b = blue; g = green; r = red; }
        SkiaSharp.SKColor IHasColor.ToSKColor() => new SkiaSharp.SKColor((byte)r, (byte)g, (byte)b);
    }
    public struct Gray : IColor, IHasColor
    {
        readonly double v;
        public Gray(double intensity) { v = intensity; }
        SkiaSharp.SKColor IHasColor.ToSKColor() => new SkiaSharp.SKColor((byte)v, (byte)v, (byte)v);
    }
    public struct Rgba : IColor, IHasColor
    {
        readonly double r, g, b, a;
        public Rgba(double red, double green, double blue, double alpha) { r = red; g = green; b = blue; a = alpha; }
        SkiaSharp.SKColor IHasColor.ToSKColor() => new SkiaSharp.SKColor((byte)r, (byte)g, (byte)b, (byte)a);
    }
    public struct MCvScalar { public MCvScalar(double v0, double v1, double v2) { V0 = v0; V1 = v1; V2 = v2; } public double V0, V1, V2; }
}

namespace Emgu.CV.CvEnum
{
    public enum Inter { Nearest = 0, Linear = 1, Cubic = 2, Area = 3, Lanczos4 = 4 }
    public enum ColorConversion { Bgr2Gray = 6, Rgba2Gray = 11 }
    public enum ThresholdType { Binary = 0, BinaryInv = 1, Otsu = 8 }
    public enum AdaptiveThresholdType { MeanC = 0, GaussianC = 1 }
    public enum MorphOp { Erode = 0, Dilate = 1, Open = 2, Close = 3 }
    public enum BorderType { Constant = 0, Replicate = 1, Default = 4 }
    public enum ElementShape { Rectangle = 0, Cross = 1, Ellipse = 2 }
    public enum RetrType { External = 0, List = 1 }
    public enum ChainApproxMethod { ChainApproxNone = 1, ChainApproxSimple = 2 }
    public enum LineType { Filled = -1, EightConnected = 8, FourConnected = 4, AntiAlias = 16 }
}
