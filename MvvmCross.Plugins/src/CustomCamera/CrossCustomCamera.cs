/*
 * Exposes one process-wide camera through a lazily built instance. Current reads the lazy value
 * and throws when the factory yields null. The factory here returns null, so callers get the
 * NotImplementedException built by the helper below.
 */
using System;

namespace MvvmCross.Plugins.CustomCamera
{
    public class CrossCustomCamera
    {
        /// <summary>
        /// PublicationOnly lets racing threads each run the factory but keeps the first result
        /// published, and an exception thrown by the factory is not cached.
        /// </summary>
        static Lazy<ICustomCamera> Implementation = new Lazy<ICustomCamera>(() => createCustomCamera(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Gets the platform implementation of the custom camera.
        /// </summary>
        public static ICustomCamera Current
        {
            get
            {
                var ret = Implementation.Value;
                if (ret == null)
                {
                    throw NotImplementedInReferenceAssembly();
                }
                return ret;
            }
        }

        static ICustomCamera createCustomCamera()
        {
            return null;
        }

        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly.  You should reference the NuGet package from your main application project in order to reference the platform-specific implementation.");
        }
    }
}
