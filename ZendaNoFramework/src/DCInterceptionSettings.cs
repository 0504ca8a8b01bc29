/*
 * Holds one interceptor registration: how the interceptor is made (a type plus constructor
 * arguments, or a factory), how its target methods are selected, and the method list that
 * DCSettings.refreshInterception fills in.
 */
using ZendaNoFramework.Interceptor;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZendaNoFramework
{
    internal class DCInterceptionSettings
    {
        internal Type attributeType;
        internal Type interceptorType;
        internal InterceptionType interceptionType;
        internal List<MethodInfo> interceptedMethods;
        internal object[] arguments;
        internal Func<IInterceptor> constructor;

        internal Type InterceptorType
        {
            get { return interceptorType; }
        }
        internal List<MethodInfo> InterceptedMethods
        {
            get { return interceptedMethods; }
        }
        internal object[] Arguments
        {
            get { return arguments; }
        }
       
        
        /// <summary>
        /// The defaults are attribute mode keyed on InterceptAttribute with no factory, so a plain
        /// InterceptedBy call intercepts only methods marked [Intercept].
        /// </summary>
        internal DCInterceptionSettings(Type interceptorType, params object[] args)
        {
            this.interceptorType = interceptorType;
            this.interceptionType = InterceptionType.Attribute;
            this.interceptedMethods = new List<MethodInfo>();
            this.attributeType = typeof(InterceptAttribute);
            this.arguments = args;
            this.constructor = null;
        }
    }
}
