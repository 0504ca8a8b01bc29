// Stand-in for the namespaces of the Mivoza.Pdf SDK whose types the program never calls but names in
// `using` lines (the SDK core is absent from Mivoza.Pdf). A namespace is seen from another assembly only
// through a type it holds, so each one holds an internal marker.
namespace Mivoza.Pdf.Core
{
    /// <summary>Stands in for the SDK's PDF name table: the names the kept Mivoza.Pdf files pass on.</summary>
    internal static class PdfNames
    {
        public const string DeviceRGB = "/DeviceRGB";
    }
}
namespace Mivoza.Pdf.Core.Cos { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.Entities { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.LowLevel { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.TypeFaces.TrueType { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.Tables { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.Style { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.Resources { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.Actions { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.Annotations { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.Pcl { internal static class NamespaceMarker { } }
namespace Mivoza.Pdf.Graphics.Fonts.TrueType { internal static class NamespaceMarker { } }
