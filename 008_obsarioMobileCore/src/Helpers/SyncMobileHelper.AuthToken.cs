using System.Threading.Tasks;
using obsario.Mobile.Core.WebServices;

namespace obsario.Mobile.Core.Helpers
{
    public partial class SyncMobileHelper
    {
        /// <summary>
        /// Asks the Services API for a new mobile token when the stored one expires within five
        /// minutes (the check SyncHandler makes before each sync).
        /// </summary>
        public Task RefreshAuthToken() => DC.Resolve<SyncHandler>().ensureAuthTokenValidity();
    }
}
