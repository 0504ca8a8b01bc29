// Stands in for Android.Hardware (the legacy Camera API and the sensors) and Android.Hardware.Camera2 of Mono.Android.
// The phone has one back camera (sensor mounted upright): what its lens sees is the image file the host hands it
// (Camera.Scene), and TakePicture gives that picture as JPEG data. The sensors never fire; Camera2 lists no camera.
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace Android.Hardware
{
    public enum CameraFacing { Back = 0, Front = 1 }
    public enum CameraError { Unknown = 1, ServerDied = 100 }
    public enum SensorType { Accelerometer = 1, Gyroscope = 4 }
    public enum SensorDelay { Fastest = 0, Game = 1, Ui = 2, Normal = 3 }
    public enum SensorStatus { Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }

    public class Camera : Java.Lang.Object
    {
        static Camera opened;
        Parameters parameters;

        /// <summary>The image file in front of the lens (the host hands it), or null.</summary>
        public static string Scene { get; set; }

        /// <summary>The camera an app holds open, else null.</summary>
        public static Camera Opened => opened;

        public bool Previewing { get; private set; }

        public static int NumberOfCameras => 1;

        public static Camera Open(int cameraId)
        {
            if (cameraId != 0)
                throw new Java.Lang.RuntimeException("Unknown camera ID");
            if (opened != null)
                throw new Java.Lang.RuntimeException("Fail to connect to camera service");
            return opened = new Camera();
        }

        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            if (cameraId != 0)
                throw new Java.Lang.RuntimeException("Unknown camera ID");
            cameraInfo.Facing = CameraFacing.Back;
            cameraInfo.Orientation = 0;
        }

        public Parameters GetParameters()
        {
            if (parameters == null)
            {
                parameters = new Parameters { HorizontalViewAngle = 66f, PictureFormat = ImageFormatType.Jpeg };
                foreach (var (w, h) in new[] { (4000, 3000), (1920, 1080), (1600, 1200), (1280, 720) })
                    parameters.SupportedPictureSizes.Add(new Size(this, w, h));
                foreach (var (w, h) in new[] { (1920, 1080), (1440, 1080), (1280, 720), (640, 480) })
                    parameters.SupportedPreviewSizes.Add(new Size(this, w, h));
                parameters.SupportedFocusModes.Add("auto");
                parameters.SupportedFocusModes.Add("continuous-picture");
                parameters.SupportedFlashModes.Add("off");
                parameters.SupportedFlashModes.Add("torch");
            }
            return parameters;
        }

        public void SetParameters(Parameters parameters) { this.parameters = parameters; }
        public void SetDisplayOrientation(int degrees) { }
        public void SetErrorCallback(IErrorCallback cb) { }
        public void SetPreviewTexture(SurfaceTexture surfaceTexture) { }
        public void StartPreview() { Previewing = true; }
        public void StopPreview() { Previewing = false; }
        public void Release() { Previewing = false; if (opened == this) opened = null; }
        /// <summary>
        /// Success is reported at once in this stub; on a device the callback comes later and may
        /// report failure.
        /// </summary>
        public void AutoFocus(IAutoFocusCallback cb) { cb?.OnAutoFocus(true, this); }
        public void CancelAutoFocus() { }

        /// <summary>The shutter: the scene's picture, as JPEG data, goes to the jpeg callback; the preview stops as on a device.</summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
            if (!Previewing || Scene == null)
                throw new Java.Lang.RuntimeException("takePicture failed");
            byte[] data;
            using (var image = SkiaSharp.SKBitmap.Decode(Scene) ?? throw new Java.Lang.RuntimeException("takePicture failed"))
            using (var encoded = image.Encode(SkiaSharp.SKEncodedImageFormat.Jpeg, 100))
                data = encoded.ToArray();
            Previewing = false;
            // Here the raw callback is never called and the other callbacks run before TakePicture
            // returns; Android also calls raw, and it delivers all of them later.
            shutter?.OnShutter();
            jpeg?.OnPictureTaken(data, this);
        }

        public class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; set; }
            public int Orientation { get; set; }
        }

        public class Parameters : Java.Lang.Object
        {
            public IList<Size> SupportedPictureSizes { get; } = new List<Size>();
            public IList<Size> SupportedPreviewSizes { get; } = new List<Size>();
            /// <summary>
            /// These two ignore the size in this stub; on Android it becomes the picture or preview
            /// size the camera uses.
            /// </summary>
            public void SetPictureSize(int width, int height) { }
            public void SetPreviewSize(int width, int height) { }
            public float HorizontalViewAngle { get; set; }
            public IList<string> SupportedFlashModes { get; } = new List<string>();
            public string FlashMode { get; set; }
            public IList<string> SupportedColorEffects { get; } = new List<string>();
            public string ColorEffect { get; set; }
            public IList<string> SupportedAntibanding { get; } = new List<string>();
            public string Antibanding { get; set; }
            public IList<string> SupportedSceneModes { get; } = new List<string>();
            public string SceneMode { get; set; }
            public IList<Java.Lang.Integer> SupportedPictureFormats { get; } = new List<Java.Lang.Integer>();
            public ImageFormatType PictureFormat { get; set; }
            public int MaxNumFocusAreas { get; set; }
            public int MaxNumMeteringAreas { get; set; }
            public IList<string> SupportedFocusModes { get; } = new List<string>();
            public string FocusMode { get; set; }
            public IList<Area> FocusAreas { get; set; }
            public IList<Area> MeteringAreas { get; set; }
        }

        public class Size : Java.Lang.Object
        {
            public Size(Camera outer, int w, int h) { Width = w; Height = h; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class Area : Java.Lang.Object
        {
            public Area(Rect rect, int weight) { Rect = rect; Weight = weight; }
            public Rect Rect { get; }
            public int Weight { get; }
        }

        public interface IShutterCallback { void OnShutter(); }
        public interface IPictureCallback { void OnPictureTaken(byte[] data, Camera camera); }
        public interface IAutoFocusCallback { void OnAutoFocus(bool success, Camera camera); }
        public interface IErrorCallback { void OnError(CameraError error, Camera camera); }
    }

    public interface ISensorEventListener
    {
        void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    public class Sensor : Java.Lang.Object { public SensorType Type { get; set; } }

    public class SensorEvent : Java.Lang.Object
    {
        public Sensor Sensor { get; set; }
        public IList<float> Values { get; set; }
    }

    public class SensorManager : Java.Lang.Object
    {
        public const float StandardGravity = 9.80665f;
        public Sensor GetDefaultSensor(SensorType type) => null;
        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay delay) => sensor != null;
        public void UnregisterListener(ISensorEventListener listener) { }
    }
}

namespace Android.Hardware.Camera2
{
    public class CameraManager : Java.Lang.Object
    {
        public string[] GetCameraIdList() => new string[0];
    }
}
