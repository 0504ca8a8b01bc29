using System;

namespace MvvmCross.Plugins.CustomCamera
{
    /// <summary>
    /// The Android build of CrossCustomCamera: Current is the implementation over the camera view
    /// on screen (the portable build in MvvmCross.Plugins has none and throws).
    /// </summary>
    public class CrossCustomCamera
    {
        static Lazy<ICustomCamera> Implementation = new Lazy<ICustomCamera>(() => createCustomCamera(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        public static ICustomCamera Current
        {
            get { return Implementation.Value; }
        }

        static ICustomCamera createCustomCamera()
        {
            return new CustomCameraImplementation();
        }
    }
}
