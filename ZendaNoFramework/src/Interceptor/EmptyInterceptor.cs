/*
 * An interceptor whose hooks and Dispose do nothing, for use where an IInterceptor is required but
 * no behaviour is wanted.
 */
using System.Reflection;

namespace ZendaNoFramework.Interceptor
{
    public sealed class EmptyInterceptor : IInterceptor
    {
        public void OnInvoke(MethodInfo methodInfo, object[] args)
        {
        }
        public void OnComplete(MethodInfo methodInfo, object[] args)
        {
        }
        public void Dispose()
        {
        }
    }
}
