/*
 * Formats a user's amounts through services resolved from a container, and adds a ForEach over any
 * sequence that runs an action on each item.
 */
using ZendaNoFramework;
using obsario.Model;
using System;
using System.Collections.Generic;

namespace obsario.Manager
{
    public static class ExtentionsService
    {
        public static string Amount(this UserModel user, decimal? amount, string currency = "")
        {
            // A null or empty currency falls back to the sigle of the user's own DeviseID.
            if (string.IsNullOrEmpty(currency))
                currency = ZendaNo.DefaultContainer.Resolve<IAppManager>().GetDevise(user.DeviseID).Sigle;
            return ZendaNo.DefaultContainer.Resolve<In2fContext>().FormatAmount(user, amount, currency);
        }

        /// <summary>
        /// Same as the overload above, but resolves both services from the supplied container
        /// instead of the default one.
        /// </summary>
        public static string Amount(this UserModel user, IDCContainer dc, decimal? amount, string currency = "")
        {
            if (string.IsNullOrEmpty(currency))
                currency = dc.Resolve<IAppManager>().GetDevise(user.DeviseID).Sigle;
            return dc.Resolve<In2fContext>().FormatAmount(user, amount, currency);
        }

        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
        {
            foreach (T item in enumeration)
            {
                action(item);
            }
            // Returning the same sequence lets calls chain; it is enumerated here and again by any
            // later use.
            return enumeration;
        }
    }
}
