// Stands in for MvvmCross.UI.IMvxNativeColor (the platform turns a System.Drawing.Color into its own colour).
namespace MvvmCross.UI
{
    public interface IMvxNativeColor
    {
        object ToNative(System.Drawing.Color color);
    }
}
