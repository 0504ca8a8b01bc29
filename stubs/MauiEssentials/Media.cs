// Stands in for the Microsoft.Maui.Media namespace of Essentials: obsario.Mobile.Core imports it but calls none of its members.
namespace Microsoft.Maui.Media
{
    internal static class NamespaceMarker
    {
    }
}
