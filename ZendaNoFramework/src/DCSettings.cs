/*
 * Registration settings that also carry the interceptor entries for one implementation type.
 * refreshInterception checks that intercepted types derive from DCObject and rebuilds each entry's
 * method list from the current type. Changes made through the extension methods therefore take
 * effect as soon as they are made.
 */
using ZendaNoFramework.Interceptor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZendaNoFramework
{
    public class DCSettings : DCCoreSettings
    {
        internal List<DCInterceptionSettings> interceptorSettings;

        internal void refreshInterception()
        {
            var implType = this.ImplementationType.GetTypeInfo();
            if(interceptorSettings.Count > 0 && !DCInstanceCreator.interceptType.IsAssignableFrom(implType))
            {
                throw new InvalidCastException("Intercepted Types must inherit from " + DCInstanceCreator.interceptType.Name + " : " + this.ImplementationType.Name);
            }

            foreach(var setting in interceptorSettings)
            {
                // Lists are rebuilt rather than appended, so repeated refreshes do not duplicate
                // methods.
                setting.interceptedMethods.Clear();

                if (setting.interceptionType == InterceptionType.Attribute)
                {
                    // Attribute mode takes only methods declared directly on the implementation
                    // type, so marked methods inherited from base classes are not selected.
                    foreach(var method in this.ImplementationType.GetRuntimeMethods().Where(m => m.GetCustomAttributes(setting.attributeType, true).Any() && m.DeclaringType == ImplementationType).ToList())
                    {    
                        setting.interceptedMethods.Add(method);
                    }
                }
                else
                {
                    // All-method mode includes inherited methods and excludes only those declared
                    // on System.Object.
                    foreach(var method in this.ImplementationType.GetRuntimeMethods().Where(m => m.DeclaringType != typeof(System.Object)).ToList())
                    {
                        setting.interceptedMethods.Add(method);
                    }
                }
            }
        }

        internal List<DCInterceptionSettings> InterceptorSettings
        {
            get { return interceptorSettings; }
        }

        public DCSettings()
        {
            interceptorSettings = new List<DCInterceptionSettings>();
        }
    }
}
