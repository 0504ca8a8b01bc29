/*
 * Fluent registration helpers that attach interceptors to DCSettings and set how each interceptor
 * picks its methods. InterceptedBy appends a new interception entry. InterceptAllCall and the
 * InterceptAttribute overloads change only the most recently appended entry, so they must follow
 * the InterceptedBy call they qualify. Each call ends with refreshInterception, which recomputes
 * the method lists and rejects types that do not derive from DCObject. The DCSettingsList
 * overloads apply the same steps to every setting in the list.
 */
using ZendaNoFramework.Interceptor;
using System.Linq;
using System;
using System.Linq.Expressions;


namespace ZendaNoFramework
{
    public static class DCInterceptionExtentions
    {
        /// <summary>
        /// DCProxy later passes args to Activator.CreateInstance as the interceptor constructor's
        /// arguments, once for each intercepted call.
        /// </summary>
        public static IDCSettings InterceptedBy<T>(this IDCSettings settings,params object [] args) where T : IInterceptor
        {
            (settings as DCSettings).interceptorSettings.Add(new DCInterceptionSettings(typeof(T),args));
            (settings as DCSettings).refreshInterception();
            return settings;
        }


        /// <summary>
        /// Switches the last entry to intercept every runtime method of the implementation type
        /// except those declared on System.Object.
        /// </summary>
        public static IDCSettings InterceptAllCall(this IDCSettings settings)
        {
            (settings as DCSettings).InterceptorSettings.Last().interceptionType = InterceptionType.AllMethod;
            (settings as DCSettings).refreshInterception();
            return settings;
        }
        /// <summary>
        /// Selects attribute mode for the last entry and keeps its current attribute type, which is
        /// InterceptAttribute unless changed.
        /// </summary>
        public static IDCSettings InterceptAttribute(this IDCSettings settings)
        {
            (settings as DCSettings).InterceptorSettings.Last().interceptionType = InterceptionType.Attribute;
            (settings as DCSettings).refreshInterception();
            return settings;
        }
        public static IDCSettings InterceptAttribute<T>(this IDCSettings settings) where T : Attribute
        {
            (settings as DCSettings).InterceptorSettings.Last().interceptionType = InterceptionType.Attribute;
            (settings as DCSettings).InterceptorSettings.Last().attributeType = typeof(T);
            (settings as DCSettings).refreshInterception();
            return settings;
        }
        /// <summary>
        /// The factory replaces Activator construction, and DCProxy calls it once per intercepted
        /// call; typeof(IInterceptor) only fills the type slot.
        /// </summary>
        public static IDCSettings InterceptedBy(this IDCSettings settings,Func<IInterceptor> constructor)
        {
            (settings as DCSettings).interceptorSettings.Add(new DCInterceptionSettings(typeof(IInterceptor),null) { constructor = constructor });
            (settings as DCSettings).refreshInterception();
            return settings;
        }


        /// <summary>
        /// Settings are changed one at a time, so if a type fails the DCObject check the exception
        /// leaves the earlier settings already changed.
        /// </summary>
        public static DCSettingsList InterceptedBy<T>(this DCSettingsList settings,params object[] args) where T : IInterceptor
        {
            foreach(var setting in settings.Settings)
            {
                InterceptedBy<T>(setting , args);
            }
            return settings;
        }


        public static DCSettingsList InterceptAllCall(this DCSettingsList settings)
        {
            foreach (var setting in settings.Settings)
            {
                (setting as DCSettings).InterceptorSettings.Last().interceptionType = InterceptionType.AllMethod;
                (setting as DCSettings).refreshInterception();
            }
            return settings;
        }
        public static DCSettingsList InterceptAttribute(this DCSettingsList settings)
        {
            foreach (var setting in settings.Settings)
            {
                (setting as DCSettings).InterceptorSettings.Last().interceptionType = InterceptionType.Attribute;
                (setting as DCSettings).refreshInterception();
            }
            return settings;
        }
        public static DCSettingsList InterceptAttribute<T>(this DCSettingsList settings) where T : Attribute
        {
            foreach (var setting in settings.Settings)
            {
                (setting as DCSettings).InterceptorSettings.Last().interceptionType = InterceptionType.Attribute;
                (setting as DCSettings).InterceptorSettings.Last().attributeType = typeof(T);
                (setting as DCSettings).refreshInterception();
            }
            return settings;
        }
        /// <summary>
        /// All settings share the same factory delegate.
        /// </summary>
        public static DCSettingsList InterceptedBy(this DCSettingsList settings, Func<IInterceptor> constructor)
        {
            foreach (var setting in settings.Settings)
            {
                (setting as DCSettings).interceptorSettings.Add(new DCInterceptionSettings(typeof(IInterceptor), null) { constructor = constructor });
                (setting as DCSettings).refreshInterception();
            }
            return settings;
        }



    }
}
