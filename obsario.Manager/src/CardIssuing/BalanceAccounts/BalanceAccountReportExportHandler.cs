/*
 * Turns a received balance account report into pending export attempts, one per export format the
 * account has activated for FTP delivery at the report's frequency. Handle loads the account and
 * the report, and logs an error and stops if either is missing. It then looks up an activated
 * option for the old format and for CFONB120. A new attempt with status None is saved for each
 * option found, so each event records zero, one or two attempts.
 */
using MediatR;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.BalanceAccounts
{
    public sealed class BalanceAccountReportExportHandler : IDomainEventHandler<BalanceAccountReportReceivedDomainEvent>, INotificationHandler<BalanceAccountReportReceivedDomainEvent>
    {
        private readonly IBalanceAccountProvider balanceAccountProvider;
        private readonly ICardIssuingTraceService traceService;
        private readonly IBalanceAccountReportExportAttemptProvider balanceAccountReportExportAttemptProvider;
        private readonly IClockService clockService;
        private readonly IBalanceAccountReportProvider balanceAccountReportProvider;

        public BalanceAccountReportExportHandler(IBalanceAccountProvider balanceAccountProvider,
                                                    IBalanceAccountReportProvider balanceAccountReportProvider,
                                                    ICardIssuingTraceService traceService,
                                                    IBalanceAccountReportExportAttemptProvider balanceAccountReportExportAttemptProvider,
                                                    IClockService clockService)
        {
            this.balanceAccountReportExportAttemptProvider = balanceAccountReportExportAttemptProvider;
            this.balanceAccountReportProvider = balanceAccountReportProvider;
            this.balanceAccountProvider = balanceAccountProvider;
            this.traceService = traceService;
            this.clockService = clockService;
        }

        public async Task Handle(BalanceAccountReportReceivedDomainEvent notification, CancellationToken cancellationToken)
        {
            var balanceAccount = await this.balanceAccountProvider.GetByIdAsync(notification.BalanceAccountId);

            if (balanceAccount is null)
            {
                this.traceService.Error($"{nameof(BalanceAccountReportExportHandler)}: balanceAccount with id {notification.BalanceAccountId} not found");
                return;
            }

            var balanceAccountReport = await this.balanceAccountReportProvider.GetReportAsync(notification.BalanceAccountReportId);

            if (balanceAccountReport is null)
            {
                this.traceService.Error($"{nameof(BalanceAccountReportExportHandler)}: balanceAccountReport with id {notification.BalanceAccountReportId} not found");
                return;
            }

            BalanceAccountExportOptionModel oldTypeActivatedExportOption = GetExportOption(balanceAccount, balanceAccountReport, IssuedCardExportType.OldType);
            BalanceAccountExportOptionModel cfonb120ActivatedExportOption = GetExportOption(balanceAccount, balanceAccountReport, IssuedCardExportType.CFONB120);

            // With no matching option, the handler logs at info level and returns without saving
            // anything.
            if (oldTypeActivatedExportOption is null && cfonb120ActivatedExportOption is null)
            {
                this.traceService.Info($"{nameof(BalanceAccountReportExportHandler)}: no export options ftp activated found for balanceAccount {notification.BalanceAccountId}");
                return;
            }

             // The two checks are independent, so an account with both formats active gets two
             // attempts, the old format first.
             if (oldTypeActivatedExportOption != null)
			{
				await SaveAttemptAsync(notification, IssuedCardReportType.OldFormatBalanceAccountReport);
			}

			if (cfonb120ActivatedExportOption != null)
			{
				await SaveAttemptAsync(notification, IssuedCardReportType.CFONB120BalanceAccounntReport);
			}
		}

        private async Task SaveAttemptAsync(BalanceAccountReportReceivedDomainEvent notification, IssuedCardReportType exportType)
        {
            // Each attempt is stamped with the clock service's UTC time, starts at status None,
            // and refers to the report only by its id.
            await this.balanceAccountReportExportAttemptProvider.SaveAsync(
                   new BalanceAccountReportExportAttemptModel
                   {
                       Type = exportType,
                       CreationDate = clockService.GetUtcNow(),
                       BalanceAccountReportId = notification.BalanceAccountReportId,
                       Status = IssuedCardExportReportStatus.None,
                   });
        }

        /// <summary>
        /// An option matches only if it has the requested type, is activated, has FTP enabled and
        /// covers the report frequency. "Daily" needs IsDaily and "Monthly" needs IsMonthly, and
        /// any other frequency matches nothing. A null options list yields null. SingleOrDefault
        /// throws if more than one option matches, so each type may have at most one matching
        /// entry.
        /// </summary>
        static private BalanceAccountExportOptionModel GetExportOption(BalanceAccountModel balanceAccount, BalanceAccountReportModel balanceAccountReport, IssuedCardExportType exportType)
        {
            return balanceAccount.BalanceAccountConfiguration.BalanceAccountExportOptions?.SingleOrDefault(ba =>
                        ba.ExportType == exportType
                        && ba.IsActivated
                        && ba.IsFTPActivated
                        && ((balanceAccountReport.Frequency == "Daily" && ba.IsDaily) || (balanceAccountReport.Frequency == "Monthly" && ba.IsMonthly)));
        }
    }
}
