// Stands in for Android.Hardware (the legacy Camera API and the sensors) and Android.Hardware.Camera2 of Mono.Android.
// This machine has no camera: NumberOfCameras is 0 and Open fails as on a device without one; the sensors never fire.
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
        public static int NumberOfCameras => 0;
        public static Camera Open(int cameraId) => throw new Java.Lang.RuntimeException("Fail to connect to camera service");
        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo) => throw new Java.Lang.RuntimeException("Unknown camera ID");
        public Parameters GetParameters() => null;
        public void SetParameters(Parameters parameters) { }
        public void SetDisplayOrientation(int degrees) { }
        public void SetErrorCallback(IErrorCallback cb) { }
        public void SetPreviewTexture(SurfaceTexture surfaceTexture) { }
        public void StartPreview() { }
        public void StopPreview() { }
        public void Release() { }
        public void AutoFocus(IAutoFocusCallback cb) { }
        public void CancelAutoFocus() { }
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg) { }

        public class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; set; }
            public int Orientation { get; set; }
        }

        public class Parameters : Java.Lang.Object
        {
            public IList<Size> SupportedPictureSizes { get; } = new List<Size>();
            public IList<Size> SupportedPreviewSizes { get; } = new List<Size>();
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
