/*
 * Default marker for attribute-mode interception; it can be repeated and is inherited by
 * overriding methods.
 */
using System;

namespace ZendaNoFramework
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class InterceptAttribute : Attribute
    {
    }
}
