// Stands in for Emgu.CV (and its Android Bitmap extension). Emgu is not on this machine: as Emgu does when its native
// library (cvextern) cannot be loaded, CvInvoke.CheckLibraryLoaded() answers false and every image operation fails with
// DllNotFoundException; the callers check AndroidContext.EmguAvailable / MvxPictureChooserTask.DisableEmgu first.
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

    public class Image<TColor, TDepth> : IInputOutputArray, IDisposable where TColor : struct, IColor where TDepth : new()
    {
        public Image(Size size) => throw Native.Unavailable();
        public Image(int width, int height) => throw Native.Unavailable();
        public int Width => throw Native.Unavailable();
        public int Height => throw Native.Unavailable();
        public Size Size => throw Native.Unavailable();
        public Rectangle ROI { get => throw Native.Unavailable(); set => throw Native.Unavailable(); }
        public Image<TColor, TDepth> Resize(int width, int height, CvEnum.Inter interpolationType) => throw Native.Unavailable();
        public Image<TColor, TDepth> Rotate(double angle, TColor background, bool crop) => throw Native.Unavailable();
        public Image<TColor, TDepth> AddWeighted(Image<TColor, TDepth> img2, double alpha, double beta, double gamma) => throw Native.Unavailable();
        public Image<TColor, TDepth> Not() => throw Native.Unavailable();
        public byte[] ToJpegData(int quality = 95) => throw Native.Unavailable();
        public void Dispose() { }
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
            => throw Native.Unavailable();
    }
}

namespace Emgu.CV.Util
{
    public class VectorOfPoint : IInputOutputArray, IDisposable
    {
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
    public struct Bgr : IColor { public Bgr(double blue, double green, double red) { } }
    public struct Gray : IColor { public Gray(double intensity) { } }
    public struct Rgba : IColor { public Rgba(double red, double green, double blue, double alpha) { } }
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
