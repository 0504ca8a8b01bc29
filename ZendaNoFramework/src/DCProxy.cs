/*
 * Wraps a DCObject-derived instance in a remoting transparent proxy so that each call passes
 * through Invoke. Invoke builds the interceptors that match the called method and runs their
 * OnInvoke hooks. It then calls the real instance through a cached invoker delegate, runs the
 * OnComplete hooks, and packs the result or exception into a ReturnMessage. The delegate cache is
 * static, shared by all proxies and keyed by MethodInfo.
 */
using ZendaNoFramework.Interceptor;
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Reflection;
using System.Collections.Generic;
using ZendaNoFramework.Collections.Concurrent;

namespace ZendaNoFramework
{
    public interface IDCProxy
    {
        object GetUnwrapped();
    }

    /// <summary>
    /// Shape of the cached invokers: they take the target instance and an argument array and return
    /// the method's result.
    /// </summary>
    internal delegate object FastInvokeHandler(object target, object [] paramters);

    internal class DCProxy : RealProxy,IDCProxy
    {
        private readonly object _instance;
        private readonly DCSettings settings;
        private readonly IDCContainer container;
        private static ConcurrentDictionary<MethodInfo, FastInvokeHandler> invokeHandlers = new ConcurrentDictionary<MethodInfo, FastInvokeHandler>();

        /// <summary>
        /// The real object comes from createRootInstance, which skips the DCObject check, so the
        /// wrapped instance is not itself proxied and its calls do not loop back into Invoke.
        /// </summary>
        private DCProxy(IDCContainer container, DCSettings settings) : base(settings.ImplementationType)
        {
            var instanceCreator = ((IDCContainerInternal)container).InstanceCreator as DCInstanceCreator;

            _instance = instanceCreator.createRootInstance(settings);

            this.settings = settings;
            this.container = container;
        }
        
        internal static object _Create(IDCContainer container, DCSettings settings)
        {
            return new DCProxy(container, settings).GetTransparentProxy();
        }

        public override ObjRef CreateObjRef(Type requestedType)
        {
            return base.CreateObjRef(requestedType);
        }
        public object GetUnwrapped()
        {
            return _instance;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var methodCall = (IMethodCallMessage)msg;
            var method = (MethodInfo)methodCall.MethodBase;

            bool hasIntercepter = false;
            List<IInterceptor> interceptors = null;

            if(settings.InterceptorSettings.Count > 0)
            {
                interceptors = new List<IInterceptor>();
                foreach(var setting in settings.InterceptorSettings)
                {
                    // Matching is by name only, so every overload of a selected method is
                    // intercepted as well.
                    if(setting.InterceptedMethods.Any(m => m.Name == method.Name))
                    {
                        IInterceptor interceptor = null;
                        if(setting.constructor != null)
                        {
                            interceptor = setting.constructor();
                        }
                        else
                        {
                            // Interceptors are created anew for each call; when Arguments is null,
                            // Activator uses the parameterless constructor.
                            interceptor = (IInterceptor)Activator.CreateInstance(setting.InterceptorType, setting.Arguments);
                        }
                        
                        // Interceptors that derive from DCObject receive the container before
                        // injection runs.
                        if (DCInstanceCreator.interceptType.IsAssignableFrom(setting.InterceptorType))
                        {
                            (interceptor as IDCObject).DC = container;
                        }
                        container.PerformInjection(interceptor);
                        interceptors.Add(interceptor);
                    }
                }

                hasIntercepter = interceptors.Any();
            }
                
            try
            {
                if (hasIntercepter)
                {
                    // OnInvoke hooks run in registration order before the target method; if one
                    // throws, the remaining hooks and the target are skipped and the exception is
                    // returned as the call's result.
                    interceptors.ForEach(i => i.OnInvoke(method, methodCall.Args));
                }
                object[] args = methodCall.Args;
                object response = getHandler(method).Invoke(_instance, args);


                // OnComplete runs only when the target method returns normally.
                if (hasIntercepter)
                {
                    interceptors.ForEach(i => i.OnComplete(method, methodCall.Args));
                }

                return new ReturnMessage(response, args, args.Length, methodCall.LogicalCallContext, methodCall);
            }
            catch (Exception e)
            {
                // Reflection-based invocation wraps target exceptions in
                // TargetInvocationException, and unwrapping it gives the caller the original
                // exception.
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    return new ReturnMessage(e.InnerException, msg as IMethodCallMessage);
                }
                else
                {
                    return new ReturnMessage(e, msg as IMethodCallMessage);
                }
            }
        }

        /// <summary>
        /// Builds the invoker once per MethodInfo and reuses it afterwards; TryAdd ignores a second
        /// add for the same key.
        /// </summary>
        private static FastInvokeHandler getHandler(MethodInfo mi)
        {
            if(!invokeHandlers.ContainsKey(mi))
            {
                invokeHandlers.TryAdd(mi, FastInvoke.GetMethodInvoker(mi));
            }

            return invokeHandlers[mi];
        }
    }
}
