using System.Threading.Tasks;
using obsario.Mobile.Core.WebServices;

namespace obsario.Mobile.Core.Helpers
{
    public partial class SyncMobileHelper
    {
        /// <summary>
        /// Asks the Services API for a new mobile token when the stored one expires within five
        /// minutes (the check SyncHandler makes before each sync); false when none could be had.
        /// </summary>
        public async Task<bool> RefreshAuthToken()
        {
            try
            {
                await DC.Resolve<SyncHandler>().ensureAuthTokenValidity();
            }
            catch (WebServiceException)
            {
                return false;
            }

            return IsAuthTokenValid();
        }
    }
}
