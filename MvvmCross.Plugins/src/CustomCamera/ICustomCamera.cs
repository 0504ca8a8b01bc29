/*
 * Declares the camera contract: ICustomCamera hands out a single view, whose properties hold the
 * camera choice, orientation and size limits, and TakePicture reports its result through
 * callbacks.
 */
namespace MvvmCross.Plugins.CustomCamera
{
    public interface ICustomCamera
    {
        ICustomCameraView CustomCameraView { get; }
    }

    public interface ICustomCameraView
    {
        CameraSelection SelectedCamera { get; set; }

        CameraOrientation CameraOrientation { get; set; }
        
        int MaxPreviewHeight { get; set; }

        int MaxPreviewWidth { get; set; }

        int MaxPictureHeight { get; set; }
        

        void TakePicture(System.Action<string> callback, System.Action onTaken);

        void Start(CameraSelection selectedCamera = CameraSelection.Back, bool flash = false);

        void Stop();

        void Reset();
    }

    public enum CameraSelection
    {
        None,
        Front,
        Back,
        /// <summary>
        /// Rear is an alias, so Rear equals Back and both select the same camera.
        /// </summary>
        Rear = Back
    }

    public enum CameraOrientation
    {
        /// <summary>
        /// None and Rotation0 share the value 0, so they compare equal and a name lookup of 0 may
        /// return either one.
        /// </summary>
        None = 0,
        Automatic = -1,
        Rotation0 = 0,
        Rotation90 = 90,
        Rotation180 = 180,
        Rotation270 = 270,
        Undefined = -2,
        Landscape = 1,
        Portrait = 2,
        LandscapeReverse = 3,
        PortraitReverse = 4,
        LandscapeHorizontal = 5,
        LandscapeHorizontalFlip = 6
    }
}
