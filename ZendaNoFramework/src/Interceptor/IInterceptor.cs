/*
 * The hook contract DCProxy calls around each intercepted method, plus the internal enum that
 * chooses how methods are selected.
 */
using System;
using System.Reflection;

namespace ZendaNoFramework.Interceptor
{
    public interface IInterceptor : IDisposable
    {
        void OnInvoke(MethodInfo methodInfo, object[] args);
        void OnComplete(MethodInfo methodInfo, object[] args);
    }
}

namespace ZendaNoFramework
{
    internal enum InterceptionType
    {
        Attribute,
        AllMethod,
    }
}
