using System;

namespace obsario.Attributes
{
    /// <summary>
    /// Leaves a class, or the named properties, out of model comparison.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SkipComparisonAttribute : Attribute
    {
        public string Properties { get; }

        public SkipComparisonAttribute(string properties = null)
        {
            Properties = properties;
        }
    }

    /// <summary>
    /// Compares a class member by member, going deep into the named property (one attribute per
    /// property), except the ignored properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class DeepComparableAttribute : Attribute
    {
        public string PropertyName { get; }
        public string[] IgnoredProperties { get; set; }

        public DeepComparableAttribute(string propertyName = null)
        {
            PropertyName = propertyName;
        }
    }

    /// <summary>
    /// Names the method that compares a member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ComparisonMethodAttribute : Attribute
    {
        public string MethodName { get; }

        public ComparisonMethodAttribute(string methodName)
        {
            MethodName = methodName;
        }
    }

    /// <summary>
    /// Names the member a property is compared with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class CompareToAttribute : Attribute
    {
        public string PropertyName { get; }

        public CompareToAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }
    }

    /// <summary>
    /// Names the custom methods called during comparison.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class CallCustomMethodsAttribute : Attribute
    {
        public string Methods { get; }

        public CallCustomMethodsAttribute(string methods)
        {
            Methods = methods;
        }
    }

    /// <summary>
    /// A member compared only when it is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class OptionalComparisonAttribute : Attribute
    {
    }
}
