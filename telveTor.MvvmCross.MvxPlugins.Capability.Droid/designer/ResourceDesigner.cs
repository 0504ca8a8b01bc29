// Stands in for _Microsoft.Android.Resource.Designer, the assembly the Android build generates from the library's res/
// folder (there is none here): the plugin names no resource of its own.
namespace _Microsoft.Android.Resource.Designer
{
    public partial class ResourceConstant
    {
    }

    public partial class Resource : ResourceConstant
    {
    }
}
