// The telveTor PDF namespaces that the callers name in `using` lines but that hold none of the types
// they use. A namespace is seen from another assembly only through a type it holds, so each one
// holds an internal marker.
namespace telveTor.Pdf.Data { internal static class NamespaceMarker { } }
namespace telveTor.Pdf.PCL { internal static class NamespaceMarker { } }
namespace telveTor.Pdf.Writer { internal static class NamespaceMarker { } }
namespace telveTor.Pdf.Drawing { internal static class NamespaceMarker { } }
namespace telveTor.Pdf.Graphics { internal static class NamespaceMarker { } }
namespace telveTor.Pdf.Util { internal static class NamespaceMarker { } }
namespace telveTor.Pdf.Pcl.Enums { internal static class NamespaceMarker { } }
namespace telveTor.Pdf.Pcl.Resources.EmbededFonts { internal static class NamespaceMarker { } }
namespace telveTor.PDF2Document { internal static class NamespaceMarker { } }
