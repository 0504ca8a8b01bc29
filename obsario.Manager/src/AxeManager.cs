/*
 * Manages analytic axes and their values, internal guests and payment methods, mostly by passing
 * reads and writes to the axe provider. Single-value writes are validated by the business logic
 * and run inside a transaction from the sync manager, which is committed only after the provider
 * call returns. Batch saves skip validation. Deletions go through ValidateDeleteValeur, which
 * returns an exception instead of throwing it: a single delete can throw it, and DeleteAllValues
 * can gather every failure before it touches any data. Error messages are filled with translations
 * in the connected user's culture, and mission order periods are parsed from the axe values of an
 * expense.
 */
using System.IO;
using obsario.common;
using obsario.common.CsvHelper;
using obsario.common.Helpers;
using obsario.Exceptions;
using obsario.Model;
using obsario.Provider;
using obsario.Validation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using obsario.Model.Models;
using obsario.Attributes;


namespace obsario.Manager
{
    public class AxeManager : BaseManager, IAxeManager, In2fManager
    {
        private readonly IAxeProvider axeProvider;
        private readonly BusinessLogic businessLogic;
        private readonly ISyncManager syncManager;
        private readonly IAppManager appManager;
        private readonly ITranslationProvider tradProvider;
        private readonly ConnectedUser connectedUser;
        private readonly IBankProvider bankProvider;
        private readonly IApplicationProvider applicationProvider;
        private readonly ICacheProvider cacheProvider;
        /// <summary>
        /// Remembers, per account ID, whether bank reconciliation is allowed. It is filled lazily
        /// by validatePaymentMethodIsLinkedWithBankAccount, lives as long as this manager instance,
        /// and its entries are never refreshed.
        /// </summary>
        private readonly IDictionary<long, bool> accountCanUseBankReconciliationDict;
        private readonly IWorkflowProvider workflowProvider;

        /// <summary>
        /// Cons
        /// </summary>
        /// <param name="axeProvider"></param>
        /// <param name="businessLogic"></param>
        /// <param name="syncManager"></param>
        /// <param name="appManager"></param>
        /// <param name="tradProvider"></param>
        /// <param name="connectedUser"></param>
        /// <param name="bankProvider"></param>
        /// <param name="applicationProvider"></param>
        /// <param name="cacheProvider"></param>
        /// <param name="workflowProvider"></param>
        public AxeManager(
            IAxeProvider axeProvider,
            BusinessLogic businessLogic,
            ISyncManager syncManager,
            IAppManager appManager,
            ITranslationProvider tradProvider,
            ConnectedUser connectedUser,
            IBankProvider bankProvider,
            IApplicationProvider applicationProvider,
            ICacheProvider cacheProvider,
            IWorkflowProvider workflowProvider)
        {
            this.axeProvider = axeProvider;
            this.businessLogic = businessLogic;
            this.syncManager = syncManager;
            this.appManager = appManager;
            this.tradProvider = tradProvider;
            this.connectedUser = connectedUser;
            this.bankProvider = bankProvider;
            this.applicationProvider = applicationProvider;
            this.cacheProvider = cacheProvider;
            this.accountCanUseBankReconciliationDict = new Dictionary<long, bool>();
            this.workflowProvider = workflowProvider;
        }

        /// <summary>
        /// REcupere tous les axes d'un compte
        /// </summary>
        /// <param name="companyID"></param>
        /// <returns></returns>
        public List<AxeModel> GetAxes(int companyID)
        {
            return axeProvider.GetAxes(companyID, false);
        }

        /// <summary>
        /// REcupere un axe vallue
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="axeValeurID"></param>
        /// <returns></returns>
        public T GetAxeValeur<T>(int axeValeurID) where T : AxeValeurModel
        {
            return axeProvider.GetAxeValeur<T>(axeValeurID);
        }

        /// <summary>
        /// Liste des valeur d'un axe pour un compte
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="axeID"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public List<T> GetAxeValeurs<T>(int axeID, AxeValeurQueryOptions option = null) where T : AxeValeurModel
        {
            return this.axeProvider.GetAxeValeurs<T>(axeID, option);
        }

        /// <summary>
        /// Get Axe ValeurId by ExpenseId
        /// </summary>
        /// <param name="axeID"></param>
        /// <param name="expenseIDs"></param>
        /// <returns></returns>
        public Dictionary<long, int?> GetAxeValeursIDs(int axeID, List<long> expenseIDs)
        {
            return this.axeProvider.GetAxeValeursIDs(axeID, expenseIDs);
        }
        public bool IsPaymentMethodPro(int paymentMethodID)
        {
            return this.axeProvider.IsPaymentMethodPro(paymentMethodID);
        }

        /// <summary>
        /// Save valeur axe 
        /// </summary>
        [ErrorContextResolver]
        public void SaveAxeValeur(AxeValeurModel value, bool isBatch)
        {
            // Batch callers skip validation here. The same flag, inverted, is passed as the
            // provider's second Save argument, so a batch save passes false there.
            if (!isBatch)
            {
                this.businessLogic.Validate(value);
            }

            // The commit is reached only if the provider save returns without throwing.
            using (var transaction = this.syncManager.CreateTransaction(value, isBatch))
            {
                this.axeProvider.Save<AxeValeurModel>(value, !isBatch, true);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Save valeur axe 
        /// </summary>
        [ErrorContextResolver]
        public void SaveClient(ClientModel value, bool isBatch)
        {
            if (!isBatch)
            {
                // The client is validated as its base AxeValeurModel type; otherwise the flow is
                // the same as in SaveAxeValeur.
                this.businessLogic.Validate((AxeValeurModel)value);
            }

            using (var transaction = this.syncManager.CreateTransaction(value, isBatch))
            {
                this.axeProvider.Save<ClientModel>(value, !isBatch, true);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Save valeur axe 
        /// </summary>
        /// <typeparam name="T">type de valeur axe</typeparam>
        /// <param name="value"></param>
        /// <param name="validate"></param>
        [ErrorContextResolver]
        public void Save<T>(T value, bool validate) where T : AxeValeurModel, new()
        {
            // Unlike the other save methods, this one opens no sync transaction. The validate flag
            // drives both the business validation and the provider's second argument.
            if (validate)
            {
                this.businessLogic.Validate((AxeValeurModel)value);
            }

            this.axeProvider.Save<T>(value, validate, true);
        }

        /// <summary>
        /// Save valeur axe 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isBatch"></param>
        [ErrorContextResolver]
        public void SavePaymentMethod(PaymentMethodModel value, bool isBatch)
        {
            if (!isBatch)
            {
                this.businessLogic.Validate((AxeValeurModel)value);
            }

            using (var transaction = this.syncManager.CreateTransaction(value, isBatch))
            {
                this.axeProvider.Save<PaymentMethodModel>(value, !isBatch, true);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Delete valeur axe 
        /// </summary>
        /// <param name="value"></param>
        [ErrorContextResolver]
        public void Delete(AxeValeurIDModel value)
        {
            // All deletion rules live in ValidateDeleteValeur. A non-null result is thrown before
            // any transaction starts, so nothing is deleted.
            var exception = ValidateDeleteValeur(value);

            if (exception != null)
            {
                throw exception;
            }

            using (var transaction = this.syncManager.CreateTransaction(value))
            {
                this.axeProvider.DeleteValeur(value);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Permet de supprimer toutes les valeurs d'un axe
        /// </summary>
        /// <param name="axeID"></param>
        public void DeleteAllValues(int axeID)
        {
            // Every value of the axe is validated before anything is removed, so deletion is all
            // or nothing.
            var axeValeurs = this.axeProvider.GetAxeValeurs<AxeValeurModel>(axeID, null);

            var errors = axeValeurs.Select(v => new { Value = v, Error = ValidateDeleteValeur(new AxeValeurIDModel() { ID = v.ID }) })
                                            .Where(x => x.Error != null).ToList();

            // si il y a un soucis rien delete
            if (errors.Any())
            {
                // Builds one line per rejected value in the form "Code : message", where the
                // message is the error's translation code rendered in the user's culture with its
                // replacement values. Two rejected values give two lines joined by a newline.
                var message = string.Join("\n", errors.Select(x => $"{x.Value.Code} : {this.tradProvider.GetAppTranslation(x.Error.MessageTradCode, this.connectedUser.Culture).Parameterize(x.Error.ReplacementValues)}"));
                throw new obsarioException(obsarioErrorCode.DataNotValid, "AXE_VALUE_MASS_DELETE", new Dictionary<string, string>
                {
                    { "errors", message }
                })
                {
                    AppTradCode = true
                };
            }

            // Reached only when no value was rejected; the same loaded list is handed to the
            // provider.
            this.axeProvider.DeleteAllValues(axeID, axeValeurs);
        }

        /// <summary>
        /// Checks run in this order: the value exists, its axe exists, payment method restrictions,
        /// categories that prefill the value, then child values. The first failing check decides
        /// the returned exception, and null means the value may be deleted. It returns rather than
        /// throws so that callers can choose between failing fast and collecting errors.
        /// </summary>
        public obsarioException ValidateDeleteValeur(AxeValeurIDModel value)
        {
            var axeValeur = this.axeProvider.GetAxeValeur<AxeValeurModel>(value.ID);

            if (axeValeur == null)
            {
                return new obsarioException(obsarioErrorCode.DataNotValid, "AXE_VALUE_DELETE_DOES_NOT_EXISTS");
            }

            // Mise en cache (120 sec) de l'axe
            string cacheKey = $"{CacheKeys.AXE_VALIDATE_DELETE}_{axeValeur.AxeID}";
            AxeModel axe = this.cacheProvider.Get<AxeModel>(cacheKey);

            if (axe == null)
            {
                axe = this.axeProvider.GetWithStatus(axeValeur.AxeID);
                this.cacheProvider.Set(cacheKey, axe, 120);
            }

            // Still null after the fallback lookup means the axe itself no longer exists.
            if (axe == null)
            {
                return new obsarioException(obsarioErrorCode.DataNotValid, "AXE_DELETE_DOES_NOT_EXISTS");
            }

            // Only payment method values get these extra checks. A value flagged IsOBSARIOCard
            // cannot be deleted. A value tied to a bank account credit card is blocked only when
            // the account has bank reconciliation enabled.
            if (axe.SpecificCode == "PaymentMethod")
            {
                var paymentMethod = this.axeProvider.GetAxeValeur<PaymentMethodModel>(value.ID);
                if (paymentMethod != null && paymentMethod.IsOBSARIOCard)
                {
                    return new obsarioException(obsarioErrorCode.DataNotValid, "AXE_VALUE_PAYMENT_METHOD_IS_LINKED_TO_OBSARIO_CARD")
                    {
                        AppTradCode = true,
                    };
                }

                if (this.bankProvider.AnyAccountLinkedToCreditCard(value.ID))
                {
                    var result = this.validatePaymentMethodIsLinkedWithBankAccount();

                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            // Counts statuses that prefill this value and whose category has no Deleted date. For
            // example, three such live categories give "3" as the count parameter of the message.
            var affectedCat = axe.Status.Count(a => a.PrefillAxeValeurID == value.ID && !a.Category.Deleted.HasValue);
            if (affectedCat > 0)
            {
                return new obsarioException(obsarioErrorCode.DataNotValid, "AXE_VALUE_DELETE_CATEGORY_AFFECTED_MESSAGE", new Dictionary<string, string>
                {
                    { "count", affectedCat.ToString() },
                    { "analytics", this.tradProvider.GetAppTranslation("MENU_SETTINGS_GROUP_AXES", this.connectedUser.Culture) },
                    { "manage", this.tradProvider.GetAppTranslation("MANAGE", this.connectedUser.Culture) }
                })
                { AppTradCode = true };
            }

            // Children block deletion unless SetOrphans is exactly true; both null and false run
            // the check.
            if (value.SetOrphans != true)
            {
                var children = this.axeProvider.GetChildren(value.ID);
                if (children.Any())
                {
                    // Lists each child as its code followed by its axe's user translation in
                    // parentheses, joined by commas.
                    var childrenCodes = string.Join(", ", children.Select(v => $"{v.Code} ({this.tradProvider.GetUserTranslation(v.Axe.TradCode, this.connectedUser.Culture, this.connectedUser.AccountID)})"));
                    return new obsarioException(obsarioErrorCode.DataNotValid, "AXE_VALUE_CHECK_CHILDEN_BEFORE_DELETE_1", new Dictionary<string, string>
                    {
                        { "children", childrenCodes }
                    })
                    { AppTradCode = true };
                }
            }

            return null;
        }

        /// <summary>
        /// Test si un code est unique pour une catégorié et un compte
        /// </summary>
        /// <param name="axeID"></param>
        /// <param name="axeValeurID"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool IsCodeUnique(int axeID, int axeValeurID, string code)
        {
            // Surrounding whitespace is trimmed before the uniqueness check; a null code stays
            // null.
            return axeProvider.IsCodeUnique(axeID, axeValeurID, code?.Trim());
        }

        /// <summary>
        /// Recupere la derniere valeur axe pour ce report et cet axe
        /// </summary>
        /// <param name="axeID"></param>
        /// <param name="reportID"></param>
        /// <returns></returns>
        public string GetLastAxePrefillValue(int axeID, int reportID)
        {
            return this.axeProvider.GetLastAxePrefillValue(axeID, reportID);
        }

        /// <summary>
        /// REcupere la liste des hotes internes
        /// </summary>
        /// <returns>Les hotes</returns>
        public List<InternalGuestModel> GetInternalGuests(int companyID, InternalGuestQueryOptions options = null)
        {
            return this.axeProvider.GetInternalGuests(companyID, options);
        }
        public InternalGuestModel GetInternalGuest(int ID)
        {
            return this.axeProvider.GetInternalGuest(ID);
        }
        /// <summary>
        /// Suppresion d'un hote
        /// </summary>
        [ErrorContextResolver]
        public void DeleteInternalGuest(InternalGuestIDModel value)
        {
            using (var transaction = this.syncManager.CreateTransaction(value))
            {
                // Guests flagged Auto cannot be deleted. The check runs inside the transaction,
                // before the delete call.
                if (this.axeProvider.GetInternalGuest(value.ID).Auto)
                {
                    throw new obsarioException(obsarioErrorCode.DataNotValid, "INTERNAL_GUEST_CANNOT_EDIT_USER");
                }
                this.axeProvider.DeleteInternalGuest(value.ID);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Save internal guest
        /// </summary>
        [ErrorContextResolver]
        public void SaveInternalGuest(InternalGuestModel value)
        {
            // Validation runs before the transaction is opened, so invalid input never starts one.
            this.businessLogic.Validate(value);
            using (var transaction = this.syncManager.CreateTransaction(value))
            {
                this.axeProvider.SaveInternalGuest(value);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Export of Guest
        /// </summary>
        public Stream ExportInternalGuests(List<InternalGuestModel> result)
        {
            // Writes a semicolon-separated UTF-8 CSV: a translated header row, then one row per
            // guest with last name, first name, mail and extra information, in the same column
            // order as the header.
            var ms = new MemoryStream();
            var writer = new CsvFileWriter(ms, ';', System.Text.Encoding.UTF8);
            CsvRow row = new CsvRow { appManager.Translate("USER_LASTNAME"), appManager.Translate("USER_FIRSTNAME"), appManager.Translate("USER_MAIL"), appManager.Translate("COMPANY_SUPPLEMENTARY_INFO") };
            writer.WriteRow(row);
            foreach (var item in result)
            {
                row = new CsvRow
                    {
                        item.Lastname,
                        item.Firstname,
                        item.Mail,
                        item.Information
                    };
                writer.WriteRow(row);
            }
            // Flush pushes the buffered rows into the memory stream before it is handed back to
            // the caller.
            writer.Flush();
            return ms;
        }

        /// <summary>
        /// Récupère le moyen de paiement affecté à un numéro de carte en priorisant ceux affectés spécifiquement à l'utilisateur
        /// </summary>
        /// <param name="axeID"></param>
        /// <param name="axeValeurId"></param>
        /// <param name="cardNumber"></param>
        /// <param name="additionalMatchingInfo"></param>
        /// <returns></returns>
        public PaymentMethodModel GetPaymentMethodWithCardNumber(int axeID, int axeValeurId, string cardNumber, string additionalMatchingInfo)
        {
            return this.axeProvider.GetPaymentMethodWithCardNumber(axeID, axeValeurId, cardNumber, additionalMatchingInfo);
        }

        public string GetAxeCompany(int axeID)
        {
            return axeProvider.GetAxeCompany(axeID);
        }

        public int CountChildValues(int parentAxeValeurID, int axeID)
        {
            return this.axeProvider.CountChildValues(parentAxeValeurID, axeID);
        }

        public bool IsInternalGuestMailUnique(int accountID, int companyID, int id, string mail)
        {
            return this.axeProvider.IsInternalGuestMailUnique(accountID, companyID, id, mail);
        }

        public DateTimeRange GetMissionOrderPeriod(ExpenseModel detailExpense, IEnumerable<AxeModel> companyAxes)
        {
            // Start and end come from the expense's axe values whose axes carry the start date and
            // return date specific codes. A missing value leaves that bound null.
            var axeDateStart = companyAxes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeStartDate");
            var stringDateStart = detailExpense.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == axeDateStart?.ID)?.Value;
            DateTime? dateStart = this.parseDateAndTime(stringDateStart, null);

            var axeDateEnd = companyAxes.FirstOrDefault(a => a.CategTypeSpecificCode == "AxeCatSpeReturnDate");
            var stringDateEnd = detailExpense.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == axeDateEnd?.ID)?.Value;
            DateTime? dateEnd = this.parseDateAndTime(stringDateEnd, null);

            // The end is widened to the last millisecond of its day: a return date D parsed as D
            // 00:00 becomes D 23:59:59.999, so the whole return day falls inside the range.
            if (dateEnd != null)
            {
                dateEnd = dateEnd.Value.AddDays(1).AddMilliseconds(-1);
            }

            return new DateTimeRange
            {
                Start = dateStart,
                End = dateEnd,
            };
        }

        public void Undelete(int axeID, int id)
        {
            this.axeProvider.Undelete(axeID, id);
        }

        /// <summary>
        /// Parse date and time to datetime
        /// </summary>
        /// <param name="dateString"></param>
        /// <param name="timeString"></param>
        /// <returns></returns>
        private DateTime? parseDateAndTime(string dateString, string timeString)
        {
            // Accepts only day/month/year text, optionally followed by hours and minutes, or by
            // hours, minutes and seconds. Parsing uses the current culture because the provider
            // argument is null.
            DateTime? date = null;
            if (!string.IsNullOrEmpty(dateString))
            {
                // Because the conditional's type is DateTime, a failed parse yields
                // DateTime.MinValue rather than null. Only null or empty input gives null.
                date = DateTime.TryParseExact(dateString, new string[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, null, DateTimeStyles.None, out var result) ? result : default;
            }

            if (date.HasValue && !string.IsNullOrEmpty(timeString))
            {
                // A failed time parse likewise yields TimeSpan.Zero rather than null, so
                // time.Value is always present and unreadable time text gives midnight. Any time
                // part parsed with the date is replaced.
                TimeSpan? time = TimeSpan.TryParse(timeString, out var result) ? result : default;
                date = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, time.Value.Hours, time.Value.Minutes, time.Value.Seconds);
            }

            return date;
        }

        /// <summary>
        /// Valide si le numéro de moyen ode paiemnt est lié à un compte.
        /// </summary>
        /// <returns>obsarioException si lié</returns>
        private obsarioException validatePaymentMethodIsLinkedWithBankAccount()
        {
            // The reconciliation permission is fetched once per account and then read from the
            // dictionary for the rest of this manager's lifetime.
            if (!this.accountCanUseBankReconciliationDict.ContainsKey(this.connectedUser.AccountID))
            {
                this.accountCanUseBankReconciliationDict.Add(
                    this.connectedUser.AccountID,
                    this.applicationProvider.CanUseBankReconsiliation(this.connectedUser.AccountID));
            }

            // When the account cannot use bank reconciliation, a link to a bank account does not
            // block deletion.
            if (!this.accountCanUseBankReconciliationDict[this.connectedUser.AccountID])
            {
                return null;
            }

            // The message parameters are translated menu labels in the user's culture, pointing to
            // where the link can be managed.
            var paramValues = new Dictionary<string, string>
            {
                { "settings", this.tradProvider.GetAppTranslation("ADVANCED_SETTINGS", this.connectedUser.Culture) },
                { "menu", this.tradProvider.GetAppTranslation("BANK_CONNECTION_TITLE", this.connectedUser.Culture) }
            };

            return new obsarioException(obsarioErrorCode.DataNotValid, "AXE_VALUE_CARD_NUMBER_IS_LINKED_WITH_BANK_ACCOUNT", paramValues)
            {
                AppTradCode = true,
            };
        }
    }
}
