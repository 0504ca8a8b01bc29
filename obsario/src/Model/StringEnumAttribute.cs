using System;

namespace obsario.Model
{
    /// <summary>
    /// Marks a static class of string constants used as an enumeration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class StringEnumAttribute : System.Attribute
    {
    }
}
