using System;

namespace obsario.Attributes
{
    /// <summary>
    /// Leaves a type out of the TypeScript model generation.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class SkipTypeScriptGenerationAttribute : Attribute
    {
    }

    /// <summary>
    /// Leaves a type out of the TypeScript resource generation.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class SkipTypeScriptResourceGenerationAttribute : Attribute
    {
    }

    /// <summary>
    /// Leaves a property out of the TypeScript model generation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SkipTypeScriptPropertyAttribute : Attribute
    {
    }

    /// <summary>
    /// Time allowed to a web-service call, in milliseconds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class TimeoutAttribute : Attribute
    {
        public int Milliseconds { get; }

        public TimeoutAttribute(int milliseconds)
        {
            Milliseconds = milliseconds;
        }
    }

    /// <summary>
    /// HTTP verb of a web-service call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ActionAttribute : Attribute
    {
        public string Verb { get; }

        public ActionAttribute(string verb)
        {
            Verb = verb;
        }
    }

    /// <summary>
    /// Names how the error context of a manager method is resolved.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ErrorContextResolverAttribute : Attribute
    {
        public string Context { get; }

        public ErrorContextResolverAttribute(string context = null)
        {
            Context = context;
        }
    }
}
