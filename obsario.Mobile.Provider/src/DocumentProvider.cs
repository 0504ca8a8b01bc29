/*
 * Stores document records in the local database and answers queries about them. Add replaces any
 * earlier record for the same owner and file. GetMissingDocuments and SetUploaded track which
 * files still have to reach the server. CleanUnusedDocumentsFromFileSystem deletes files that no
 * receipt, user avatar or company logo references. GetArchivingModule picks a module name from
 * account-country settings, whose company lists come from account parameters, and from country
 * activation dates checked against a company's cached creation date. Each method takes a
 * connection from the injected database provider on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Model;
using obsario.Provider;
using obsario.Mobile.Provider.DbEntities;
using System.Linq.Expressions;
using ZendaNoFramework;
using Newtonsoft.Json;
using obsario.Services;
using System.IO;

namespace obsario.Mobile.Provider
{
    public partial class DocumentProvider : SqlBaseProvider, IDocumentProvider
    {
        private readonly IDbProvider dbProvider;
        private readonly ICacheProvider cacheProvider;
        /// <summary>
        /// Fallback module name, returned whenever no account or country rule applies or the lookup
        /// throws.
        /// </summary>
        private const string DEFAULT_ARCHIVING_MODULE = "OBSARIO";

        public DocumentProvider(IDbProvider dbProvider, ICacheProvider cacheProvider)
        {
            this.dbProvider = dbProvider;
            this.cacheProvider = cacheProvider;
        }

        public DocumentModel Add(DocumentModel doc)
        {
            var db = dbProvider.Get();

            // The path check is case-sensitive and needs backslashes on both sides; favourite trip
            // files may therefore keep several records with the same owner and file name.
            if(!doc.Filename.Contains("\\FavTrips\\"))
            {
                // Sauf cas de trajet favori, on ne garde bien qu'un document pour chaque fichier
                db.Execute("delete from Documents where OwnerID = ? and Filename = ?", doc.OwnerID, doc.Filename);
            }

            // The record keeps the caller's ID and stamps UploadDate with local time. Type ignores
            // case: "scan.Pdf" upper-cases to "SCAN.PDF" and gives "Pdf", while any other ending,
            // or no extension, gives "Image".
            var document = new Document()
            {
                Filename = doc.Filename,
                OwnerID = doc.OwnerID,
                UploadDate = DateTime.Now,
                ID = doc.ID,
                Type = doc.Filename.ToUpper().EndsWith(".PDF") ? "Pdf" : "Image",
                InitialHash = doc.InitialHash,
                InitialGetDate = doc.InitialGetDate,
                CreationPlatform = doc.CreationPlatform,
                Source = doc.Source,
                IsAIGenerated = doc.IsAIGenerated,
                AIGenerator = doc.AIGenerator,
            };

            db.Insert(document);

            return ProviderExtention.ToModel(document);
        }

        public DocumentModel Get(string docID)
        {
            var db = dbProvider.Get();

            // The table name comes from the ORM mapping of Document; when no row matches the ID
            // the method returns null below.
            var doc = db.FindWithQuery<Document>($"select * from {db.Table<Document>().Table.TableName} where ID = ?", docID);

            if (doc == null)
            {
                return null;
            }

            return AutoMapper.DefaultMapper.Mapper.MapToDocumentModel(doc);
        }

        public List<string> GetMissingDocuments(int ownerID)
        {
            var db = dbProvider.Get();

            // Rows with FileExistsOnServer false are those SetUploaded has not yet flagged; only
            // their IDs are returned.
            return db.Query<DocumentModel>("select * from Documents where OwnerID = ? and FileExistsOnServer = ?", ownerID, false).Select(d => d.ID).ToList();
        }

        public List<DocumentModel> GetReceipts(int reportID)
        {
            // Only expenses whose Deleted is null count. A document tied to several receipts of
            // the report comes back once per receipt because of the inner joins.
            return dbProvider.Get().Query<DocumentModel>("select d.* from Documents d inner join Receipts r on r.Document_ID = d.ID inner join Expenses e on r.ExpenseID = e.ID where e.ExpenseReportID = ? and e.Deleted is null", reportID);
        }

        public void SetUploaded(string documentID)
        {
            // Flags the document as present on the server, which drops it from
            // GetMissingDocuments.
            dbProvider.Get().Execute("update Documents set FileExistsOnServer = ? where ID = ?", true, documentID);
        }

        public DocumentModel UpdateUploadDate(string documentID, DateTime uploadDate, string fileName)
        {
            var db = dbProvider.Get();
            // Replaces both the upload date and the file name, then returns the mapped updated
            // entity.
            var d = db.Find<Document>(documentID);
            d.UploadDate = uploadDate;
            d.Filename = fileName;
            db.Update(d);

            return ProviderExtention.ToModel(d);
        }

        public List<DocumentModel> CleanUnusedDocumentsFromFileSystem()
        {
            var deletedDocuments = new List<DocumentModel>();
            var fileSystemService = DC.Resolve<IFileSystemService>();
            // Entries in this list are matched below against document file names without their
            // extension.
            var filesInFileSystemFoler = fileSystemService.GetFileList(false);

            // With no files on disk there is nothing to delete, so the database is not queried.
            if (!filesInFileSystemFoler.Any())
            {
                return deletedDocuments;
            }

            // On recupere les documents qui ne servent à rien
            var unusedDocuments = dbProvider.Get().Query<DocumentModel>("select * from Documents where not exists (select * from receipts r where r.Document_ID = Documents.ID) and not exists (select * from entities_user u where u.AvatarID = Documents.ID) and not exists (select * from entities_company c where c.LogoID = Documents.ID)");
            // A document counts as unused when no receipt, user avatar or company logo points at
            // it. Only those whose file is on disk are deleted: a record named "a\b\x.jpg" is
            // removed if the list holds "x".
            if (unusedDocuments.Any())
            {
                foreach (var doc in unusedDocuments)
                {
                    if (filesInFileSystemFoler.Contains(Path.GetFileNameWithoutExtension(doc.Filename)))
                    {
                        deletedDocuments.Add(doc);
                        // Only the file goes; the Documents row stays, and the returned list tells
                        // the caller which records lost their file.
                        fileSystemService.DeleteFile(doc.Filename, false);
                    }
                }
            }

            return deletedDocuments;
        }

        /// <summary>
        /// Lookup order: account and country setting, then the country's external module, then
        /// "OBSARIO". Any exception also falls back to "OBSARIO".
        /// </summary>
        public String GetArchivingModule(int accountId, int countryId, int? companyID)
        {
            try
            {
                                var db = dbProvider.Get();
                // Find keeps the first setting matching both account and country; the settings
                // list is rebuilt from the database on every call.
                var settings = GetAccounCountryArchivingModules().Find(setting => setting.AccountID == accountId && setting.CountryID == countryId);

                if (!string.IsNullOrEmpty(settings?.ArchivingModule))
                {
                    // A setting applies when no company is given, when it has no company list, or
                    // when its list holds the company. For example, list [3,7] with company 5
                    // falls through to the country rule.
                    if (!companyID.HasValue || settings.ConcernedCompanies == null || settings.ConcernedCompanies.Contains(companyID.Value))
                    {
                        return settings.ArchivingModule;
                    }
                }

                var country = db.FindWithQuery<Country>("select Countries.* from Countries where Countries.ID = ?", countryId);
                // The country's module is used only when its activation check passes.
                if (!string.IsNullOrEmpty(country?.ExternalArchivingModule) && isCountryArchivingModuleActive(country.ExternalArchivingActivationDate, companyID))
                {
                    return country.ExternalArchivingModule;
                }

                return DEFAULT_ARCHIVING_MODULE;
            }
            catch
            {
                // Errors from either query or from building the settings end up here and yield the
                // default.
                return DEFAULT_ARCHIVING_MODULE;
            }
        }

        /// <summary>
        /// Decides whether a company falls under the country's external module: it does when the
        /// company's creation date is on or after the activation date.
        /// </summary>
        private bool isCountryArchivingModuleActive(DateTime? externalArchivingActivationDate, int? companyID)
        {
            // null => toujours actif
            if (!externalArchivingActivationDate.HasValue)
            {
                return true;
            }

            // null => archivage OBSARIO
            if (!companyID.HasValue)
            {
                return false;
            }

            // The creation date is cached per company ID; on a miss it is read from the database.
            string key = CacheKeys.COMPANY_CREATION_DATE + companyID;
            DateTime? date = cacheProvider.Get<DateTime?>(key);
            if (!date.HasValue)
            {
                // Reads the company's ID and UniqueID and takes the date from
                // GetCreationDateFromUniquedID; an unknown company leaves date null.
                date = dbProvider
                    .Get()
                    .Table<Entity>()
                    .Where(e => e.ID == companyID)
                    .Select(e => new EntityModel
                    {
                        ID = e.ID,
                        UniqueID = e.UniqueID
                    })
                    .FirstOrDefault()
                    ?.GetCreationDateFromUniquedID();

                // On cache
                if (date.HasValue)
                {
                    // Only dates that were found are cached, with a lifetime argument of 3600, so
                    // unknown companies are looked up again on each call.
                    cacheProvider.Set(key, date, 3600);
                }
            }

            // A null date compares as false, so a company whose creation date can't be found stays
            // on the default module.
            return date >= externalArchivingActivationDate;
        }

        /// <summary>
        /// Maps every AccountCountryArchivingModule row, then fills each model's company list from
        /// account parameters.
        /// </summary>
        public List<AccountCountryArchivingModuleModel> GetAccounCountryArchivingModules()
        {
            var modules = dbProvider
                .Get()
                .Table<AccountCountryArchivingModule>()
                .Select(e => new AccountCountryArchivingModuleModel
                {
                    ID = e.ID,
                    CountryID = e.CountryID,
                    AccountID = e.AccountID,
                    ArchivingModule = e.ArchivingModule
                })
                .ToList();

            setConcernedCompanies(modules);
            return modules;
        }

        private void setConcernedCompanies(List<AccountCountryArchivingModuleModel> settings)
        {
            // Reads every account parameter with this key; each row carries one company list for
            // its account.
            var accountParams = dbProvider
                .Get()
                .Table<AccountParam>()
                .Where(ap => ap.Key == "ExternalArchivingConcernedCompanies")
                .ToList();

            foreach (var accountParam in accountParams)
            {
                // Every setting of an account receives its company list, whatever its country.
                foreach (var setting in settings.FindAll(s => s.AccountID == accountParam.AccountID))
                if (setting != null && !string.IsNullOrWhiteSpace(accountParam.Value))
                {
                    try
                    {
                        // The value is a comma-separated ID list such as "3,7". If any part fails
                        // to parse, the setting keeps its previous list, which is null unless an
                        // earlier parameter set it.
                        setting.ConcernedCompanies = accountParam.Value.Split(',').Select(v => int.Parse(v)).ToList();
                    }
                    catch { }

                }
            }
        }

        public void MarkAsDeleted(string documentID)
        {
            // Soft delete: the row stays in place with Deleted set to local time.
            dbProvider.Get().Execute("update Documents set Deleted = ? where ID = ?", DateTime.Now, documentID);
        }
    }
}
