namespace drasaVik.Resources.Localizable {
    /// <summary>
    /// Binds lookups to the obsarioApp resources.
    /// </summary>
    public class obsarioAppResource : drasaVik.Resources.Localizable.LocalizableResourceProvider {

        public obsarioAppResource() : base(typeof(obsario.Resources.obsarioApp)) {
        }
    }
}
