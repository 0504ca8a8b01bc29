/*
 * Manages user records for the connected user's account. Storage is delegated to IUserProvider and
 * combined with account, company, translation, vehicle, axe, wingman and card providers.
 * ValidateUser is the login gate: it can first check credentials with the external auth provider,
 * which also picks the database from a claim. It then runs local account, user-state, password,
 * platform and subscription checks in a fixed order, throwing AccountException with a specific
 * code at the first failure. WhoAmI builds the connected user's MeModel. Save and ChangeCompany
 * run prepareUser and then persist inside a transaction. Two CSV exporters write header and data
 * rows whose columns must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galratix.Auth.Public;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.SharedConfiguration;


namespace obsario.Manager
{
    /// <summary>
    /// This class contains methods for manipulating users.
    /// </summary>
    public class UserManager : BaseManager, IUserManager, In2fManager
    {
        readonly IUserProvider userProvider;
        /// <summary>
        /// The signed-in user whose ID, AccountID, role, culture and parameters scope most reads
        /// and writes here, for example whose avatar is set, whose identity providers are checked
        /// and whose translations label exports.
        /// </summary>
        readonly ConnectedUser connectedUser;
        readonly IApplicationProvider appProvider;
        readonly ICompanyProvider companyProvider;
        readonly ITranslationProvider tradProvider;
        readonly IAppManager appManager;
        readonly ISyncManager syncManager;
        readonly obsario.Validation.BusinessLogic businessLogic;
        readonly IAxeProvider axeProvider;
        readonly IReportProvider reportProvider;
        readonly IVehicleProvider vehicleProvider;
        readonly IDbProvider dbProvider;
        /// <summary>
        /// Request context: Platform and IsMobile gate several checks and branches below, and
        /// NewGuid supplies the UniqueID of scheduled company and profile changes.
        /// </summary>
        readonly In2fContext context;
        readonly IWingmanProvider wingmanProvider;
        /// <summary>
        /// Client for the external auth service, used by ValidateUser for credential checks and by
        /// CanChangeUserName for licence lookups.
        /// </summary>
        readonly IGalratixAuthProvider galratixAuthProvider;
        readonly IDocumentProvider documentProvider;
        /// <summary>
        /// Injected settings read through Value; ValidateUser's external check and canIssueCards
        /// use it, while other checks in this class read the static GlobalSettings.Instance
        /// instead.
        /// </summary>
        readonly IGlobalSettingsService globalSettings;
        readonly IIssuedCardProvider issuedCardProvider;
        readonly IMyCardTransactionProvider myCardTransactionProvider;

        /// <summary>
        /// Receives every dependency through injection and stores each one unchanged; the
        /// constructor does no other work and makes no calls.
        /// </summary>
        public UserManager(IUserProvider userProvider
            , ConnectedUser connectedUser
            , IApplicationProvider appProvider
            , ICompanyProvider companyProvider, ITranslationProvider tradProvider, IAppManager appManager
            , ISyncManager syncManager, obsario.Validation.BusinessLogic businessLogic, IAxeProvider axeProvider
            , IReportProvider reportProvider
            , IVehicleProvider vehicleProvider, IDbProvider dbProvider, In2fContext context,IWingmanProvider wingmanProvider, IGalratixAuthProvider galratixAuthProvider, IDocumentProvider documentProvider, IGlobalSettingsService globalSettings
            , IIssuedCardProvider issuedCardProvider
            , IMyCardTransactionProvider myCardTransactionProvider
)
        {
            this.userProvider = userProvider;
            this.connectedUser = connectedUser;
            this.appProvider = appProvider;
            this.companyProvider = companyProvider;
            this.tradProvider = tradProvider;
            this.appManager = appManager;
            this.syncManager = syncManager;
            this.businessLogic = businessLogic;
            this.axeProvider = axeProvider;
            this.reportProvider = reportProvider;
            this.vehicleProvider = vehicleProvider;
            this.dbProvider = dbProvider;
            this.context = context;
            this.wingmanProvider = wingmanProvider;
            this.galratixAuthProvider = galratixAuthProvider;
            this.documentProvider = documentProvider;
            this.globalSettings = globalSettings;
            this.issuedCardProvider = issuedCardProvider;
            this.myCardTransactionProvider = myCardTransactionProvider;
        }

        /// <summary>
        /// Always writes the avatar of the connected user, never of another user; documentID is
        /// handed to the provider as given.
        /// </summary>
        public void SetUserAvatar(string documentID)
        {
            userProvider.SetUserAvatar(this.connectedUser.ID, documentID);
        }

        /// <summary>
        /// allowDeleted is passed through; ChangeCompany and ChangeProfile pass true and then
        /// reject users whose Deleted has a value themselves, so they can raise a specific error.
        /// </summary>
        public UserModel GetUser(int ID, bool allowDeleted = false)
        {
            return userProvider.GetUser(ID, allowDeleted);
        }

        /// <summary>
        /// Returns the light user model; no deleted-user option exists on this overload.
        /// </summary>
        public UserLightModel GetUserLight(int ID)
        {
            return userProvider.GetUserLight(ID);
        }

        /// <summary>
        /// Mail-based overload with the same allowDeleted switch as the ID-based one.
        /// </summary>
        public UserModel GetUser(string mail, bool allowDeleted = false)
        {
            return userProvider.GetUser(mail, allowDeleted);
        }

        public UserModel GetUserByMail(string mail)
        {
            return userProvider.GetUserByMail(mail);
        }

        public UserModel GetUserByUniqueID(string uniqueID)
        {
            return userProvider.GetUserByUniqueID(uniqueID);
        }

        /// <summary>
        /// idp is handed to the provider as given, defaulting to an empty string when the caller
        /// names no identity provider.
        /// </summary>
        public UserModel GetUserByLogin(string loginOrMail, string idp = "")
        {
            return userProvider.GetUserByLogin(loginOrMail, idp);
        }

        /// <summary>
        /// Returns normally only when every check passes; each refusal throws AccountException with
        /// a code telling the caller why. doNotCheckPassword skips the local hash comparison and
        /// the password-reset check, but not the account, user-state, platform or subscription
        /// checks.
        /// </summary>
        public void ValidateUser(string mail, string password, bool doNotCheckPassword = false)
        {
            // External validation runs only when the feature flag is on and a password was
            // supplied; with an empty password control goes straight to the local checks below.
            if (globalSettings.Value.Features.UseGalratixAuth && !string.IsNullOrEmpty(password))
            {
                try
                {
                    // The async call is blocked on through Task.Run(...).Result, so a failure
                    // surfaces wrapped in an AggregateException, which is why the catch below
                    // inspects InnerExceptions rather than catching the auth exception type
                    // directly.
                    User user = Task.Run(async () => await galratixAuthProvider.ValidateUserAsync(mail, password)
                        .ConfigureAwait(false)).Result;
                    // On success the value of the dbname claim is passed to UseDb before the local
                    // lookup below, so the following provider calls go to the database that claim
                    // names.
                    dbProvider.UseDb(user.Claims.Find("http://schemas.auth.galratix.com/saml/identity/claims/dbname").Value);
                }
                catch (AggregateException aggEx)
                {
                    //handle GalratixAuthException
                    if (aggEx.InnerExceptions.Any(e => e is GalratixAuthApiException))
                    {
                        // Only the first auth API exception found among the inner exceptions is
                        // mapped; its ErrorCode picks the obsario error code.
                        GalratixAuthApiException ex = aggEx.InnerExceptions.First(ie => ie is GalratixAuthApiException) as GalratixAuthApiException;
                        // Each known auth error becomes its own code, for example AccountNotExist
                        // is reported as UserDisabled and TokenError as SecuredPasswordNotUpdated.
                        if (ex.Response.ErrorCode == ErrorCode.ErreurRacine)
                        {
                            throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.InvalidUserNamePassword);
                        }
                        else if (ex.Response.ErrorCode == ErrorCode.BadLoginForCurrentDomaine)
                        {
                            throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.BadLoginForCurrentDomain);
                        }
                        else if (ex.Response.ErrorCode == ErrorCode.TokenError)
                        {
                            throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.SecuredPasswordNotUpdated);
                        }
                        else if (ex.Response.ErrorCode == ErrorCode.AccountNotExist)
                        {
                            throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.UserDisabled);
                        }
                    }
                    // Any AggregateException not matched above, whether its auth error code is
                    // unmapped or its inner exceptions are of another type, ends here as
                    // AuthenticationFailed.
                    throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.AuthenticationFailed);
                }
            }

            // This local check runs both after a successful external validation and when external
            // auth is off. It also runs when the password is empty, even with UseGalratixAuth on,
            // because the external check above is skipped in that case.
            UserModel user_ = userProvider.GetUserForValidation(mail);

            // An unknown mail gives AccountUnknow before the account is loaded.
            if (user_ == null)
            {
                throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.AccountUnknow);
            }

            // Account state is checked before user state, so a user of an account still waiting
            // for validation gets AccountNotValidated even if the user record itself is disabled.
            AccountModel account = appProvider.GetAccount(user_.AccountID);
            if (account.State == AccountModel.States.WaitingValidation)
            {
                throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.AccountNotValidated);
            }

            // Only Registered and Verified accounts may log in; every other account state gives
            // CouldNotLogInWithThisAccount.
            if (account.State != AccountModel.States.Registered && account.State != AccountModel.States.Verified)
            {
                throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.CouldNotLogInWithThisAccount);
            }

            // Soft-deleted users, and users in any state other than Enabled or WaitingValidation,
            // such as Disabled or Blocked, are refused as UserDisabled.
            if (user_.Deleted.HasValue || (user_.State != UserModel.States.Enabled && user_.State != UserModel.States.WaitingValidation))
            {
                throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.UserDisabled);
            }

            if (user_.Deleted.HasValue)
            {
                throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.UserDisabled);
            }

            // The local hash comparison runs only when external auth is off or no password was
            // given, the user is past validation, and the caller has not asked to skip the
            // password. This check reads GlobalSettings.Instance, while the block above reads
            // the injected globalSettings.
            if ((!GlobalSettings.Instance.Features.UseGalratixAuth || string.IsNullOrEmpty(password)) && user_.State != UserModel.States.WaitingValidation && doNotCheckPassword == false)
            {
                // Accounts with identity providers may have users without a local password; such a
                // user trying a password login gets NoPasswordOnlySso rather than a bad-password
                // error.
                if (string.IsNullOrEmpty(user_.Password) && appManager.GetIdentityProviders(user_.AccountID).Any())
                {
                    throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.NoPasswordOnlySso);
                }
                else if (string.IsNullOrEmpty(password) || user_.Password != Services.CryptoService.Crypt(password, user_.SecuritySalt))
                {
                    // An empty password, or a stored hash that differs from CryptoService.Crypt of
                    // the given password with the user's SecuritySalt, gives
                    // InvalidUserNamePassword; the stored value is compared, never reversed.
                    throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.InvalidUserNamePassword);
                }
            }

            // WaitingValidation users are excluded from the password block above and refused here,
            // so they get AccountNotValidated whatever password they give.
            if (user_.State == UserModel.States.WaitingValidation)
            {
                throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.AccountNotValidated);
            }

            // Verified accounts cannot log in from the wms platform, while Registered accounts
            // can.
            if (account.State == AccountModel.States.Verified && context.Platform == obsarioPlatform.wms)
            {
                throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.PlatformNotAllowed);
            }

            // The subscription is evaluated for today's date against the user's account.
            bool subscriptionActive = userProvider.IsSubscriptionActive(user_.AccountID, DateTime.Today);

            // Users whose role can define settings skip the expiry check, except on wms where
            // every user is checked. Example: a settings admin with an expired subscription gets
            // in on another platform but is refused on wms.
            if (!user_.UserRole.CanDefineSettings || context.Platform == obsarioPlatform.wms)
            {
                // Allow account admins to login if subscription is expired
                if (!subscriptionActive)
                {
                    // AdvancedCorporate accounts get AccountExpiration; every other account type
                    // gets SubscriptionExpired.
                    if (account.Type == AccountModel.Types.AdvancedCorporate)
                    {
                        throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.AccountExpiration);
                    }
                    else
                    {
                        throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.SubscriptionExpired);
                    }
                }
            }
            if (doNotCheckPassword == false)
            {
                // A null NeedPasswordReset counts as false, and the reset is enforced only when
                // external auth is off according to the static settings.
                if ((user_.NeedPasswordReset ?? false) && !GlobalSettings.Instance.Features.UseGalratixAuth)
                {
                    throw new obsario.Exceptions.AccountException(obsario.Exceptions.obsarioErrorCode.SecuredPasswordNotUpdated);
                }
            }
        }

        /// <summary>
        /// Builds the client profile of the connected user: role flags, card access, defaults,
        /// company, date format, account settings, identity provider hints, days off and a report
        /// count. The account is read once at the start and reused, and several provider calls are
        /// made on every call.
        /// </summary>
        public MeModel WhoAmI()
        {
            AccountModel account = appProvider.GetAccount(connectedUser.AccountID);
            // Nullable role permissions are coalesced to false so the client always receives plain
            // booleans; canIssueCards and canSeeMyCards are evaluated while the model is built.
            MeModel insert = new MeModel
            {
                ID = connectedUser.ID,
                Username = connectedUser.Mail,
                Firstname = connectedUser.FirstName,
                Lastname = connectedUser.LastName,
                CanAddOBSARIO = connectedUser.UserRole.CanAddOBSARIO,
                CanApprove = connectedUser.UserRole.CanApprove,
                CanDefineSettings = connectedUser.UserRole.CanDefineSettings,
                CanValidate = connectedUser.UserRole.CanValidate,
                CanComptabiliser = connectedUser.UserRole.CanComptabiliser,
                CanAdministrate = connectedUser.UserRole.CanAdministrateAccount,
                CanRaiseLimits = connectedUser.CanRaiseLimits,
                CanUseReporting = connectedUser.UserRole.CanUseReporting,
                CanHandleExchangeRate = connectedUser.UserRole.CanHandleExchangeRate ?? false,
                CanAccessInvoicesDataAnalysis = connectedUser.UserRole.CanAccessInvoicesDataAnalysis ?? false,
                CanAddMissionOrder = connectedUser.UserRole.CanAddMissionOrder ?? false,
                CanAddProviderInvoice = connectedUser.UserRole.CanAddProviderInvoice ?? false,
                CanApproveMissionOrder = connectedUser.UserRole.CanApproveMissionOrder ?? false,
                CanApproveProviderInvoice = connectedUser.UserRole.CanApproveProviderInvoice ?? false,
                CanValidateMissionOrder = connectedUser.UserRole.CanValidateMissionOrder ?? false,
                CanValidateProviderInvoice = connectedUser.UserRole.CanValidateProviderInvoice ?? false,
                CanComptabiliserMissionOrder = connectedUser.UserRole.CanComptabiliserMissionOrder ?? false,
                CanComptabiliserProviderInvoice = connectedUser.UserRole.CanComptabiliserProviderInvoice ?? false,
                CardIssuingStatus = canIssueCards(),
                CanSeeMyCards = canSeeMyCards(),
                CanRaiseLimitAmountCards = connectedUser.CanRaiseLimitAmountCards.GetValueOrDefault(false),
                CanDefineSupplierInvoiceSettings = connectedUser.UserRole.CanDefineSupplierInvoiceSettings ?? false,
                CanDeleteSupplierInvoice = connectedUser.UserRole.CanDeleteSupplierInvoice ?? false,
                CanManageDisputeSupplierInvoice = connectedUser.UserRole.CanManageDisputeSupplierInvoice ?? false,
                CanReadOnlySupplierInvoice = connectedUser.UserRole.CanReadOnlySupplierInvoice ?? false,
                RoleName = tradProvider.GetUserTranslation(connectedUser.UserRole.TradCode, connectedUser.Culture, connectedUser.AccountID),
                Culture = connectedUser.Culture,
                DefaultCurrencyID = connectedUser.DeviseID,
                DefaultCostCenterID = connectedUser.DefaultCostCenterID,
                CurrencyBeforeAmount = connectedUser.CurrencyBeforeAmount ?? false,
                DefaultReceiptSize = connectedUser.DefaultReceiptSize,
                UniqueID = connectedUser.UniqueID,
                PhoneNumberMobile = connectedUser.PhoneNumberMobile,
                PhoneNumberPro = connectedUser.PhoneNumberPro,
                EmployeeNumber = connectedUser.EmployeeNumber,
                HasExpenseReportRights = this.connectedUser.HasExpenseReportRights(),
                HasInternalCard = myCardTransactionProvider.HasInternalCard(),
                HasSupplierInvoiceRights = this.connectedUser.HasSupplierInvoiceRights(),
                HasPurchaseRequestsRights = this.connectedUser.HasPurchaseRequestsRights(GlobalSettings.Instance.Features.PurchaseRequests),
                IsBredReseller = this.connectedUser.PartnerCode == "BREDR",
                CanAccessIssuedCards = connectedUser.UserRole.CanAccessIssuedCards ?? false,
                CanAccessIssuedCardsBalanceAccounts = connectedUser.UserRole.CanAccessIssuedCardsBalanceAccounts ?? false,
                CanAccessIssuedCardsTransactions = connectedUser.UserRole.CanAccessIssuedCardsTransactions ?? false,
                CanManageIssuedCards = connectedUser.UserRole.CanManageIssuedCards ?? false,
                CanAddPurchaseRequest = connectedUser.UserRole.CanAddPurchaseRequest ?? false,
                CanApprovePurchaseRequest = connectedUser.UserRole.CanApprovePurchaseRequest ?? false
            };

            // The default vehicle is a stored user parameter; its unique ID is exposed only when
            // the vehicle still resolves, so a parameter pointing at a missing vehicle leaves
            // DefaultVehicleUniqueID unset.
            string vehID = connectedUser.GetParameter(UserParameters.DefaultVehicleID);

            if (!string.IsNullOrEmpty(vehID))
            {
                insert.DefaultVehicle = vehicleProvider.GetVehicle(vehID);
                if (insert.DefaultVehicle != null)
                    insert.DefaultVehicleUniqueID = vehID;
            }

            string pmID = connectedUser.GetParameter(UserParameters.DefaultPaymentMethod);

            // LAST stands for the last used payment method, which has no fixed axe value, so no ID
            // is resolved for it, as for an empty parameter.
            if (!string.IsNullOrEmpty(pmID) && pmID != "LAST")
            {
                insert.DefaultPaymentMethodID = axeProvider.GetAxeValeurID(pmID);
            }

            // Vehicle and measurement settings are copied straight from the connected user;
            // UseLiter and VolumeMeasureIsLiter carry the same value.
            insert.CanCreateVehicle = connectedUser.CanCreatePersonnalCar;
            insert.VehiclesNeedApproval = connectedUser.PersonnalCarHaveToBeapproved;
            insert.UseKM = connectedUser.DistanceMeasureIsKm;
            insert.UseLiter = connectedUser.VolumeMeasureIsLiter;
            insert.VolumeMeasureUnit = connectedUser.VolumeMeasureUnit;
            insert.VolumeMeasureIsLiter = connectedUser.VolumeMeasureIsLiter;
            insert.AvatarID = connectedUser.AvatarID;
            insert.GotProPayment = connectedUser.GotProPayment;
            insert.CanDefineHisAnalytics = connectedUser.CanDefineHisAnalytics;
            insert.AxePrefills = userProvider.GetUserAxePrefill(insert.ID);
            // A null CompanyID becomes 0, which skips the whole company block below.
            insert.CompanyID = connectedUser.CompanyID ?? 0;

            if (insert.CompanyID > 0)
            {
                // The simple list across the account confirms that the company exists and gives
                // the company count; the full model is then reloaded with Get and replaces the
                // simple one.
                List<CompanyModel> companies = companyProvider.GetList(new CompanyQueryOptions
                {
                    MultiAccount = false,
                    AllAccount = true,
                    SimpleModel = true
                });
                insert.Company = companies.FirstOrDefault(c => c.ID == insert.CompanyID);
                // A user pointing at a company missing from the list is treated as an error
                // instead of being returned without a company.
                if (insert.Company == null)
                    throw new obsario.Exceptions.obsarioException("Company is missing, or deleted... ");
                insert.Company = companyProvider.Get(insert.CompanyID);
                // BuisnessInFrance compares the company's country with the French country ID held
                // by the app manager.
                insert.BuisnessInFrance = insert.Company.CountryID == appManager.FrenchCountry.ID;
                insert.AccountCompanyCount = companies?.Count ?? 0;
            }

            insert.ExpenseReportTypeID = connectedUser.DefaultExpenseReportTypeID;

            // A DateFormatID with no match leaves DateFormat, DateFormatLong and MonthFirst at
            // their defaults; a null MonthFirst counts as false.
            DateFormatModel dateFormat = appManager.DateFormats.FirstOrDefault(d => d.ID == connectedUser.DateFormatID);

            if (dateFormat != null)
            {
                insert.DateFormat = dateFormat.Format;
                insert.DateFormatLong = dateFormat.FormatLong;
                insert.MonthFirst = dateFormat.MonthFirst ?? false;
            }

            insert.AccountType = account.Type;
            insert.AccountState = account.State;


            // A null ProbatingArchiving flag on the account counts as off.
            insert.ProbatingArchiving = account.ProbatingArchiving ?? false;
            // insert.Company is set only when CompanyID > 0. With no company, no archiving
            // module is loaded.
            if (insert.ProbatingArchiving && insert.Company != null)
            {
                insert.ProbatingArchivingModule = documentProvider.GetArchivingModule(account.ID, insert.Company.CountryID, insert.Company.ID);
            }

            insert.TaxpayerIdentificationNumber = connectedUser.TaxpayerIdentificationNumber;

            insert.BankReconsiliation = appProvider.CanUseBankReconsiliation(account.ID);

            // Addresses and coordinates as stored by SetHomeAddress and SetWorkAddress; a cleared
            // address carries zero coordinates and a null place ID.
            insert.WorkAddress = connectedUser.WorkAddress;
            insert.WorkLat = connectedUser.WorkLat;
            insert.WorkLng = connectedUser.WorkLng;
            insert.WorkPlaceID = connectedUser.WorkPlaceID;
            insert.HomeAddress = connectedUser.HomeAddress;
            insert.HomeLat = connectedUser.HomeLat;
            insert.HomeLng = connectedUser.HomeLng;
            insert.HomePlaceID = connectedUser.HomePlaceID;
            // Evaluated for today with the same provider call ValidateUser uses, so it reflects
            // the state seen at login for the same day.
            insert.SubscriptionActive = userProvider.IsSubscriptionActive(connectedUser.AccountID, DateTime.Today);

            // Masks the secret on the account object before it is sent: the first character, then
            // Length minus 3 stars, then the last two characters. Example: a 10-character secret
            // becomes 1 visible character, 7 stars and 2 visible characters, still 10 long.
            if (!string.IsNullOrEmpty(account.PublicApiSecret))
            {
                account.PublicApiSecret = account.PublicApiSecret.Substring(0, 1)
                    + new String(Enumerable.Repeat('*', account.PublicApiSecret.Length - 3).ToArray())
                    + account.PublicApiSecret.Substring(account.PublicApiSecret.Length - 2, 2);
            }

            // insert.Account is the same object as account, so the two activation flags below are
            // written onto the account model itself.
            insert.Account = account;

            // Expense reports count as on when the parameter is absent or equals 1, whereas
            // supplier invoices, below, count as on only when their parameter is present with
            // value 1.
            insert.Account.ExpenseReportActivated = !account.AccountParams.Any(p => p.Key == "EnableExpenseReports")
               || account.AccountParams.Any(p => p.Key == "EnableExpenseReports" && p.Value == "1");

            insert.Account.SupplierInvoiceActivated = account.AccountParams.Any(p => p.Key == "EnableSupplierInvoices" && p.Value == "1");
            // Password change is offered when the account has no identity provider, or when the
            // user also holds a local password.
            var idp = appProvider.GetIdentityProviders(account.ID);
            insert.CanChangePassword = !idp.Any() || !string.IsNullOrEmpty(connectedUser.Password);

            // Only the first provider's friendly name is shown, while the login-field flag is true
            // if any provider uses it.
            insert.SsoFriendlyName = idp.FirstOrDefault()?.FriendlyName;

            insert.SsoUseLoginField = idp.Any(i => i.UseLoginField.GetValueOrDefault());

            insert.DaysOff = userProvider.GetDaysOff(insert.ID, null, null);



            insert.CanManageAllCompanies = connectedUser.CanManageAllCompanies;


            insert.HasAdvancePaymentManualAffected = connectedUser.HasAdvancePaymentManualAffected;
            insert.HasAdvancePaymentManualHybridTimeout = connectedUser.HasAdvancePaymentManualHybridTimeout;

            // Counts the user's non-deleted reports of every master type whose expense date falls
            // within the last 18 months, passing an empty status list.
            insert.MyReportCount = reportProvider.CountReports(new ExpenseReportQueryOptions
            {
                UserID = insert.ID,
                IncludeDeleted = false,
                ReportMasterType = "ALL",
                DateMin = DateTime.Today.AddMonths(-18),
                IDs = null,
                Status = new List<int>(),
                DateType = "ExpenseDate"
            });

            // Role permissions are passed through as held on the role.
            insert.Permissions = connectedUser.UserRole.RolePermissions;
            // Parameters are copied into new AccountParamModel objects holding only Key and Value.
            insert.AccountParams = account.AccountParams.Select(ap => new AccountParamModel { Key = ap.Key, Value = ap.Value }).ToList();

            insert.IsOcrAutoDetectCategoriesSwitchable = this.connectedUser.IsOcrAutoDetectCategoriesSwitchable;

            return insert;
        }

        /// <summary>
        /// Plan option managers on the account take precedence: Activated is returned even when
        /// card issuing is switched off globally. Otherwise the global switch picks Disabled or
        /// Enabled.
        /// </summary>
        string canIssueCards()
        {
            if (issuedCardProvider.HasIssuedCardPlanOptionManagers(connectedUser.AccountID))
            {
                return IssuingServicePlanActivationStatus.Activated;
            }

            if (!globalSettings.Value.CardIssuing.Activated)
            {
                return IssuingServicePlanActivationStatus.Disabled;
            }

            return IssuingServicePlanActivationStatus.Enabled;

        }

        /// <summary>
        /// Asks the card provider whether any card exists; no user or account ID is passed here.
        /// </summary>
        bool canSeeMyCards()
        {
            return issuedCardProvider.HasAnyCard();
        }

        /// <summary>
        /// A blank or whitespace address clears the location: coordinates are stored as zero and
        /// the place ID as null, ignoring the values passed in. Example: ("  ", 48.8, 2.3, "p1")
        /// stores ("  ", 0, 0, null); the address string itself is passed unchanged.
        /// </summary>
        public void SetHomeAddress(string address, decimal lat, decimal lng, string placeId)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                userProvider.SetHomeAddress(address, decimal.Zero, decimal.Zero, null);
                return;
            }

            userProvider.SetHomeAddress(address, lat, lng, placeId);
        }

        /// <summary>
        /// Same rule as SetHomeAddress, applied to the work location.
        /// </summary>
        public void SetWorkAddress(string address, decimal lat, decimal lng, string placeId)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                userProvider.SetWorkAddress(address, decimal.Zero, decimal.Zero, null);
                return;
            }

            userProvider.SetWorkAddress(address, lat, lng, placeId);
        }

        public List<FavTripModel> GetFavoritesTrips()
        {
            return userProvider.GetFavoritesTrips();
        }

        public FavTripModel GetFavoriteTrip(int id)
        {
            return userProvider.GetFavoriteTrip(id);
        }

        /// <summary>
        /// Saves a favourite trip under a sync transaction; Commit is reached only after the
        /// provider's Save returns.
        /// </summary>
        [Attributes.ErrorContextResolver]
        public void SaveTrip(FavTripModel value)
        {
            using (ISyncTransaction sync = syncManager.CreateTransaction(value))
            {
                // For an existing trip, the previously attached document is marked deleted when
                // there was one and the new value differs, including when the new value has none.
                // New trips, with ID 0, skip the lookup.
                if (value.ID != 0)
                {
                    FavTripModel tripToUpdate = userProvider.GetFavoriteTrip(value.ID);
                    if (tripToUpdate?.DocumentID != null && value.DocumentID != tripToUpdate.DocumentID)
                    {
                        documentProvider.MarkAsDeleted(tripToUpdate.DocumentID);
                    }
                }

                userProvider.Save(value);
                sync.Commit();
            }
        }

        /// <summary>
        /// Deletes by the ID held in the wrapper, under a sync transaction that is committed after
        /// the delete.
        /// </summary>
        [Attributes.ErrorContextResolver]
        public void DeleteFavTrip(FavTripIDModel id)
        {
            using (ISyncTransaction sync = syncManager.CreateTransaction(id))
            {
                userProvider.DeleteFavTrip(id.ID);
                sync.Commit();
            }
        }

        /// <summary>
        /// Device methods pass straight to the provider; which devices are returned or affected is
        /// decided there.
        /// </summary>
        public List<MobileDeviceModel> GetDevices()
        {
            return userProvider.GetDevices();
        }

        public void ActivateDevice(int id)
        {
            userProvider.ActivateDevice(id);
        }

        public void DeactivateDevice(int id)
        {
            userProvider.DeactivateDevice(id);
        }
        /// <summary>
        /// Awaits the provider's unpairing; any failure propagates to the caller.
        /// </summary>
        public async Task UnpairDeviceAsync(int id)
        {
            await userProvider.UnpairDeviceAsync(id);
        }

        /// <summary>
        /// prepareUser validates and enriches the user before the sync transaction is created, so a
        /// validation failure throws before anything is opened.
        /// </summary>
        [Attributes.ErrorContextResolver]
        public async Task Save(UserModel user)
        {
            prepareUser(user);

            using (ISyncTransaction sync = syncManager.CreateTransaction(user))
            {
                // On wms with no unit, the unit is derived from the boolean flag; otherwise the
                // flag is derived from the unit, where anything except Gallon counts as liters.
                // Example: unit kWh on another platform sets VolumeMeasureIsLiter to true, and so
                // does a null unit.
                if (context.Platform == obsarioPlatform.wms && String.IsNullOrEmpty(user.VolumeMeasureUnit))
                {
                    user.VolumeMeasureUnit = user.VolumeMeasureIsLiter ? "Liter" : "Gallon";
                }
                else
                {
                    user.VolumeMeasureIsLiter = user.VolumeMeasureUnit != "Gallon";
                }

                // The previous manager is read before saving, and only when auto wingmen are on
                // and the request is not from mobile; after Save the stored manager would already
                // be the new one.
                int? oldManagerId = null;

                if (connectedUser.AccountParams?.FirstOrDefault(x => x.Key == "EnableAutoWingmen")?.Value == "1" && context.IsMobile == false)
                    oldManagerId = userProvider.GetManagerID(user.ID);

                await userProvider.Save(user);

                // The manager ID on the saved user is passed as the new one; wingmen change only
                // when it differs from oldManagerId.
                UpdateUsersWingmen(new List<int>() { user.ID }, oldManagerId, user.ManagerID);

                sync.Commit();
            }
        }

        /// <summary>
        /// Does nothing unless the connected user's account has EnableAutoWingmen set to 1 and the
        /// request is not from mobile. The manager comparison does not depend on the user, so
        /// either every listed user goes through CheckAutoWingmen or none does. Example: old 5 and
        /// new 5 change nothing; old null and new 7 set up manager 7.
        /// </summary>
        public void UpdateUsersWingmen(List<int> usersIDs, int? oldManagerId, int? newManagerId)
        {
            if (connectedUser.AccountParams?.FirstOrDefault(x => x.Key == "EnableAutoWingmen")?.Value != "1" || context.IsMobile == true) return;

            foreach (int userID in usersIDs)
            {
                if (oldManagerId != newManagerId)
                    CheckAutoWingmen(userID, oldManagerId, newManagerId);
            }
        }

        /// <summary>
        /// For the new manager, future wingman rows are deleted and active ones updated before a
        /// new row starting today with no end date is saved. For the previous manager only the
        /// delete and update steps run, with no new row. A null ID skips its half.
        /// </summary>
        public void CheckAutoWingmen(int userID, int? previousManagerID, int? newManagerId)
        {
            //UPDATE THE WINGMEN OR CREATE THE WINGMEN
            if (newManagerId != null)
            {
                wingmanProvider.DeleteFutureWingmen(userID, newManagerId.Value);
                wingmanProvider.UpdateActiveWingmen(userID, newManagerId.Value);

                //CREATE A NEW WINGMEN TODAY FOR THE NEW MANAGER
                WingmanModel wingmen = new WingmanModel
                {
                    UserID = userID,
                    WingmanID = newManagerId.Value,
                    From = DateTime.Today,
                    To = null
                };

                wingmanProvider.Save(wingmen, true);
            }

            //DELETE PREVIOUS WINGMEN IF THERE WAS A PREVIOUS MANAGER
            if (previousManagerID != null)
            {
                wingmanProvider.DeleteFutureWingmen(userID, previousManagerID.Value);
                wingmanProvider.UpdateActiveWingmen(userID, previousManagerID.Value);
            }
        }

        /// <summary>
        /// Retrieve the preferred axe value (prefill or default value) for a given user /axe they belong to
        /// Logic:
        /// - if axe = CostCenter: we use the default cost center of the user
        /// - if axe = PaymentMethod or Vehicle: we use the matching user parameter
        /// - else we look for the specific value if any
        /// </summary>
        public int? GetAxePrefillValeurID(UserModel user, AxeModel axe)
        {
            int? prefillValeurId = null;

            if (axe.IsCostCenter())
            {
                prefillValeurId = user.DefaultCostCenterID;
            }
            else if (axe.IsPaymentMethod() || axe.IsVehicle())
            {
                var userParameterKey = axe.IsPaymentMethod() ? UserParameters.DefaultPaymentMethod.Key : UserParameters.DefaultVehicleID.Key;
                // The parameter holds an axe value unique ID, resolved to the integer ID by the
                // axe provider; an absent or empty parameter leaves the result null.
                var paymentMethodSpecificParam = user.UserParameters?.FirstOrDefault(up => up.Key == userParameterKey)?.Value;

                if (!string.IsNullOrEmpty(paymentMethodSpecificParam))
                {
                    prefillValeurId = axeProvider.GetAxeValeurID(paymentMethodSpecificParam);
                }
            }
            else
            {
                // The prefill list is loaded once and cached on the user object, keeping only
                // entries with an axe value, so later calls for other axes of the same user reuse
                // it.
                if (user.AxesPreFill == null)
                {
                    //far from ideal...
                    user.AxesPreFill = userProvider.GetUserAxePrefill(user.ID).Where(p => p.AxeValeurID != null).ToList();
                }

                // No prefill entry for this axe yields null.
                prefillValeurId = user.AxesPreFill.FirstOrDefault(p => p.AxeID == axe.ID)?.AxeValeurID;
            }

            return prefillValeurId;
        }

        /// <summary>
        /// Runs business validation, then, when the request is not from mobile, updates the user's
        /// auxiliary accounting if the account holds the parameter keyed below for the user's
        /// company. Save and ChangeCompany both call it before opening their transactions.
        /// </summary>
        private void prepareUser(UserModel user)
        {
            businessLogic.Validate(user);

            if (context.IsMobile == false)
            {
                // if sageX3 settings is set for the account
                bool x3AccountParam = appManager.GetAccountParam<X3AccountParamQueryOptions>(
                    new X3AccountParamQueryOptions()
                    {
                        AccountID = connectedUser.AccountID,
                        Key = "SageX3",
                        CompanyID = user.CompanyID
                    }
                ) != null;

                //-> manage x3s (create/update)
                if (x3AccountParam)
                {
                    userProvider.UpdateUserAuxiliaryAccounting(user);
                }
            }


        }

        /// <summary>
        /// maxStatus defaults to Saisie and is passed to the provider with the report type IDs
        /// unchanged.
        /// </summary>
        public bool GotUnsubmitteddReport(int userID, List<int> reportTypeIDs, StatusCode maxStatus = StatusCode.Saisie)
        {
            return userProvider.GotUnsubmitteddReport(userID, reportTypeIDs, maxStatus);
        }

        public bool IsLastAdmin(int userID)
        {
            return userProvider.IsLastAdmin(userID);
        }

        public bool CanManageAllCompanies(RoleModel role, int accountID)
        {
            return userProvider.CanManageAllCompanies(role, accountID);
        }

        /// <summary>
        /// Writes the users returned by GetExportUsers as semicolon-separated UTF-8 rows into a
        /// MemoryStream and returns it. The header and every data row must add the same columns in
        /// the same order, so a column added to one must be added to the other.
        /// </summary>
        public System.IO.Stream ExportUsersCsv()
        {
            var stream = new System.IO.MemoryStream();
            var trads = tradProvider.Get(connectedUser.Culture, connectedUser.AccountID);
            // Account translations are fetched once; a missing code falls back to the code itself,
            // so an untranslated ROLE_X appears as ROLE_X.
            Func<string, string> translateWithFallback = key =>
            {
                return trads.FirstOrDefault(t => t.TradCode == key)?.Value ?? key;
            };

            var exportData = userProvider.GetExportUsers();

            var sw = new common.CsvHelper.CsvFileWriter(stream, ';', System.Text.Encoding.UTF8);
            var row = new common.CsvHelper.CsvRow();
            row.Add(appManager.Translate("USER_MAIL"));
            row.Add(appManager.Translate("USER_FIRSTNAME"));
            row.Add(appManager.Translate("USER_LASTNAME"));
            row.Add(appManager.Translate("USER_JOB"));
            row.Add(appManager.Translate("ROLE"));
            row.Add(appManager.Translate("USER_RAISE_LIMITS_V2"));
            row.Add(appManager.Translate("USER_PROFILE"));
            row.Add(appManager.Translate("USER_APPROVAL_EXEMPTED"));
            row.Add(appManager.Translate("USER_MANAGER"));
            row.Add(appManager.Translate("COMPANY"));
            row.Add(appManager.Translate("COMPANY_STRUCTURE_INFO"));
            row.Add(appManager.Translate("USER_EMPLOYEE_NUMBER"));
            row.Add(appManager.Translate("USER_COST_CENTER"));
            row.Add(appManager.Translate("USER_CAN_CREATE_VEHICLE_V2"));
            row.Add(appManager.Translate("USER_VEHICLE_NEED_APPROVAL"));
            row.Add(appManager.Translate("USER_REMOVE_HOME_WORK_DISTANCE"));
            row.Add(appManager.Translate("USER_HOME_WORK_DISTANCE"));
            row.Add(appManager.Translate("USER_ACCOUNTING_ACCOUNT"));
            row.Add(appManager.Translate("USER_GOT_PRO_PAYMENT"));
            row.Add(appManager.Translate("USER_CP_ACCOUNT_NON_REIMBURSABLE"));
            row.Add(appManager.Translate("USER_BANK_NAME"));
            row.Add(appManager.Translate("USER_BIC_SWIFT"));
            row.Add(appManager.Translate("USER_BANK_ROUTING_NUMBER"));
            row.Add(appManager.Translate("USER_BANK_ACCOUNT_NUMBER"));
            row.Add(appManager.Translate("LANGUAGE"));
            row.Add(appManager.Translate("USER_CURRENCY"));
            row.Add(appManager.Translate("USER_DISTANCE_UNIT"));
            row.Add(appManager.Translate("USER_VOLUME_UNIT"));
            row.Add(appManager.Translate("USER_DEFAULT_VEHICLE"));
            row.Add(appManager.Translate("USER_DEFAULT_PAYMENT_METHOD"));
            row.Add(appManager.Translate("STATUS"));
            // The SSO login column appears only when some identity provider of the account uses
            // the login field; data rows check the same flag so the columns stay aligned.
            var hasLoginColumn = appProvider.GetIdentityProviders(connectedUser.AccountID).Any(i => i.UseLoginField.GetValueOrDefault());
            if (hasLoginColumn)
            {
                row.Add(appManager.Translate("SSO_LOGIN"));
            }

            // One header column per axe across all companies, labelled with the translated axe
            // name and its company name in brackets; every axe must belong to a listed company.
            foreach (var axe in exportData.Axes)
            {
                row.Add(translateWithFallback(axe.TradCode) + " [" + exportData.Companies.First(c => c.ID == axe.CompanyID).Name + "]");
            }

            row.Add(appManager.Translate("USER_SHOW_PROOFS"));
            row.Add(appManager.Translate("USER_DEFAULT_RECEIPT_SIZE"));
            row.Add(appManager.Translate("TAXPAYER_IDENTIFICATION_NUMBER"));
            sw.WriteRow(row);

            foreach (var x in exportData.Users)
            {
                row = new common.CsvHelper.CsvRow();
                row.Add(x.Mail);
                row.Add(x.FirstName);
                row.Add(x.LastName);
                row.Add(x.JobTitle);
                row.Add(translateWithFallback(x.RoleTradCode));
                row.Add((x.CanRaiseLimits ? "1" : "0"));
                row.Add(translateWithFallback(x.ProfileTradCode));
                row.Add((x.ApprovalExempted ? "1" : "0"));

                // The manager is shown as last name then first name when both are present,
                // otherwise as the manager's mail.
                if (x.ManagerID != null)
                {
                    row.Add(!String.IsNullOrEmpty(x.ManagerLastname) && !String.IsNullOrEmpty(x.ManagerFirstname) ? $"{x.ManagerLastname} {x.ManagerFirstname}" : x.ManagerMail);
                }
                else { row.Add(""); }

                row.Add(x.CompanyName);

                if (!string.IsNullOrEmpty(x.StructureName))
                {
                    row.Add(x.StructureName);
                }
                else { row.Add(""); }

                row.Add(x.EmployeeNumber);

                if (!string.IsNullOrEmpty(x.DefaultCostCenterCode))
                {
                    row.Add(x.DefaultCostCenterCode);
                }
                else { row.Add(""); }


                // A missing CanCreateVehicle parameter is written as ALL.
                var canCreateVehicle = x.UserParameters.FirstOrDefault(up => up.Key == UserParameters.CanCreateVehicle.Key);
                row.Add(canCreateVehicle != null ? canCreateVehicle.Value : "ALL");

                row.Add((x.PersonnalCarHaveToBeapproved ? "1" : "0"));
                row.Add((x.RemoveHomeWorkDistance ? "1" : "0"));
                row.Add((x.HomeWorkDistance.HasValue ? x.HomeWorkDistance.Value.ToString() : ""));
                row.Add(x.AccountingAuxiliaryAccount);

                row.Add((x.GotProPayment ? "1" : "0"));
                row.Add(x.CPAccountForProNonReimbursable);

                row.Add(x.BankName);
                row.Add(x.SwiftOrBic);
                row.Add(x.RoutingNumber);
                row.Add(x.AccountNumber);
                row.Add(x.Culture);
                row.Add(x.Currency);
                row.Add(x.DistanceMeasureIsKm ? "km" : "miles");
                // Any volume unit other than Liter or Gallon, including null, is written as kWh.
                if (x.VolumeMeasureUnit == UserModel.VolumeUnits.Liter.ToString())
                {
                    row.Add("litres");
                }
                else if (x.VolumeMeasureUnit == UserModel.VolumeUnits.Gallon.ToString())
                {
                    row.Add("gallons");
                }
                else
                {
                    row.Add("kWh");
                }

                if (x.Vehicle != null)
                {
                    row.Add(x.Vehicle.Marque + " " + x.Vehicle.Modele + " " + x.Vehicle.Immatriculation);
                }
                else { row.Add(""); }

                // vehicleParameters holds the payment method parameter here: empty gives a blank
                // cell, LAST the last-used label, and any other value the translated method with
                // its code, or blank when it no longer resolves.
                string vehicleParameters = x.PaymentMethodParameters;

                if (!string.IsNullOrEmpty(vehicleParameters) && vehicleParameters != "LAST")
                {
                    if (x.PaymentMethod != null)
                    {
                        row.Add(appManager.Translate(x.PaymentMethod.TradCode) + " (" + x.PaymentMethod.Code + ")");
                    }
                    else { row.Add(""); }
                }
                else if (vehicleParameters == "LAST")
                {
                    row.Add(appManager.Translate("USER_DEFAULT_PAYEMENT_METHOD_LAST_USED"));
                }
                else
                {
                    row.Add("");
                }

                var stateTradCode = string.Empty;

                // States other than the four listed produce an empty status cell.
                switch (x.State)
                {
                    case UserModel.States.Enabled:
                        stateTradCode = appManager.Translate("USER_STATE_ENABLED");
                        break;
                    case UserModel.States.WaitingValidation:
                        stateTradCode = appManager.Translate("USER_STATE_WAITING_ACTIVATION");
                        break;
                    case UserModel.States.Disabled:
                        stateTradCode = appManager.Translate("USER_STATE_DISABLED");
                        break;
                    case UserModel.States.Blocked:
                        stateTradCode = appManager.Translate("USER_STATE_BLOCKED");
                        break;
                }

                row.Add(stateTradCode);

                if (hasLoginColumn)
                {
                    row.Add(!string.IsNullOrEmpty(x.Login) ? x.Login : string.Empty);
                }

                // Axe cells stay aligned with the header: axes of another company get a null cell
                // and the user's own company axes show the prefill. Example: with axe A of company
                // 1 and axe B of company 2, a company 1 user gets A's value, then null.
                foreach (var axe in exportData.Axes)
                {
                    if (axe.CompanyID == x.CompanyID)
                    {
                        var prefillAxe = x.AxePrefillsLoaded?.FirstOrDefault(ap => ap.AxeID == axe.ID);

                        // Specific shows the translated value with its code, LastUsed a fixed
                        // label, and no prefill or any other type shows the none label.
                        switch (prefillAxe?.Type)
                        {
                            case "Specific":
                                row.Add(translateWithFallback(prefillAxe.TradCodeValue) + " (" + prefillAxe.Code + ")");
                                break;
                            case "LastUsed":
                                row.Add(appManager.Translate("USER_DEFAULT_LAST_USED"));
                                break;
                            default:
                                row.Add(appManager.Translate("USER_DEFAULT_NONE"));
                                break;
                        }
                    }
                    else
                    {
                        row.Add(null);
                    }
                }
                row.Add(x.ShowReceiptsOption);
                row.Add(x.DefaultReceiptSize);
                row.Add(x.TaxpayerIdentificationNumber ?? string.Empty);
                sw.WriteRow(row);
            }

            // Flushes the writer so buffered rows reach the stream; the writer is not disposed, so
            // the stream stays open for the caller.
            sw.Flush();
            return stream;
        }

        /// <summary>
        /// Uses the same column layout as ExportUsersCsv up to the status and login columns, but
        /// starts from the given UserModel list and resolves managers, entities, currencies,
        /// vehicles and axe values itself. Axe columns cover only axes used in some user's prefill
        /// list that were also loaded below.
        /// </summary>
        public System.IO.Stream ExportUsers(List<UserModel> users)
        {
            var stream = new System.IO.MemoryStream();

            var sw = new common.CsvHelper.CsvFileWriter(stream, ';', System.Text.Encoding.UTF8);
            var row = new common.CsvHelper.CsvRow();
            row.Add(appManager.Translate("USER_MAIL"));
            row.Add(appManager.Translate("USER_FIRSTNAME"));
            row.Add(appManager.Translate("USER_LASTNAME"));
            row.Add(appManager.Translate("USER_JOB"));
            row.Add(appManager.Translate("ROLE"));
            row.Add(appManager.Translate("USER_RAISE_LIMITS_V2"));
            row.Add(appManager.Translate("USER_PROFILE"));
            row.Add(appManager.Translate("USER_APPROVAL_EXEMPTED"));
            row.Add(appManager.Translate("USER_MANAGER"));
            row.Add(appManager.Translate("COMPANY"));
            row.Add(appManager.Translate("COMPANY_STRUCTURE_INFO"));
            row.Add(appManager.Translate("USER_EMPLOYEE_NUMBER"));
            row.Add(appManager.Translate("USER_COST_CENTER"));
            row.Add(appManager.Translate("USER_CAN_CREATE_VEHICLE_V2"));
            row.Add(appManager.Translate("USER_VEHICLE_NEED_APPROVAL"));
            row.Add(appManager.Translate("USER_REMOVE_HOME_WORK_DISTANCE"));
            row.Add(appManager.Translate("USER_HOME_WORK_DISTANCE"));
            row.Add(appManager.Translate("USER_ACCOUNTING_ACCOUNT"));
            row.Add(appManager.Translate("USER_GOT_PRO_PAYMENT"));
            row.Add(appManager.Translate("USER_CP_ACCOUNT_NON_REIMBURSABLE"));
            row.Add(appManager.Translate("USER_BANK_NAME"));
            row.Add(appManager.Translate("USER_BIC_SWIFT"));
            row.Add(appManager.Translate("USER_BANK_ROUTING_NUMBER"));
            row.Add(appManager.Translate("USER_BANK_ACCOUNT_NUMBER"));
            row.Add(appManager.Translate("LANGUAGE"));
            row.Add(appManager.Translate("USER_CURRENCY"));
            row.Add(appManager.Translate("USER_DISTANCE_UNIT"));
            row.Add(appManager.Translate("USER_VOLUME_UNIT"));
            row.Add(appManager.Translate("USER_DEFAULT_VEHICLE"));
            row.Add(appManager.Translate("USER_DEFAULT_PAYMENT_METHOD"));
            row.Add(appManager.Translate("STATUS"));

            var hasLoginColumn = appProvider.GetIdentityProviders(connectedUser.AccountID).Any(i => i.UseLoginField.GetValueOrDefault());
            if (hasLoginColumn)
            {
                row.Add(appManager.Translate("SSO_LOGIN"));
            }

            // Lookups are loaded once before the loop: profiles, all companies from an empty
            // query, currencies, and the payment method, cost center, client, project and dropdown
            // axes of each company with all their values.
            var profiles = appManager.GetProfiles();
            var companies = companyProvider.GetList(new CompanyQueryOptions
            {
            });
            var devises = appManager.Devises;
            // Caches parent entity names by ID so each entity is fetched at most once across all
            // users.
            var parentEntityDictionary = new Dictionary<int, string>();

            var axes = new List<AxeModel>();
            companies.ForEach(c => axes.AddRange(axeProvider.GetAxes(c.ID)
                .Where(a => a.SpecificCode == AxeSpecificCode.PaymentMethod || a.SpecificCode == AxeSpecificCode.CostCenter
                || a.SpecificCode == AxeSpecificCode.Client || a.SpecificCode == AxeSpecificCode.Project || a.Type == AxeModel.Types.Dropdown).ToList()));

            var axeValeurs = new List<AxeValeurModel>();
            var ccOptions = new AxeValeurQueryOptions();
            axes.ForEach(c => axeValeurs.AddRange(axeProvider.GetAxeValeurs<AxeValeurModel>(c.ID, ccOptions)));

            // Collects the distinct axe IDs used by any user's prefill list; users with a null
            // list are ignored.
            var prefillAxIDs = users.Where(u => u.AxesPreFill != null).SelectMany(u => u.AxesPreFill).Select(u => u.AxeID).Distinct().ToList();

            var prefillAxes = new List<AxeModel>();
            // IDs not among the loaded axes get no column, and prefillAxes keeps the header order
            // for the data rows.
            foreach (var prefillAxeID in prefillAxIDs)
            {
                var axe = axes.FirstOrDefault(a => a.ID == prefillAxeID);
                if (axe != null)
                {
                    // Uses the axe Name when set, otherwise the translated trade code followed by
                    // the company name in brackets.
                    row.Add(axe.Name ?? appManager.Translate(axe.TradCode) + " [" + companies.First(c => c.ID == axe.CompanyID).Name + "]");
                    prefillAxes.Add(axe);
                }
            }

            sw.WriteRow(row);


            foreach (var user in users)
            {
                row = new common.CsvHelper.CsvRow();
                row.Add(user.Mail);
                row.Add(user.FirstName);
                row.Add(user.LastName);
                row.Add(user.JobTitle);
                row.Add(appManager.Translate(user.UserRole.TradCode));
                row.Add((user.CanRaiseLimits ? "1" : "0"));
                // The profile label is translated in the connected user's culture, but with the
                // exported user's account.
                row.Add(tradProvider.GetUserTranslation(profiles.FirstOrDefault(p => p.ID == user.UserProfileID)?.TradCode, connectedUser.Culture, user.AccountID));
                row.Add((user.ApprovalExempted ? "1" : "0"));

                if (user.ManagerID != null)
                {
                    // Deleted managers are loaded too; a manager that cannot be found leaves a
                    // single space in the cell, since both null names join around the space.
                    var manager = userProvider.GetUser(user.ManagerID.Value, true);
                    row.Add(manager?.LastName + " " + manager?.FirstName);
                }
                else
                {
                    row.Add("");
                }

                row.Add(companies.FirstOrDefault(c => c.ID == user.CompanyID)?.Name);

                // Only the first parent entity is written.
                if (user.ParentEntities.Count > 0)
                {
                    if (parentEntityDictionary.ContainsKey(user.ParentEntities[0]))
                    {
                        row.Add(parentEntityDictionary[user.ParentEntities[0]]);
                    }
                    else
                    {
                        var parentEntityName = companyProvider.GetEntity(user.ParentEntities[0]).Name;
                        row.Add(parentEntityName);
                        parentEntityDictionary.Add(user.ParentEntities[0], parentEntityName);
                    }
                }
                else
                {
                    row.Add("");
                }

                row.Add(user.EmployeeNumber);

                // The default cost center is written as its code, looked up among the preloaded
                // axe values; an unmatched ID writes null.
                if (user.DefaultCostCenterID != null)
                {
                    row.Add(axeValeurs.FirstOrDefault(c => c.ID == user.DefaultCostCenterID.Value)?.Code);
                }
                else { row.Add(""); }


                // A missing CanCreateVehicle parameter is written as ALL, as in the other export.
                var canCreateVehicle = user.UserParameters.FirstOrDefault(up => up.Key == UserParameters.CanCreateVehicle.Key);
                row.Add(canCreateVehicle != null ? canCreateVehicle.Value : "ALL");

                row.Add((user.PersonnalCarHaveToBeapproved ? "1" : "0"));
                row.Add((user.RemoveHomeWorkDistance ? "1" : "0"));
                row.Add((user.HomeWorkDistance.HasValue ? user.HomeWorkDistance.Value.ToString() : ""));
                row.Add(user.AccountingAuxiliaryAccount);

                row.Add((user.GotProPayment ? "1" : "0"));
                row.Add(user.CPAccountForProNonReimbursable);

                row.Add(user.BankName);
                row.Add(user.SwiftOrBic);
                row.Add(user.RoutingNumber);
                row.Add(user.AccountNumber);
                row.Add(user.Culture);
                row.Add(devises.FirstOrDefault(d => d.ID == user.DeviseID).Libelle);
                row.Add(user.DistanceMeasureIsKm ? "km" : "miles");
                if (user.VolumeMeasureUnit == UserModel.VolumeUnits.Liter.ToString())
                {
                    row.Add("litres");
                }
                else if (user.VolumeMeasureUnit == UserModel.VolumeUnits.Gallon.ToString())
                {
                    row.Add("gallons");
                }
                else
                {
                    row.Add("kWh");
                }

                // The vehicle column comes from the DefaultVehicleID parameter and is resolved per
                // user through the vehicle provider, so each user with a default vehicle costs one
                // lookup.
                var vehicleParameters = user.GetParameter(UserParameters.DefaultVehicleID);
                if (!string.IsNullOrEmpty(vehicleParameters))
                {
                    var vehicle = vehicleProvider.GetVehicle(vehicleParameters);
                    if (vehicle != null)
                    {
                        row.Add(vehicle.Marque + " " + vehicle.Modele + " " + vehicle.Immatriculation);
                    }
                    else { row.Add(""); }
                }
                else { row.Add(""); }
                {
                    var pmUID = user.GetParameter(UserParameters.DefaultPaymentMethod);

                    // The payment method parameter is matched by UniqueID against the preloaded
                    // axe values; LAST gets the last-used label and an empty parameter a blank
                    // cell.
                    if (!string.IsNullOrEmpty(pmUID) && pmUID != "LAST")
                    {
                        var axeValeur = axeValeurs.FirstOrDefault(c => c.UniqueID == pmUID);
                        if (axeValeur != null)
                        {
                            row.Add(appManager.Translate(axeValeur.TradCode) + " (" + axeValeur.Code + ")");
                        }
                        else { row.Add(""); }
                    }
                    else if (pmUID == "LAST")
                    {
                        row.Add(appManager.Translate("USER_DEFAULT_PAYEMENT_METHOD_LAST_USED"));
                    }
                    else
                    {
                        row.Add("");
                    }
                }
                {
                    var stateTradCode = string.Empty;
                    switch (user.State)
                    {
                        case UserModel.States.Enabled:
                            stateTradCode = appManager.Translate("USER_STATE_ENABLED");
                            break;
                        case UserModel.States.WaitingValidation:
                            stateTradCode = appManager.Translate("USER_STATE_WAITING_ACTIVATION");
                            break;
                        case UserModel.States.Disabled:
                            stateTradCode = appManager.Translate("USER_STATE_DISABLED");
                            break;
                        case UserModel.States.Blocked:
                            stateTradCode = appManager.Translate("USER_STATE_BLOCKED");
                            break;
                    }

                    row.Add(stateTradCode);

                    if (hasLoginColumn)
                    {
                        row.Add(!string.IsNullOrEmpty(user.Login) ? user.Login : string.Empty);
                    }

                    // Only prefillAxes are iterated, so the cells match the header; axes of
                    // another company get an empty string here.
                    foreach (var prefillAxe in prefillAxes)
                    {
                        if (prefillAxe.CompanyID == user.CompanyID)
                        {
                            var axePrefill = user.AxesPreFill?.FirstOrDefault(ap => ap.AxeID == prefillAxe.ID);

                            switch (axePrefill?.Type)
                            {
                                case "Specific":
                                    // A Specific prefill is resolved against the preloaded axe
                                    // values by its AxeValeurID.
                                    var axe = axeValeurs.FirstOrDefault(c => c.ID == axePrefill.AxeValeurID);
                                    if (axe != null)
                                    {
                                        row.Add(appManager.Translate(axe.TradCode) + " (" + axe.Code + ")");
                                    }
                                    else
                                    {
                                        //Default value can not be set because axeValeur is deleted
                                        row.Add("");
                                    }
                                    break;
                                case "LastUsed":
                                    row.Add(appManager.Translate("USER_DEFAULT_LAST_USED"));
                                    break;
                                default:
                                    row.Add(appManager.Translate("USER_DEFAULT_NONE"));
                                    break;
                            }
                        }
                        else
                        {
                            row.Add("");
                        }
                    }
                }
                sw.WriteRow(row);
            }

            sw.Flush();
            return stream;
        }

        public bool IsMailUnique(int accountID, int id, string mail)
        {
            return userProvider.IsMailUnique(accountID, id, mail);
        }

        // ReSharper disable InconsistentNaming
        public async Task ChangeCompany(int userID, int newCompanyID, int newParentEntityID)
        {
            // Moves a user immediately: sets the new company, replaces all parent entities with
            // the single new one, validates, then resets company-bound settings and saves inside
            // one database transaction. Missing or deleted users are refused with UserDisabled.
            UserModel user = GetUser(userID, true);
            if (user == null || user.Deleted.HasValue)
                throw new Exceptions.obsarioException(Exceptions.obsarioErrorCode.UserDisabled, "ERROR_MESSAGE_USER_DELETED");

            user.CompanyID = newCompanyID;
            user.ParentEntities.Clear();
            user.ParentEntities.Add(newParentEntityID);

            // prepareUser runs after the company and entity are changed, so validation and
            // auxiliary accounting see the new company.
            prepareUser(user);
            using (IDbTransaction transaction = dbProvider.BeginTransaction())
            {
                // Settings are adjusted on the in-memory user before Save, so the cleared
                // prefills, cost center and payment method are persisted in the same transaction
                // as the company change.
                ApplyCompanyChangedOnUserSettings(user, newCompanyID);
                await userProvider.Save(user);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Copies private vehicles to the new company and removes pro vehicle grants, then clears
        /// axe prefills, the default cost center and the default payment method parameter, which
        /// refer to axes of the old company.
        /// </summary>
        public void ApplyCompanyChangedOnUserSettings(UserModel user, int newCompanyID)
        {
            vehicleProvider.CopyPrivateVehicles(user, newCompanyID);
            vehicleProvider.DeleteVehiculesProGrantings(user);
            user.AxesPreFill = new List<AxePreFillModel>();
            user.DefaultCostCenterID = null;
            // A null UserParameters list is left as null.
            user.UserParameters?.RemoveAll(p => p.Key == UserParameters.DefaultPaymentMethod.Key);
        }

        /// <summary>
        /// Records a pending company change instead of applying it; business validation runs before
        /// the user is loaded. The current company and the last parent entity are stored as the
        /// actual values next to the new ones.
        /// </summary>
        public void ScheduleCompanyChange(int userID, int newCompanyID, int newParentEntityID, DateTime plannedDate,
            DateTime newReportBlockingDate, string userData = null, string usersToNotify = null)
        {
            businessLogic.ValidateScheduleCompanyChange(userID);
            UserModel user = GetUser(userID, false);

            var scheduledChange = new UserCompanyChangeModel
            {
                UniqueID = context.NewGuid(),
                UserID = user.ID,
                RequestDate = DateTime.Now,
                RequestedByUserID = connectedUser.ID,
                PlannedDate = plannedDate,
                NewReportBlockingDate = newReportBlockingDate,
                ActualCompanyID = user.CompanyID.Value,
                NewCompanyID = newCompanyID,
                ActualHierarchyID = user.ParentEntities.Last(),
                NewHierarchyID = newParentEntityID,
                UserData = userData,
                UsersToNotify = usersToNotify
            };

            userProvider.Save(scheduledChange);
        }

        public UserCompanyChangeModel GetScheduledCompanyChange(int userID)
        {
            return userProvider.GetScheduledCompanyChange(userID);
        }

        /// <summary>
        /// Throws when no scheduled change exists; otherwise calls Cancel on the model and saves it
        /// again through the provider.
        /// </summary>
        public void CancelCompanyChange(int userID)
        {
            UserCompanyChangeModel scheduledChange = userProvider.GetScheduledCompanyChange(userID);

            if (scheduledChange == null)
            {
                throw new Exceptions.obsarioException(Exceptions.obsarioErrorCode.CouldNotActivateDevice,
                    "ERROR_CANCEL_USER_COMPANY_CHANGE_NOT_FOUND");
            }

            scheduledChange.Cancel();
            userProvider.Save(scheduledChange);
        }

        /// <summary>
        /// Applies a profile change immediately through Save, so the full validation, volume unit
        /// and wingman logic of Save runs as well.
        /// </summary>
        public async Task ChangeProfile(int userID, int newProfileID)
        {
            UserModel user = GetUser(userID, true);
            if (user == null || user.Deleted.HasValue)
                throw new Exceptions.obsarioException(Exceptions.obsarioErrorCode.UserDisabled, "ERROR_MESSAGE_USER_DELETED");

            user.UserProfileID = newProfileID;
            await Save(user);
        }

        /// <summary>
        /// Works like ScheduleCompanyChange for profiles, storing the current profile ID as the
        /// actual one.
        /// </summary>
        public void ScheduleProfileChange(int userID, int newProfileID, DateTime plannedDate, DateTime newReportBlockingDate)
        {
            businessLogic.ValidateScheduleProfileChange(userID);
            UserModel user = GetUser(userID, false);

            var scheduledChange = new UserProfileChangeModel()
            {
                UniqueID = context.NewGuid(),
                UserID = user.ID,
                RequestDate = DateTime.Now,
                RequestedByUserID = connectedUser.ID,
                PlannedDate = plannedDate,
                NewReportBlockingDate = newReportBlockingDate,
                ActualUserProfileID = user.UserProfileID,
                NewUserProfileID = newProfileID
            };

            userProvider.Save(scheduledChange);
        }

        public UserProfileChangeModel GetScheduledProfileChange(int userID)
        {
            return userProvider.GetScheduledProfileChange(userID);
        }

        /// <summary>
        /// Throws when nothing is scheduled; otherwise cancels the scheduled profile change and
        /// saves it again.
        /// </summary>
        public void CancelProfileChange(int userID)
        {
            UserProfileChangeModel scheduledChange = userProvider.GetScheduledProfileChange(userID);

            if (scheduledChange == null)
            {
                throw new Exceptions.obsarioException(Exceptions.obsarioErrorCode.CouldNotActivateDevice,
                    "ERROR_CANCEL_USER_PROFILE_CHANGE_NOT_FOUND");
            }

            scheduledChange.Cancel();
            userProvider.Save(scheduledChange);
        }

        public List<int> GetMemberships(int userID)
        {
            return userProvider.GetMemberships(userID);
        }

        public AdvancePaymentInfoModel UpdateAdvanceInfo()
        {
            return userProvider.UpdateAdvanceInfo();
        }

        public List<RoleModel> GetAdminsRoles(int accountID) => userProvider.GetAdminsRoles(accountID);

        /// <summary>
        /// Deletes the user's previous pairing token before adding the new one, so each call
        /// replaces it. The token is the database code followed by 8 generated characters; with a
        /// 3-character code it is 11 characters long.
        /// </summary>
        public string GeneratePairingToken(int userID)
        {
            userProvider.DeletePairingToken(userID);
            var token = dbProvider.GetDbCode() + StringHelper.GenerateString(8);
            userProvider.AddPairingToken(userID, token);
            return token;
        }

        public List<int> GetDisputeResolverIDs(int accountID)
        {
            return userProvider.GetDisputeResolverIDs(accountID);
        }

        /// <summary>
        /// Delegates the format check to StringHelper; no lookup is made.
        /// </summary>
        public bool ValidateTaxPayerIdentificationNumber(string value) => StringHelper.ValidateTaxPayerIdentificationNumber(value);


        /// <summary>
        /// Always allowed when external auth is off. With it on, trial or web-sold subscriptions
        /// refuse the change when the external user holds a licence whose ServiceProviderId
        /// differs, ignoring case, from the configured auth API username; other subscriptions
        /// always allow it.
        /// </summary>
        public bool CanChangeUserName(UserModel user)
        {
            if (!GlobalSettings.Instance.Features.UseGalratixAuth)
            {
                return true;
            }

            PlanSubscriptionModel subscription = appProvider.GetActiveSubscription();
            if (subscription.TrialStatus == PlanSubscriptionModel.TrialStatuses.Trial || subscription.SellsType == PlanSubscriptionModel.SellsTypes.Web)
            {
                //trial or web signup should have a single user only
                IEnumerable<Licence> licences = Task.Run(async () => await galratixAuthProvider.GetUserAsync(user.GalratixID.Value.ToString())).Result.Memberships
                    ?.SelectMany(l => l.Licences);

                if (licences?.Any(l => !l.ServiceProviderId.ToString().Equals(GlobalSettings.Instance.GalratixAuthApi.Username, StringComparison.InvariantCultureIgnoreCase)) == true)
                {
                    return false;
                }
            }

            return true;
        }

        public List<string> GetExistingDomains(int accountID) => userProvider.GetExistingDomains(accountID);

        public List<UserModel> GetManagers(string reportMasterType, int accountID, string predicate) => userProvider.GetManagers(reportMasterType, accountID, predicate);


        /// <summary>
        /// Lists enabled, non-deleted accountants of the connected user's account for one company,
        /// using the supplier invoice master type.
        /// </summary>
        public List<UserLightModel> GetOnlyAccountants(int companyId)
        {
            return userProvider.GetUsersForList(connectedUser.AccountID,
                new UserQueryOptions
                {
                    ReportMasterType = ReportMasterType.SupplierInvoices,
                    OnlyComptable = true,
                    IncludeDeleted = false,
                    AllowedStates = new List<string> { UserModel.States.Enabled },
                    CompanyID = companyId
                });
        }

        public UserDisplayerModel GetDisplayerModel(int userId)
        {
            return userProvider.GetDisplayerModel(userId);
        }

        public UserProfileModel GetUserProfile(int userId)
        {
            return userProvider.GetUserProfile(userId);
        }
    }
}
