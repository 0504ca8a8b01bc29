namespace obsario.Mobile.Core.Bindings
{
    // Imported by a view for the mobile core's bindings, none of which it uses; C# needs a type
    // for the namespace to exist.
    internal static class NamespaceAnchor
    {
    }
}
