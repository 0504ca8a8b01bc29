// Stands in for MvvmCross.PreserveAttribute (linker hint; nothing is trimmed here).
using System;

namespace MvvmCross
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
