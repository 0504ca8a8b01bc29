// Stands in for MvvmCross namespaces the code imports but takes no type from (the Messenger,
// Connectivity and PictureChooser plugins, Localization): each needs one type so that it exists.
namespace MvvmCross.Plugin.Messenger
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Plugin.Connectivity
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Plugin.PictureChooser
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Localization
{
    internal static class NamespaceAnchor
    {
    }
}
