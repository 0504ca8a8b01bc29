/*
 * Holds at most one pending app link. Set replaces it, while Process returns it and clears it so
 * each link is handed out once.
 */
namespace obsario.Mobile.Core.Helpers.Linking
{
    public class AppLinkHandler
    {
        private IAppLink appLink;

        public bool HasAppLinkToProcess => appLink != null;

        public void Set(IAppLink appLink)
        {
            this.appLink = appLink;
        }

        public IAppLink Process()
        {
            IAppLink linkToProceed = appLink;

            Clear();

            return linkToProceed;
        }

        public void Clear()
        {
            appLink = null;
        }

        public string GetAppLinkType()
        {
            return appLink?.Type;
        }
    }
}
