/*
 * Serves application reference data on the mobile side from a local SQLite store, which it gets
 * from dbProvider on each call, and maps database entities to model objects through DefaultMapper.
 * Queries on devises, roles and statuses are narrowed to the connected user or that user's
 * account. Roles and statuses are read from the database once, kept in MobileCacheProvider under a
 * shared lock, and served from that cache afterwards. Account parameter lookups read the connected
 * user's in-memory parameters instead of querying the database.
 */
using ZendaNoFramework;
using Newtonsoft.Json;
using obsario.Model;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Model.Enum;
using obsario.Provider;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider {
    public partial class ApplicationProvider : SqlBaseProvider, IApplicationProvider {
        private readonly IDbProvider dbProvider;
        private readonly ConnectedUser connectedUser;
        private readonly In2fContext context;
        /// <summary>
        /// Shared by GetRoles and GetStatus, so their check-then-fill steps on the cache never run
        /// at the same time.
        /// </summary>
        private readonly object locker = new();

        public ApplicationProvider(IDbProvider dbProvider, ConnectedUser connectedUser, In2fContext context) {
            this.dbProvider = dbProvider;
            this.connectedUser = connectedUser;
            this.context = context;
        }

        /// <summary>
        /// Adds a row linking the connected user to the devise, with a new UniqueID from the
        /// context. Existing links are not checked, so calling twice stores two rows.
        /// GetUsedDevises still returns that devise once, because it filters the Devise table by
        /// ID.
        /// </summary>
        public void EnableDevise(int deviseID) {
            var connection = dbProvider.Get();
            connection.Insert(new DevisesUsed { UserID = connectedUser.ID, DeviseID = deviseID, UniqueID = context.NewGuid(), ID = connection.Next<DevisesUsed>(du => du.ID) });
        }

        public AccountModel GetAccount(int id) {
            var connection = dbProvider.Get();
            var account = connection.Find<Account>(id);

            // A missing account is reported as a NullReferenceException carrying the ID, not as a
            // null return.
            if (account == null)
                throw new NullReferenceException($"Cannot find account {id}.");

            // Parameters are loaded in a second query and attached to the mapped model. An account
            // with no parameters gets an empty list.
            var accountParams = connection.Table<AccountParam>().Where(ap => ap.AccountID == account.ID).ToList();

            var model = DefaultMapper.Mapper.MapToAccountModel(account);
            model.AccountParams = DefaultMapper.Mapper.MapToAccountParamModel(accountParams).ToList();

            return model;
        }

        /// <summary>
        /// The id is matched against VehiculeBaremKmID, so every value row of that barem comes
        /// back. An unknown id gives an empty list.
        /// </summary>
        public List<VehiculeBaremKmValuesModel> GetBarem(int id) {
            var connection = dbProvider.Get();
            return DefaultMapper.Mapper.MapToVehiculeBaremKmValuesModel(connection.Table<VehiculeBaremKmValues>().Where(b => b.VehiculeBaremKmID == id)).ToList();
        }

        public List<DateFormatModel> GetDateFormats(bool forAccounting) {
            var connection = dbProvider.Get();
            // With forAccounting true, every format is returned. Otherwise rows whose
            // ForAccountingOnly is true are dropped. A null flag counts as not accounting-only, so
            // those rows stay.
            if (forAccounting)
                return DefaultMapper.Mapper.MapToDateFormatModel(connection.Table<DateFormat>()).ToList();
            else
                return DefaultMapper.Mapper.MapToDateFormatModel(connection.Table<DateFormat>().Where(df => df.ForAccountingOnly == null || df.ForAccountingOnly == false)).ToList();
        }

        public DeviseConversionRateModel GetConversionRate(string from, string to, DateTime date) {
            throw new NotImplementedException();
        }

        public void SaveDeviseConversionRate(string from, string to, DateTime date, decimal rate) {
            throw new NotImplementedException();
        }

        public List<LanguageModel> GetLanguages() {
            var connection = dbProvider.Get();
            return DefaultMapper.Mapper.MapToLanguageModel(connection.Table<Language>().OrderBy(l => l.Name)).ToList();
        }

        public List<RoleModel> GetRoles() {
            lock (locker) {
                // Cache entries are looked up by list type alone. The account and Enabled filters
                // below apply only when the entry is first filled.
                if (!MobileCacheProvider.Contains<List<RoleModel>>()) {

                    var connection = dbProvider.Get();
                    var roles = connection.Table<Role>().Where(d => d.AccountID == connectedUser.AccountID && d.Enabled).ToList();

                    var roleIds = roles.Select(r => r.ID).ToList();
                    // All permissions for the loaded roles come from one query. For example, roles
                    // 3 and 5 produce a single query on RoleID in {3, 5}. The loop below then
                    // gives each role model its own subset in memory.
                    var rolePermissions = connection.Table<RolePermission>().Where(rp => roleIds.Contains(rp.RoleID)).ToList();
                    var roleModels = DefaultMapper.Mapper.MapToRoleModel(roles).ToList();

                    foreach (var roleModel in roleModels) {
                        var rolePermissionsDb = rolePermissions.Where(rp => rp.RoleID == roleModel.ID).ToList();
                        roleModel.RolePermissions = DefaultMapper.Mapper.MapToRolePermissionModel(rolePermissionsDb).ToList();
                    }

                    MobileCacheProvider.Add(roleModels);
                }
            }
            // The read happens after the lock is released, and it returns the list that was added
            // on the first fill.
            return MobileCacheProvider.Get<List<RoleModel>>();
        }

        public List<StatusModel> GetStatus() {
            lock (locker) {
                if (!MobileCacheProvider.Contains<List<StatusModel>>()) {
                    var connection = dbProvider.Get();
                    MobileCacheProvider.Add(DefaultMapper.Mapper.MapToStatusModel(connection.Table<Status>().Where(s => s.AccountID == connectedUser.AccountID)).ToList());
                }
            }
            return MobileCacheProvider.Get<List<StatusModel>>();
        }

        public List<DeviseModel> GetUsedDevises() {
            var connection = dbProvider.Get();
            // Two steps: first the devise IDs the connected user has enabled, then the matching
            // Devise rows. A user with no links gets an empty list.
            var used = connection.Table<DevisesUsed>().Where(du => du.UserID == connectedUser.ID).Select(du => du.DeviseID).ToList();
            return DefaultMapper.Mapper.MapToDeviseModel(connection.Table<Devise>().Where(d => used.Contains(d.ID))).ToList();
        }

        public List<UserProfileModel> GetProfiles() {
            throw new NotImplementedException();
        }

        public List<string> GetWebArchivingCountries() {
            throw new NotImplementedException();
        }

        public List<LanguageDisplayModel> GetLanguagesWithUsedInfo(List<LanguageModel> languages) {
            var connection = dbProvider.Get();
            var languageDisplayModels = new List<LanguageDisplayModel>();
            // LanguagesUsed is read without a user or account filter. The result follows the order
            // and count of the input list. For example, if the used IDs are {1, 4} and the input
            // is [1, 2], the flags are true and then false. An empty input gives an empty list.
            var used = connection.Table<LanguagesUsed>().Select(o => o.LanguageID).ToList();

            foreach (var language in languages)
                languageDisplayModels.Add(new LanguageDisplayModel { Language = language, Used = used.Contains(language.ID) });

            return languageDisplayModels;
        }

        public Task SaveLanguagesUsedAsync(List<LanguageDisplayModel> languages) {
            throw new NotImplementedException();
        }

        public List<DeviseConvRateModel> GetDeviseConvRates(int companyId, long deviseId) {
            throw new NotImplementedException();
        }

        public DeviseConvRateModel GetCurrentDeviseConvRate(int companyId, long deviseId) {
            throw new NotImplementedException();
        }

        public void SaveDeviseConvRates(List<DeviseConvRateModel> deviseConvRates) {
            throw new NotImplementedException();
        }

        public void SaveRoles(List<RoleModel> roles) {
            throw new NotImplementedException();
        }

        public List<SsoIdentityProviderModel> GetIdentityProviders(int accountId = -1) {
            // Returns a new empty list on every call, whatever accountId is passed.
            return new List<SsoIdentityProviderModel>();
        }

        public void Save(SsoIdentityProviderModel model) {
            throw new NotImplementedException();
        }

        public Task Delete(int ssoIdPId, System.Guid idpId = default(Guid)) {
            throw new NotImplementedException();
        }

        public string GetSupportMail(PlanSubscriptionModel currentSubscription, int partnerID) {
            throw new NotImplementedException();
        }

        public bool CanUseBankReconsiliation(int accountId) {
            // Resolves the bank provider from the ZendaNo container at call time and returns its
            // HasTransaction.
            return ZendaNo.Resolve<IBankProvider>().HasTransaction;
        }

        public void SaveProfiles(List<UserProfileModel> userProfiles) {
            throw new NotImplementedException();
        }

        public DeviseConvRateModel GetDeviseConvRate(int companyId, long deviseId, DateTime date) {
            throw new NotImplementedException();
        }

        public object GetAccountParam<T>(T options) where T : AccountParamQueryOptions {
            // typeof(T) is compared for exact equality, so a subclass of either options type goes
            // on to the string lookup below.
            if (typeof(T) == typeof(AxeValuesImportAccountParamQueryOptions)) {
                throw new NotImplementedException();
            }

            if (typeof(T) == typeof(X3AccountParamQueryOptions)) {
                throw new NotImplementedException();
            }

            // The value comes from the connected user's cached account parameters, not from the
            // database. It is returned as an object holding the string, or null.
            return getAccountParamStringValue(options.AccountID, options.Key);
        }

        private string getAccountParamStringValue(int accountID, string key) {
            // Returns null when the connected user is null, when its AccountParams is null, or
            // when no parameter matches both the account ID and the key. If several match, the
            // first one is returned.
            return connectedUser?.AccountParams?.Where(a => a.AccountID == accountID && a.Key == key)?.Select(a => a.Value)?.FirstOrDefault() ?? null;
        }

        public string GetApplicationParam(string key) {
            throw new NotImplementedException();
        }
        public T GetApplicationParam<T>(string key) where T : class{
            throw new NotImplementedException();
        }

        public PlanSubscriptionModel GetActiveSubscription()
        {
            throw new NotImplementedException();
        }
    }
}
