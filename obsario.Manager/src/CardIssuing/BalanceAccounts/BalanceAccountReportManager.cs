/*
 * Stores incoming balance account statement reports and serves them back as PDF, camt.053 XML or
 * CFONB 120 files. ProcessNewReportReceivedAsync resolves the balance account and reads summary
 * figures from the ISO 20022 XML stream. It then stores either a generated PDF plus the XML, or
 * the XML alone, and records a report model that points at the stored document. The download
 * methods resolve that document to a file path. The camt.053 path rewrites the stored XML before
 * returning it, and the CFONB path parses that rewritten XML and joins it with card transactions
 * from the provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Iso20022.Contracts.Camt05300102;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;

namespace obsario.Manager.CardIssuing.BalanceAccounts
{
	public class BalanceAccountReportManager : BaseManager, IBalanceAccountReportManager
	{
		private readonly IDocumentManager docManager;
		private readonly IReceiptProviderService receiptProvider;
		private readonly IFileSystemService fileSystemService;
		private readonly ICardIssuingTraceService traceService;
		private readonly IBalanceAccountReportProvider balanceAccountReportProvider;
		private readonly IBalanceAccountProvider balanceAccountProvider;
		private readonly IBankToCustomerService bankToCustomerService;
		private readonly ConnectedUser connectedUser;
		private readonly ICardTransactionProvider cardTransactionProvider;
		private readonly IAppManager appManager;
		private readonly IGlobalSettings globalSettings;

		public BalanceAccountReportManager(IDocumentManager docManager, IReceiptProviderService receiptProvider, IFileSystemService fileSystemService, ICardIssuingTraceService traceService, IBalanceAccountReportProvider balanceAccountReportProvider, IBalanceAccountProvider balanceAccountProvider, IBankToCustomerService bankToCustomerService, ConnectedUser connectedUser, ICardTransactionProvider cardTransactionProvider, IAppManager appManager, IGlobalSettingsService globalSettingsService)
		{
			this.docManager = docManager;
			this.receiptProvider = receiptProvider;
			this.fileSystemService = fileSystemService;
			this.traceService = traceService;
			this.balanceAccountReportProvider = balanceAccountReportProvider;
			this.balanceAccountProvider = balanceAccountProvider;
			this.bankToCustomerService = bankToCustomerService;
			this.connectedUser = connectedUser;
			this.cardTransactionProvider = cardTransactionProvider;
			this.appManager = appManager;
			// The settings object is taken once here; its CardIssuing.IsProduction flag picks the
			// storage branch in ProcessNewReportReceivedAsync.
			this.globalSettings = globalSettingsService.Value;
		}

		public async Task ProcessNewReportReceivedAsync(BalanceAccountReportEventReceived reportEventReceived)
		{
			var balanceAccount = await balanceAccountProvider.GetByAccountHolderIdAsync(reportEventReceived.ExternalAccountHolderId);
			// An unknown account holder ends processing with a warning only: no document or report
			// is stored and no exception reaches the caller.
			if (balanceAccount==null)
			{
				traceService.Warning($"BalanceAccountManager.ProcessNewReportReceivedAsync: BalanceAccountModel with account holder id {reportEventReceived.ExternalAccountHolderId} not found");
				return;
			}

			var balanceReportInformations = _GetInformationFromXml(reportEventReceived.FileContent);
			// Deserializing consumes the stream, so rewinding it to the start lets the PDF
			// generation and document storage below read the whole XML again.
			reportEventReceived.FileContent.Position = 0;
			var reportDate = reportEventReceived.ReportEndDate();
			DocumentModel doc = null;
			// A monthly report, or any report outside production, gets a generated PDF stored
			// alongside its XML. In production, a report with another frequency, for example
			// daily, is stored only as its camt.053 XML.
			if (balanceReportInformations.Frequency == "Monthly" || !globalSettings.CardIssuing.IsProduction)
			{
				// The report file received is an xml sent in the ISO20022 format. But it misses some information and is formatted
				// In order to be able to send a report to the account holder, we need to generate a pdf from this xml by calling Adyen API BankToCustomer
				// the Adyen generated XML document is then stored so it can be used later to generate other formats such as CAMT.053 and CFONB120
				using (var adyenGeneratedPdfReport = bankToCustomerService.GenerateReportAsPdf(reportEventReceived.FileContent, connectedUser.Culture,
			   reportEventReceived.ExternalBalanceAccountId))
				{
					// Storage happens inside the using block so the generated PDF stream is still
					// open while the document manager reads it.
					doc = docManager.AddBalanceAccountPdfReport(adyenGeneratedPdfReport, reportEventReceived.FileContent, reportDate, balanceAccount.Id);
				}
			}
			else
			{
				doc = docManager.AddBalanceAccountCamt053Report(reportEventReceived.FileContent, reportDate, balanceAccount.Id);
			}


			// Create receives the document from whichever branch ran, so the stored report points
			// at either the PDF document or the camt.053-only document.
			var balanceAccountReport =
				BalanceAccountReportModel.Create(balanceAccount.Id, reportEventReceived, doc, balanceReportInformations, reportDate);
			await balanceAccountReportProvider.AddOrUpdateReportAsync(balanceAccountReport);
		}
		
		
		/// <summary>
		/// The three query methods delegate unchanged to the report provider.
		/// </summary>
		public Task<List<BalanceAccountReportItem>> GetReportsAsync(int balanceAccountId)
			=> balanceAccountReportProvider.GetReportsAsync(balanceAccountId);
		
		public Task<List<BalanceAccountReportLineModel>> GetReportLinesAsync(int balanceAccountId, BalanceAccountBankStatementsQueryOptions options) 
			=> balanceAccountReportProvider.GetReportLinesAsync(balanceAccountId, options);
		
		public Task<int> GetReportLinesCountAsync(int balanceAccountId, BalanceAccountBankStatementsQueryOptions options) 
			=> balanceAccountReportProvider.GetReportLinesCountAsync(balanceAccountId, options);

		/// <summary>
		/// The existence check accepts a path with or without a ".pdf" suffix, and the read uses
		/// the suffixed path when only that one exists.
		/// </summary>
		public async Task<byte[]> GetBankStatementPdfReportBlob(int reportId)
		{
			var report = await balanceAccountReportProvider.GetReportWithPrivilegeAsync(reportId);
			var document = docManager.Get(report.DocumentID);
			// filename stays empty when the document is missing, but the null test below
			// short-circuits and throws before any file check uses it.
			string filename = String.Empty;
			if (document != null)
			{
				filename = receiptProvider.NativePathOrDefault(document);
			}

			if (document == null || (!File.Exists(filename) && !File.Exists(filename + ".pdf")))
			{
				throw new obsarioException("Document not found");
			}

			if (!File.Exists(filename))
			{
				filename += ".pdf";
			}

			return fileSystemService.Read(filename, false);
		}
		
		public async Task<byte[]> GetBankStatementCamtReportBlobAsync(int reportId)
		{
			var report = await balanceAccountReportProvider.GetReportWithPrivilegeAsync(reportId);
			// The synchronous overload is shared with deserializeDocument, so the CFONB export
			// works from the same rewritten XML.
			return GetBankStatementCamtReportBlob(report);
		}

		public byte[] GetBankStatementCamtReportBlob(BalanceAccountReportModel report)
		{
			if (report == null) throw new obsarioException("Report not found");

			var doc = docManager.Get(report.DocumentID);
			if (doc == null)
			{
				throw new obsarioException("Document not found");
			}

			var fileName = receiptProvider.NativePathOrDefault(doc).Replace(".pdf", ".xml"); // zip file contains xml (camt05300102), pdf (retrocompatibility), both have same base name
			if (!fileSystemService.FileExists(fileName, false))
			{
				traceService.Error($"Cannot find xml file for document {doc.ID}: {fileName}");
			}

			var adyenCamtXmlByteArray = fileSystemService.Read(fileName, false);
			// The returned bytes are the re-serialized document after the related-party and
			// balance-date rewrites, not the file as stored.
			return  modifyAndConvertCamt053XmlToByteArray(adyenCamtXmlByteArray,report.BalanceAccountExternalId);
		}

		public async Task<byte[]> GetBankStatementCfonbReportBlobAsync(int reportId)
		{
			var report = await balanceAccountReportProvider.GetReportWithPrivilegeAsync(reportId); 
			// The account comes from the report's BalanceAccountId, and its ExternalId keys the
			// card transaction lookup.
			var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(report.BalanceAccountId);
			return GetBankStatementCfonbReportBlob(report, balanceAccount);
		}

		public byte[] GetBankStatementCfonbReportBlob(BalanceAccountReportModel report, BalanceAccountModel balanceAccount)
		{
			if (report == null) throw new obsarioException("Report not found");

			// Only the first statement of the document is exported; its balances and entries come
			// from the camt.053 XML already rewritten by GetBankStatementCamtReportBlob.
			var statement = deserializeDocument(report).BkToCstmrStmt.Stmt[0];
			var transactions = getCardTransactions(balanceAccount.ExternalId, statement);

			var generator = new BalanceAccountReportCfonb120Generator(appManager);
			var cfonb = generator.GenerateCfonb120Report(statement, transactions, balanceAccount, report.Frequency);
			return System.Text.Encoding.UTF8.GetBytes(cfonb);
		}

		private Document deserializeDocument(BalanceAccountReportModel report)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Document));
			using (var xmlMemoryStream = new MemoryStream(GetBankStatementCamtReportBlob(report)))
			{
				return (Document) serializer.Deserialize(xmlMemoryStream);
			}
		}
		
		
		private IEnumerable<CardTransactionReportInfo> getCardTransactions(string BalanceAccountExternalId, AccountStatement2 statement)
		{
			// Get related card transactions
			if (statement.Ntry == null) return new List<CardTransactionReportInfo>();
			// Entries without a booking date are left out of the lookup. Each remaining entry
			// contributes the account servicer reference of its first transaction detail, which is
			// null when Refs is absent.
			var refs = statement.Ntry
				.Where(x => x.BookgDt!=null)
				.Select(n => n.NtryDtls[0].TxDtls[0].Refs?.AcctSvcrRef)
				.ToList();
			return cardTransactionProvider.GetCardTransactionsByExternalIds(BalanceAccountExternalId, refs);
		}

		/// <summary>
		/// Deserializes the stored camt.053 bytes, rewrites the first statement in place, and
		/// serializes with the same serializer so the result stays a camt.053.001.02 Document.
		/// </summary>
		private byte[] modifyAndConvertCamt053XmlToByteArray(byte[] adyenCamt053ByteArray,
			string BalanceAccountExternalId)
		{
			
			XmlSerializer serializer = new XmlSerializer(typeof(Document));
			using (var xmlMemoryStream = new MemoryStream(adyenCamt053ByteArray))
			{
				var document = (Document) serializer.Deserialize(xmlMemoryStream);
				var statement = document.BkToCstmrStmt.Stmt[0];
				
				// The two rewrites touch separate parts of the statement (entries, then balances),
				// so their order does not change the output.
				modifyCamt053NtriesRelatedParties(BalanceAccountExternalId, statement);

				modifyCamt053BalanceDtmToDt(statement);

				// Convert back to original and return
				using (var modifiedXmlMemoryStream = new MemoryStream())
				{
					serializer.Serialize(modifiedXmlMemoryStream, document);
					return modifiedXmlMemoryStream.ToArray();
				}
			}
		}

		/// <summary>
		/// Every balance ends up date-only: the time of day is dropped, so a balance stamped 23:59
		/// serializes as that day's date.
		/// </summary>
		private void modifyCamt053BalanceDtmToDt(AccountStatement2 statement)
		{
			// Adyen should use <Dt> instead of <Dtm> for balances : https://docs.adyen.com/api-explorer/platform/1/latest/post/getReport
			foreach (var bal in statement.Bal)
			{
				bal.Dt.ItemElementName = ItemChoiceType8.Dt;
				bal.Dt.Item = bal.Dt.Item.Date; // itemChoice and item must contain consistent values
			}
		}

		private void modifyCamt053NtriesRelatedParties(string BalanceAccountExternalId, AccountStatement2 statement)
		{
			
			// A statement with no entries is left untouched and no card transactions are fetched.
			if (statement.Ntry == null || statement.Ntry.Count() == 0)
			{
				return;
			}

			// Get related card transactions
			var cardTransactions = getCardTransactions(BalanceAccountExternalId, statement);
			// try  modify xml content with cards holder names

			foreach (var ntry in statement.Ntry)
			{
				// Retrieve transaction and related card transactions
				var details = ntry.NtryDtls[0].TxDtls[0];
				// Entries are matched through their first transaction detail's account servicer
				// reference. An entry with no matching card transaction keeps its original debtor.
				var cardTransaction =
					cardTransactions.FirstOrDefault(t => t.ExternalId == details.Refs?.AcctSvcrRef);
				if (cardTransaction == null)
				{
					continue;
				}

				// Modify card holder names in related parties field
				details.RltdPties.Dbtr = _BuildRelatedParties(cardTransaction);
			}
		}

		/// <summary>
		/// Builds a debtor carrying the card holder name, with the card's external id as the single
		/// Othr organisation id.
		/// </summary>
		private static PartyIdentification32 _BuildRelatedParties(CardTransactionReportInfo cardTransaction) =>
			new PartyIdentification32
			{
				Nm = cardTransaction.CardHolderName,
				Id = new Party6Choice
				{
					Item = new OrganisationIdentification4
					{
						Othr = new GenericOrganisationIdentification1[]
						{
							new GenericOrganisationIdentification1
							{
								Id = cardTransaction.CardExternalID
							}
						}
					}
				}
			};

		/// <summary>
		/// Reads filestream from its current position to the end; the caller rewinds it afterwards.
		/// StartDate and EndDate stay null when the statement has no FrToDt.
		/// </summary>
		private static BalanceReportInformation _GetInformationFromXml(Stream filestream)
		{
			var balanceReportInformation = new BalanceReportInformation();
			XmlSerializer serializer = new XmlSerializer(typeof(Document));
			var document = (Document)serializer.Deserialize(filestream);
			var statement = document.BkToCstmrStmt.Stmt[0];

			// The closing available (CLAV) balance is preferred, and without one the first balance
			// is used. Example: balances OPBD and CLAV give the CLAV amount, while OPBD alone
			// gives the OPBD amount. Each balance's code item must cast to BalanceType12Code.
			var endPeriodAmount = statement.Bal.FirstOrDefault(b => (BalanceType12Code)b.Tp.CdOrPrtry.Item == BalanceType12Code.CLAV) ??
			                      statement.Bal[0];
			balanceReportInformation.EndPeriodAmount = endPeriodAmount.Amt.Value;
			balanceReportInformation.StartDate = statement.FrToDt?.FrDtTm;
			balanceReportInformation.EndDate = statement.FrToDt?.ToDtTm;

			return balanceReportInformation;
		}
	}
}
