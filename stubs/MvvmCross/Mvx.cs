// Stands in for MvvmCross.Mvx: the static entry point to the IoC container that the setup creates.
namespace MvvmCross
{
    using MvvmCross.IoC;

    public static class Mvx
    {
        /// <summary>
        /// The container created by MvxIoCProvider.Initialize (done by the setup); null before that.
        /// </summary>
        public static IMvxIoCProvider IoCProvider { get; internal set; }
    }
}
