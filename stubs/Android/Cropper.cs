// Stands in for the CanHub image cropper (Com.Canhub.Cropper): the crop view holds the picture, its crop rectangle and
// rotation, and crops it (SkiaSharp through Android.Graphics.Bitmap) into the uri it is given.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace Com.Canhub.Cropper
{
    public class CropImageView : FrameLayout
    {
        Bitmap bitmap;
        IOnSetImageUriCompleteListener setImageListener;
        IOnCropImageCompleteListener cropListener;
        public CropImageView(Context context) : base(context) { }
        public CropImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Rect CropRect { get; set; }
        public bool AutoZoomEnabled { get; set; }
        public bool FixedAspectRatio { get; private set; }
        public bool MultiTouchEnabled { get; private set; }
        public CropShape Shape { get; private set; }
        public int RotatedDegrees { get; private set; }
        public void SetOnSetImageUriCompleteListener(IOnSetImageUriCompleteListener listener) { setImageListener = listener; }
        public void SetOnCropImageCompleteListener(IOnCropImageCompleteListener listener) { cropListener = listener; }
        public void SetFixedAspectRatio(bool fixedAspectRatio) { FixedAspectRatio = fixedAspectRatio; }
        public void SetCropShape(CropShape shape) { Shape = shape; }
        public void SetGuidelines(Guidelines guidelines) { }
        public void SetScaleType(ScaleType scaleType) { }
        public void SetMultiTouchEnabled(bool enabled) { MultiTouchEnabled = enabled; }
        public void SetImageBitmap(Bitmap bmp) { bitmap = bmp; CropRect = bmp == null ? null : new Rect(0, 0, bmp.Width, bmp.Height); }
        /// <summary>
        /// The image loads and the listener fires before this method returns. The library loads the
        /// image on a background task.
        /// </summary>
        public void SetImageUriAsync(Android.Net.Uri uri)
        {
            try { SetImageBitmap(BitmapFactory.DecodeFile(uri.Path)); setImageListener?.OnSetImageUriComplete(this, uri, null); }
            catch (IOException e) { setImageListener?.OnSetImageUriComplete(this, uri, new Java.Lang.Exception(e.Message)); }
        }
        public void RotateImage(int degrees)
        {
            if (bitmap == null) return;
            var m = new Matrix();
            m.PostRotate(degrees);
            SetImageBitmap(Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, m, true));
            RotatedDegrees = (RotatedDegrees + degrees) % 360;
        }
        /// <summary>
        /// The crop runs synchronously and does not use the requested width, height or size
        /// options. The library crops on a background task.
        /// </summary>
        public void CroppedImageAsync(Bitmap.CompressFormat saveCompressFormat, int saveCompressQuality, int reqWidth, int reqHeight, RequestSizeOptions options, Android.Net.Uri customOutputUri)
        {
            var rect = CropRect ?? new Rect(0, 0, bitmap.Width, bitmap.Height);
            var cropped = Bitmap.CreateBitmap(bitmap, rect.Left, rect.Top, rect.Width(), rect.Height());
            CropResult result;
            try
            {
                using (var fs = File.Create(customOutputUri.Path)) cropped.Compress(saveCompressFormat, saveCompressQuality, fs);
                result = new CropResult(cropped, customOutputUri, null);
            }
            catch (IOException e) { result = new CropResult(null, customOutputUri, new Java.Lang.Exception(e.Message)); }
            cropListener?.OnCropImageComplete(this, result);
        }

        public sealed class CropShape : Java.Lang.Object { CropShape(string n) { Value = n; } public static CropShape Rectangle { get; } = new CropShape("RECTANGLE"); public static CropShape Oval { get; } = new CropShape("OVAL"); }
        public sealed class Guidelines : Java.Lang.Object { Guidelines(string n) { Value = n; } public static Guidelines Off { get; } = new Guidelines("OFF"); public static Guidelines On { get; } = new Guidelines("ON"); }
        public sealed class ScaleType : Java.Lang.Object { ScaleType(string n) { Value = n; } public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER"); public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP"); }
        public sealed class RequestSizeOptions : Java.Lang.Object { RequestSizeOptions(string n) { Value = n; } public static RequestSizeOptions None { get; } = new RequestSizeOptions("NONE"); }

        public class CropResult : Java.Lang.Object
        {
            public CropResult(Bitmap bitmap, Android.Net.Uri uriContent, Java.Lang.Exception error) { Bitmap = bitmap; UriContent = uriContent; Error = error; }
            public Bitmap Bitmap { get; }
            public Android.Net.Uri UriContent { get; }
            public Java.Lang.Exception Error { get; }
            public bool IsSuccessful => Error == null;
        }

        public interface IOnSetImageUriCompleteListener { void OnSetImageUriComplete(CropImageView view, Android.Net.Uri uri, Java.Lang.Exception error); }
        public interface IOnCropImageCompleteListener { void OnCropImageComplete(CropImageView view, CropResult result); }
    }
}
