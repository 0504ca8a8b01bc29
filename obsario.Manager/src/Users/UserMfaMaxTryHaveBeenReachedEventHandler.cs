/*
 * Emails a user who has reached the maximum number of MFA attempts, telling the mail service
 * whether that user signs in through SSO. The handler loads the user named in the event and stops
 * quietly when none is found. It then works out the SSO status and passes the user's id, culture,
 * address and that flag to the mail service.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.Mfas;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;

namespace obsario.Manager.Users
{
    public class UserMfaMaxTryHaveBeenReachedEventHandler : IDomainEventHandler<UserMfaMaxTryHaveBeenReachedDomainEvent>
    {
        private readonly IUserProvider userProvider;
        private readonly IMailService mailService;
        private readonly IGalratixAuthProvider galratixAuthProvider;
        private readonly IApplicationProvider applicationProvider;
        private readonly IGlobalSettingsService globalSettingsService;

        public UserMfaMaxTryHaveBeenReachedEventHandler(
            IUserProvider userProvider,
            IMailService mailService,
            IGalratixAuthProvider galratixAuthProvider,
            IApplicationProvider applicationProvider,
            IGlobalSettingsService globalSettingsService
        )
        {
            this.userProvider = userProvider;
            this.mailService = mailService;
            this.galratixAuthProvider = galratixAuthProvider;
            this.applicationProvider = applicationProvider;
            this.globalSettingsService = globalSettingsService;
        }

        public async Task Handle(UserMfaMaxTryHaveBeenReachedDomainEvent notification, CancellationToken cancellationToken)
        {
            var user = userProvider.GetUser(notification.UserId);
            if (user == null)
            {
                // An unknown user id ends handling with no mail and no error.
                return;
            }

            var userUseSso = await getSsoStatusForUser(user.AccountID, user.GalratixID, user.UseSsoAuthMode);

            mailService.SendMfaMaxTryReachedMessageAsync(user.ID, user.Culture, user.Mail, userUseSso);
        }

        /// <summary>
        /// When the Galratix auth feature is on and the user has a Galratix id, the auth method decides
        /// alone: only "Saml" counts as SSO.
        /// </summary>
        private async Task<bool> getSsoStatusForUser(int accountId, System.Guid? userGalratixId, bool userUseSso)
        {
            if (globalSettingsService.Value.Features.UseGalratixAuth && userGalratixId.HasValue)
            {
                var authMethod = await galratixAuthProvider.GetAuthMethodAsync(userGalratixId.Value);
                // The comparison is exact and case-sensitive, so any other method string,
                // including null, means not SSO.
                return authMethod == "Saml";
            }

            // Otherwise SSO needs both at least one identity provider on the account and the
            // user's own SSO flag; a flagged user on an account with no providers counts as not
            // SSO.
            return applicationProvider.GetIdentityProviders(accountId).Any() && userUseSso;
        }
    }
}
