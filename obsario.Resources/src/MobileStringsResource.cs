/*
 * Binds the MobileStrings type to a LocalizableResourceProvider through the base constructor,
 * adding no other behavior.
 */
using drasaVik.Resources.Localizable;

namespace obsario.Resources
{
    public class MobileStringsResource : LocalizableResourceProvider
{
        public MobileStringsResource()
            : base(typeof(MobileStrings))
        {
            
        }
    }
}
