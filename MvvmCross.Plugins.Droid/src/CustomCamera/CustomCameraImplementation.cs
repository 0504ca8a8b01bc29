/*
 * Exposes the most recently constructed camera view, which every CustomCameraView stores in a
 * static slot from its constructor.
 */
namespace MvvmCross.Plugins.CustomCamera
{
    public class CustomCameraImplementation : ICustomCamera
    {
        public ICustomCameraView CustomCameraView 
        {
            get
            {
                return CustomCameraInstance.CustomCameraView;
            }
        }
    }

    internal static class CustomCameraInstance
    {
        internal static ICustomCameraView CustomCameraView { get; set; }

    }
}
