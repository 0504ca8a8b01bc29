namespace telveTor.Droid.ResourceViewModel
{
    // The namespace of the library's resource-backed view model helpers; the app imports it
    // without using one of its types, and C# needs a type for the namespace to exist.
    internal static class NamespaceAnchor
    {
    }
}
