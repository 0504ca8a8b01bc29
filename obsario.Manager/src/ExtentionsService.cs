namespace obsario.Manager
{
    using System;
    using System.Collections.Generic;
    using obsario.Model;
    using obsario.Services;


    public static class ExtentionsService
    {

        /// <summary>
        /// Formats an amount for the user, resolving IAppManager and In2fContext from the resolver
        /// on every call.
        /// </summary>
        public static string Amount(this UserModel user, IDependencyResolverService dependencyResolver, decimal? amount, string currency = "")
        {
            // A null or empty currency falls back to the Sigle of the user's DeviseID.
            if (String.IsNullOrEmpty(currency))
            {
                currency = dependencyResolver.Resolve<IAppManager>().GetDevise(user.DeviseID, false).Sigle;
            }

            return dependencyResolver.Resolve<In2fContext>().FormatAmount(user, amount, currency, false, "Default", "0.00");
        }

        /// <summary>
        /// Runs the action eagerly over every item and returns the same sequence, so a lazy source
        /// is enumerated again by later consumers.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
        {
            foreach (T item in enumeration)
            {
                action(item);
            }
            return enumeration;
        }
    }


}
