/*
 * Exposes advance-payment operations by passing each call through to the advance-payment provider,
 * and wraps the writes tied to a report or a request in transactions. Report-linked deletes,
 * report links and payment requests run inside a transaction that the sync manager builds from the
 * call's arguments. Saving export files opens a database transaction instead and also writes
 * documents through the document manager. The connected user supplies the account and creator
 * stamped on each saved export file.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

using ZendaNoFramework;
using ZendaNoFramework.Common;

using obsario.Provider;
using obsario.Model;
using obsario.Utils;
using obsario.Attributes;
using obsario.Exceptions;

namespace obsario.Manager 
{
    public class AdvancePaymentManager : IAdvancePaymentManager, In2fManager
    {
        [InjectField]
        private IAdvancePaymentProvider advancePaymentProvider;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private ISyncManager syncManager;
        [InjectField]
        private IDbProvider dbProvider;
        [InjectField]
        private IDocumentManager documentManager;
        [InjectField]
        private ConnectedUser connecteUser;

        public bool AllUserAreZeroBalance(string type, int? userId)
        {
            return advancePaymentProvider.AllUserAreZeroBalance(type, userId);
        }

        public decimal CalculateBalance(AdvancePaymentBalanceQueryOptions options)
        {
            return advancePaymentProvider.CalculateBalance(options);
        }

        public void Delete(int id)
        {
            advancePaymentProvider.Delete(id);
        }

        public void DeleteAdvancePaymentManualList(int advancePaymentManualListID)
        {
            advancePaymentProvider.DeleteAdvancePaymentManualList(advancePaymentManualListID);
        }

        public void DeleteAdvancePaymentRequest(ReportIDModel report)
        {
            // The provider delete runs inside a transaction created from the report; Commit is
            // reached only if the delete returns without throwing, and the using block disposes
            // the transaction either way.
            using (var transaction = this.syncManager.CreateTransaction(report))
            {
                this.advancePaymentProvider.DeleteAdvancePaymentRequest(report.ID);
                transaction.Commit();
            }
        }

        public Stream ExportAdvancePayments(List<int> userIDs)
        {
            return this.advancePaymentProvider.ExportAdvancePayments(userIDs);
        }

        public List<AdvancePaymentExtractModel> GetAdvanceForExtract(string advancePaymentType, System.DateTime from, System.DateTime to)
        {
            return advancePaymentProvider.GetAdvanceForExtract(advancePaymentType, from, to);
        }

        public List<AdvancePaymentBalanceModel> GetBalances()
        {
            return advancePaymentProvider.GetBalances();
        }

        public StatusCode? GetGreatestReportStatusForAdvancePaymentManualList(int advancePaymentManualListID)
        {
            return advancePaymentProvider.GetGreatestReportStatusForAdvancePaymentManualList(advancePaymentManualListID);
        }

        public List<AdvancePaymentModel> GetList(int userID, string type)
        {
            return advancePaymentProvider.GetList(userID, type);
        }

        public List<AdvancePaymentModel> GetList(int advancePaymentManualListID)
        {
            return advancePaymentProvider.GetList(advancePaymentManualListID);
        }

        public List<AdvancePaymentManualListModel> GetPunctualManualList(AdvancePaymentManualQueryOptions options)
        {
            return advancePaymentProvider.GetPunctualManualList(options);
        }

        [ErrorContextResolver]
        public void LinkReportWithAdvanceManuals(ReportIDModel report, List<AdvancePaymentManualAffectationModel> advancePaymentManualAffectations)
        {
            // The transaction is built from both the report and the affectations, and is committed
            // only after the provider has linked them.
            using (var transaction = this.syncManager.CreateTransaction(report, advancePaymentManualAffectations))
            {
                this.advancePaymentProvider.LinkReportWithAdvanceManuals(report.ID, advancePaymentManualAffectations);
                transaction.Commit();
            }
        }

        [ErrorContextResolver]
        public void RequestAdvancePayment(AdvancePaymentRequestModel request, StatusCode reportStatus)
        {
            // The report status is passed to the transaction as well as to the provider; Commit
            // runs only after the request has been stored.
            using (var transaction = this.syncManager.CreateTransaction(request, reportStatus))
            {
                this.advancePaymentProvider.RequestAdvancePayment(request, reportStatus);
                transaction.Commit();
            }
        }

        public void Save(AdvancePaymentModel value)
        {
            advancePaymentProvider.Save(value);
        }

        public AdvancePaymentFilesDisplayModel SaveFile(System.DateTime now, List<AdvancePaymentExportFileModel> files, string type)
        {
            // A null or empty file list skips all work, opens no transaction and makes the method
            // return null.
            if (files != null && files.Count > 0)
            {
                var advancePaymentFileIDs = new List<int>();
                using (var transaction = this.dbProvider.BeginTransaction())
                {
					// For each file the accounting-export document is created first, because its
					// ID is needed for the record that links that document to the file's advance
					// payment IDs.
					files.ForEach((file) =>
					{
                        var document = this.documentManager.AddAccountingExport(file.FileContent, file.FileName, file.AccountID, file.Encoding);
						var advancePaymentFileDocument = new AdvancePaymentFileDocumentModel
						{
							DocumentID = document.ID,
							CreationDate = now,
							AccountID = this.connecteUser.AccountID,
							CreationUserID = this.connecteUser.ID,
							Type = type,
							AdvancePaymentIDs = file.AdvancePaymentIDs
						};
						int advancePaymentFileID = this.advancePaymentProvider.CreateAdvancePaymentFileDocument(advancePaymentFileDocument);
						// IDs are collected in the same order as the input files, so the returned
						// list lines up with the files by index.
						advancePaymentFileIDs.Add(advancePaymentFileID);
					});
                    // Commit happens once, after every file has been stored; an exception in any
                    // iteration leaves the loop before Commit is reached.
                    transaction.Commit();
                    // Every file record and the result share the single creation date passed in by
                    // the caller.
                    return new AdvancePaymentFilesDisplayModel
                    {
                        CreationDate = now,
                        AdvancePaymentFileIDs = advancePaymentFileIDs
                    };
                }
            }
            return null;
        }
    }
}
