/*
 * Mails notice of a newly received balance account report to the account's notification recipients
 * when a report-received domain event is handled. In production only monthly reports trigger mail,
 * while other environments mail for every frequency. This matches the cases in which the report
 * manager generates a PDF. A balance account that cannot be found is traced as an error and
 * nothing is sent.
 */
using System.Threading;
using System.Threading.Tasks;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;

namespace obsario.Manager.CardIssuing.BalanceAccounts
{
	public sealed class SendMailToAdminWhenReportReceivedEventHandler : IDomainEventHandler<BalanceAccountReportReceivedDomainEvent>
	{
		private readonly IMailService mailService;
		private readonly IBalanceAccountProvider balanceAccountProvider;
		private readonly ICardIssuingTraceService traceService;
		private readonly IGlobalSettings globalSettings;

		public SendMailToAdminWhenReportReceivedEventHandler(IMailService mailService, IBalanceAccountProvider balanceAccountProvider, ICardIssuingTraceService traceService, IGlobalSettingsService globalSettingsService)
		{
			this.mailService = mailService;
			this.balanceAccountProvider = balanceAccountProvider;
			this.traceService = traceService;
			this.globalSettings = globalSettingsService.Value;
		}

		public async Task Handle(BalanceAccountReportReceivedDomainEvent notification, CancellationToken cancellationToken)
		{
			if(globalSettings.CardIssuing.IsProduction && notification.Frequency != "Monthly")
			{
				// For production, only monthly reports are sent to account holder
				// For test environments, reports are daily and monthly : send mail for both
				traceService.Info($"BalanceAccountAvailableReportEventHandler: sending mail not required for report with id {notification.BalanceAccountReportId}");
				return;
			}
			
			var balanceAccount = await balanceAccountProvider.GetByIdAsync(notification.BalanceAccountId);
			if (balanceAccount == null)
			{
				traceService.Error($"BalanceAccountAvailableReportEventHandler: BalanceAccount with id {notification.BalanceAccountId} not found");
				return;
			}
			// The provider is given the CanAccessIssuedCardsBalanceAccounts name to select
			// recipients. Each recipient gets one mail in that recipient's own culture, and an
			// empty list sends nothing.
			var reportRecipients = await balanceAccountProvider.RetrieveNotificationRecipientsAsync(balanceAccount, "CanAccessIssuedCardsBalanceAccounts");
			
			foreach (var recipient in reportRecipients)
			{
				mailService.SendBalanceAccountAvailableReport(recipient.Culture, recipient.Mail, balanceAccount.Name, notification.ReportDate);
			}
		}
	}
}
