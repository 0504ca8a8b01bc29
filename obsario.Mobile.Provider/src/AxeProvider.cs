/*
 * Reads and writes analytic axes, their values (including payment-method and client subtypes) and
 * internal guests in the local SQLite store of the mobile app, each public method fetching its
 * connection from the injected database provider. Axis lists are built once under a lock and then
 * served from the mobile cache, with a per-axis count of the values the connected user may see.
 * Value queries assemble a SQL filter from the query options, bind placeholder arguments in the
 * order they appear, map rows to models and resolve display names through the translation
 * provider. Saving writes the base value row first and then the subtype row with the same ID, then
 * stores the name as a user translation. Deletion is soft: rows receive a Deleted date and most
 * reads skip such rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNoFramework;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;
using SQLite;
using obsario.Provider;
using obsario.Extension;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Mobile implementation of the axis provider contract, reading and writing through SQLite
    /// connections and the shared mappers.
    /// </summary>
    public class AxeProvider : SqlBaseProvider, IAxeProvider
    {
        /// <summary>
        /// Serializes the check-build-add sequence on the axis cache so concurrent callers do not
        /// build and add the list twice.
        /// </summary>
        private readonly object locker = new object();
        /// <summary>
        /// Supplies the SQLite connection that every query in this class runs on.
        /// </summary>
        [InjectField] private IDbProvider dbProvider;
        [InjectField] private ConnectedUser connectedUser;
        [InjectField] private ITranslationProvider tradProvider;
        [InjectField] private ICompanyProvider companyProvider;
        [InjectField] private IApplicationProvider appProvider;

        /// <summary>
        /// Returns the cached axis list when one exists; otherwise loads the company's axes ordered
        /// by RankOrder, maps them, counts visible values for list-type axes, caches the list and
        /// returns it.
        /// </summary>
        public List<AxeModel> GetAxes(int companyID, bool includeDeleted = false)
        {
            // The cache read at the end sits outside the lock; the lock only covers filling the
            // cache.
            lock (locker)
            {
                // The cache entry is keyed by the list type, so a present entry is returned
                // without running any query.
                if (!MobileCacheProvider.Contains<List<AxeModel>>())
                {
                    var connection = dbProvider.Get();

                    TableQuery<DbEntities.Axe> query;

                    if (!includeDeleted)
                        query = connection.Table<DbEntities.Axe>().Where(a => a.CompanyID == companyID && a.Deleted == null);
                    else
                        query = connection.Table<DbEntities.Axe>().Where(a => a.CompanyID == companyID);

                    // Ordering by RankOrder fixes the order in which axes reach the caller and the
                    // cache.
                    var result = query.OrderBy(a => a.RankOrder).ToList();

                    var axes = new List<AxeModel>();

                    foreach (var axe in result)
                        axes.Add(DefaultMapper.Mapper.MapToAxeModel(axe));

                    // Only Dropdown and Specific axes receive a ValuesCount; other axis types keep
                    // the mapper's value.
                    foreach (var axe in axes)
                    {
                        if (axe.Type == AxeTypeEnum.Dropdown.ToString() || axe.Type == AxeTypeEnum.Specific.ToString())
                        {
                            // A value is counted when it is unrestricted (flag null or 0), when it
                            // is restricted and granted directly to the connected user, or when
                            // any group the user is a member of holds a grant for it.
                            var grantingCondition = $" and ((RestreintGrantings is null or RestreintGrantings = 0) or (RestreintGrantings = 1 and (exists (select * from AxeValeurGrantings avg where avg.AxeValeurID = AxeValeurs.ID and EntityID = {connectedUser.ID})) or exists (select * from UserMemberships inner join AxeValeurGrantings avg on avg.EntityID = UserMemberships.Parents_ID where avg.AxeValeurID = AxeValeurs.ID and UserMemberships.UserID = {connectedUser.ID})))";
                            axe.ValuesCount = connection.Query<DbEntities.AxeValeur>("select * from AxeValeurs where Deleted is null and AxeID = " + axe.ID + grantingCondition).Count;
                        }
                    }

                    MobileCacheProvider.Add(axes);
                }
            }

            // Served from the cache in every case, including right after the list was built.
            return MobileCacheProvider.Get<List<AxeModel>>();
        }

        public List<AxeModel> GetAxes(List<int> axeIds, bool includeDeleted = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Loads one axis value as the requested model type, or returns null when no row has that
        /// ID.
        /// </summary>
        public T GetAxeValeur<T>(int axeValeurID) where T : AxeValeurModel
        {
            var connection = dbProvider.Get();
            T value = null;

            // Subtype models are read by joining their own table to AxeValeurs on the shared ID,
            // so both sets of columns reach the entity.
            if (typeof(T) == typeof(PaymentMethodModel))
            {
                var paymentMethod = connection.FindWithQuery<DbEntities.PaymentMethod>("select * from AxeValeurs_PaymentMethod inner join AxeValeurs on AxeValeurs.ID = AxeValeurs_PaymentMethod.ID where AxeValeurs_PaymentMethod.ID = " + axeValeurID);

                // The mapped model must be an instance of T; any other result throws
                // InvalidCastException instead of returning a wrong type.
                if (paymentMethod != null)
                    if (DefaultMapper.Mapper.MapToPaymentMethodModel(paymentMethod) is T castedResult)
                        value = castedResult;
                    else
                        throw new InvalidCastException("Invalid casted result");
            }
            else if (typeof(T) == typeof(ClientModel))
            {
                var client = connection.FindWithQuery<DbEntities.Client>("select * from AxeValeurs_Client inner join AxeValeurs on AxeValeurs.ID = AxeValeurs_Client.ID where AxeValeurs_Client.ID = " + axeValeurID);

                if (client != null)
                    if (DefaultMapper.Mapper.MapToClientModel(client) is T castedResult)
                        value = castedResult;
                    else
                        throw new InvalidCastException("Invalid casted result");
            }
            else
            {
                // Any other T is read from AxeValeurs alone by primary key and mapped generically
                // to T.
                var axeValeur = connection.Find<DbEntities.AxeValeur>(axeValeurID);

                if (axeValeur != null)
                    value = DefaultMapper.Mapper.MapToAxeValeurModel<T>(axeValeur);
            }

            return value;
        }

        public T GetAxeValeur<T>(int axeID, string code, bool allowDeleted = true) where T : AxeValeurModel
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds a WHERE fragment from the options, picks the table by T, binds filterArgs then
        /// conditionArgs to the placeholders in that order, maps the rows and fills each Name from
        /// translations.
        /// </summary>
        public List<T> GetAxeValeurs<T>(int axeID, AxeValeurQueryOptions option = null) where T : AxeValeurModel
        {
            var connection = dbProvider.Get();

            // With no options the filter is always true, so values with a Deleted date are
            // returned too; with options it becomes "deleted is null" plus the extra clauses.
            var condition = "(1 = 1)";
            var subCondition = string.Empty;
            var filterArgs = new List<string>();
            var conditionArgs = new List<string>();

            // Every clause appended to condition uses "?" placeholders whose arguments go to
            // filterArgs in the same order, while text-search clauses go to subCondition and
            // conditionArgs, which are bound after.
            if (option != null)
            {
                condition = "deleted is null";

                if (option.ValuesFilter != null)
                {
                    // One placeholder per filter code; for ValuesFilter ["A","B"] the clause is
                    // "Code IN (?,?)" and both codes are appended to filterArgs.
                    condition += " and Code IN (" + string.Join(",", option.ValuesFilter.Select(x => "?")) + ")";
                    filterArgs.AddRange(option.ValuesFilter);
                }

                if (!string.IsNullOrEmpty(option.Predicate))
                {
                    // subCondition always starts with " and ", which the final assembly removes
                    // with Substring(4); a predicate "ab" binds "%ab%", "%AB%", "%ab%", "%AB%" to
                    // the four LIKE placeholders in turn.
                    subCondition += $" and (LOWER(Code) LIKE ? or UPPER(Code) LIKE ?) OR exists (select * from Traductions t where t.LanguageCode = '{connectedUser.Culture}' and AccountID = {connectedUser.AccountID} and TradCode = AxeValeurs.TradCode and (LOWER(Value) LIKE ? or UPPER(Value) LIKE ?))";
                    conditionArgs.Add("%" + option.Predicate.ToLower() + "%");
                    conditionArgs.Add("%" + option.Predicate.ToUpper() + "%");
                    conditionArgs.Add("%" + option.Predicate.ToLower() + "%");
                    conditionArgs.Add("%" + option.Predicate.ToUpper() + "%");
                }

                // With no parent chosen (null or 0) in expense mode, a child axis lists only
                // top-level values; otherwise a non-null ParentAxeValeurID, 0 included, restricts
                // to that parent.
                if ((option.ParentAxeValeurID ?? 0) == 0 && option.ExpenseMode == true)
                {
                    var axe = connection.Find<DbEntities.Axe>(axeID);
                    if (axe?.ParentAxeID != null)
                        condition += (!string.IsNullOrEmpty(condition) ? " and " : "") + $"ParentAxeValeurID is null";
                }
                else if (option.ParentAxeValeurID != null)
                    condition += (!string.IsNullOrEmpty(condition) ? " and " : "") + $"ParentAxeValeurID = {option.ParentAxeValeurID.Value}";

                // Same visibility rule as the axis value count, but for the user named in the
                // options rather than the connected user.
                if (option.UserID != null)
                    condition += (!string.IsNullOrEmpty(condition) ? " and " : "") + $"((RestreintGrantings is null or RestreintGrantings = 0) or (RestreintGrantings = 1 and (exists (select * from AxeValeurGrantings avg where avg.AxeValeurID = AxeValeurs.ID and EntityID = {option.UserID.Value})) or exists (select * from UserMemberships inner join AxeValeurGrantings avg on avg.EntityID = UserMemberships.Parents_ID where avg.AxeValeurID = AxeValeurs.ID and UserMemberships.UserID = {option.UserID.Value})))";

                // Each prefix adds one OR group with two placeholders; prefixes ["a","B"] bind
                // "a%", "A%", "b%", "B%" in that order after any ValuesFilter codes.
                if (option.CodeStartWith?.Any() == true)
                {
                    var condition2 = string.Join(" or ", option.CodeStartWith.Select(c => "(lower(Code) like ? or upper(Code) like ?)"));
                    foreach (var c in option.CodeStartWith)
                    {
                        filterArgs.Add(c.ToLower() + "%");
                        filterArgs.Add(c.ToUpper() + "%");
                    }
                    condition += (!string.IsNullOrEmpty(condition) ? " and " : "") + "(" + condition2 + ")";
                }
            }

            // In every branch below, condition is rewritten as " and (condition) and (search)" so
            // it can follow the fixed "AxeID = n" clause.
            List<T> values;

            if (typeof(T) == typeof(PaymentMethodModel))
            {
                // Users without professional payment enabled see only non-pro payment methods; a
                // null user adds no clause.
                if (connectedUser?.GotProPayment == false)
                    condition += (!string.IsNullOrEmpty(condition) ? " and " : "") + "IsPro = 0";

                if (!string.IsNullOrEmpty(condition))
                {
                    // For example condition "deleted is null" and subCondition " and (x)" give "
                    // and (deleted is null) and ( (x))".
                    condition = " and (" + condition + ")" + (string.IsNullOrEmpty(subCondition) ? "" : " and (" + subCondition.Substring(4) + ")");
                }

                var paymentMethods = connection.Query<DbEntities.PaymentMethod>("select * from AxeValeurs_PaymentMethod inner join AxeValeurs on AxeValeurs.ID = AxeValeurs_PaymentMethod.ID where AxeValeurs.AxeID = " + axeID + condition, filterArgs.Concat(conditionArgs).ToArray());
                values = DefaultMapper.Mapper.MapToPaymentMethodModel(paymentMethods).OfType<T>().ToList();
            }
            else if (typeof(T) == typeof(ClientModel))
            {
                // For clients the same predicate also matches the address, joined with OR into the
                // search group, and its two arguments go after the code and translation arguments.
                if (option != null && !string.IsNullOrEmpty(option.Predicate))
                {
                    subCondition += $" or (LOWER(Address) LIKE ? or UPPER(Address) LIKE ?)";
                    conditionArgs.Add("%" + option.Predicate.ToLower() + "%");
                    conditionArgs.Add("%" + option.Predicate.ToUpper() + "%");
                }

                if (!string.IsNullOrEmpty(condition))
                {
                    condition = " and (" + condition + ")" + (string.IsNullOrEmpty(subCondition) ? "" : " and (" + subCondition.Substring(4) + ")");
                }

                var clients = connection.Query<ClientModel>("select * from AxeValeurs_Client inner join AxeValeurs on AxeValeurs.ID = AxeValeurs_Client.ID where AxeValeurs.AxeID = " + axeID + condition, filterArgs.Concat(conditionArgs).ToArray());
                values = DefaultMapper.Mapper.MapToClientModel(clients).OfType<T>().ToList();
            }
            else
            {
                if (!string.IsNullOrEmpty(condition))
                {
                    condition = " and (" + condition + ")" + (string.IsNullOrEmpty(subCondition) ? "" : " and (" + subCondition.Substring(4) + ")");
                }

                var values2 = connection.Query<DbEntities.AxeValeur>("select * from AxeValeurs where AxeID = " + axeID + condition, filterArgs.Concat(conditionArgs).ToArray());
                values = new List<T>();
                foreach (var av in values2)
                    values.Add(DefaultMapper.Mapper.MapToAxeValeurModel<T>(av));
            }

            // Name comes from the account's user translation in the user's culture; a result
            // starting with "@:" is a reference, and the text after those two characters is looked
            // up as an application translation.
            foreach (var av in values)
            {
                av.Name = tradProvider.GetUserTranslation(av.TradCode, connectedUser.Culture, connectedUser.AccountID);

                if (av.Name.StartsWith("@:"))
                    av.Name = tradProvider.GetAppTranslation(av.Name.Substring(2), connectedUser.Culture);
            }

            return values;
        }

        public List<AxeValeurAxeModel> GetAxeValeurs(List<int> axeValeurIDs)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Maps each expense to the value ID it holds on the axis, or to null when it has no link
        /// for that axis; returns null for a null or empty list.
        /// </summary>
        public Dictionary<long, int?> GetAxeValeursIDs(int axeID, List<long> expenseIDs)
        {
            Dictionary<long, int?> result = null;

            if (expenseIDs != null && expenseIDs.Count > 0)
                result = new Dictionary<long, int?>();
            else
                return null;

            var connection = dbProvider.Get();

            // One query per expense; a duplicate expense ID throws from Dictionary.Add.
            foreach (var expenseID in expenseIDs)
            {
                var axeValeurID = connection.Table<DbEntities.ExpensesAxesValeur>().Where(eav => eav.AxeID == axeID && eav.ExpenseID == expenseID).FirstOrDefault();

                // A link row whose AxeValeurID is null also maps the expense to null.
                if (axeValeurID != null)
                    result.Add(expenseID, axeValeurID.AxeValeurID);
                else
                    result.Add(expenseID, null);
            }

            return result;
        }

        /// <summary>
        /// The payment method must exist, since its model is dereferenced directly.
        /// </summary>
        public bool IsPaymentMethodPro(int paymentMethodID)
        {
            return GetAxeValeur<PaymentMethodModel>(paymentMethodID).IsPro;
        }

        /// <summary>
        /// Inserts or updates the base AxeValeurs row, then the matching subtype row for payment
        /// methods and clients, saves the name as a user translation and writes the final ID back
        /// to value.
        /// </summary>
        public void Save<T>(T value, bool commitChanges = true, bool skipGrantingsOnWebservicePlaform = true) where T : AxeValeurModel, new()
        {
            var connection = dbProvider.Get();

            var axeValeur = DefaultMapper.Mapper.MapToAxeValeur(value);
            var addMode = false;

            // An ID of 0 marks a new value; the subtype branch below uses addMode to choose
            // between insert and update.
            if (axeValeur.ID == 0)
            {
                // The ID is assigned here before the insert because the subtype row must reuse it.
                axeValeur.ID = connection.Next<DbEntities.AxeValeur>(s => s.ID);
                addMode = true;
                connection.Insert(axeValeur);
            }
            else
            {
                connection.Update(axeValeur);
            }

            // Other value types have no subtype table and skip straight to the translation.
            if (typeof(T) == typeof(PaymentMethodModel))
            {
                var paymentMethod = value as PaymentMethodModel;

                var dbPaymentMethod = DefaultMapper.Mapper.MapToPaymentMethod(paymentMethod);
                var sql = string.Empty;

                // A null IsPro or IsDebitingCompany is stored as 1; only an explicit false gives
                // 0.
                if (addMode)
                    sql = $"insert into AxeValeurs_PaymentMethod(ID, IsPro, Type, IsDebitingCompany, CounterPartAccountCorp) values({axeValeur.ID}, {(dbPaymentMethod.IsPro != false ? 1 : 0)}, ?, {(dbPaymentMethod.IsDebitingCompany != false ? 1 : 0)}, ?)";
                else
                    sql = $"update AxeValeurs_PaymentMethod set IsPro = {(dbPaymentMethod.IsPro != false ? 1 : 0)}, Type = ?, IsDebitingCompany = {(dbPaymentMethod.IsDebitingCompany != false ? 1 : 0)}, CounterPartAccountCorp = ? where ID = {axeValeur.ID}";

                // Interpolation turns a null Type or CounterPartAccountCorp into an empty string
                // before it is bound.
                connection.Execute(sql, $"{dbPaymentMethod.Type}", $"{dbPaymentMethod.CounterPartAccountCorp}");
            }
            else if (typeof(T) == typeof(ClientModel))
            {
                var client = value as ClientModel;

                var dbClient = DefaultMapper.Mapper.MapToClient(client);
                var sql = string.Empty;

                // DistanceIsKm is taken from the connected user when the client is created; an
                // update changes only the address.
                if (addMode)
                    sql = $"insert into AxeValeurs_Client(ID, Address, DistanceIsKm) values({axeValeur.ID}, ?, {(connectedUser.DistanceMeasureIsKm != false ? 1 : 0)})";
                else
                    sql = $"update AxeValeurs_Client set Address = ? where ID = {axeValeur.ID}";

                connection.Execute(sql, dbClient.Address);
            }

            // The name lives in the translation table under the value's TradCode, not in the value
            // row.
            tradProvider.SetUserTranslation(axeValeur.TradCode, value.Name, connectedUser.Culture, connectedUser.AccountID);

            value.ID = axeValeur.ID;
        }

        /// <summary>
        /// Soft-deletes a value after detaching its live children, so those children have no parent
        /// pointing at a deleted row.
        /// </summary>
        public void DeleteValeur(AxeValeurIDModel value)
        {
            var connection = dbProvider.Get();

            connection.Execute($"update AxeValeurs set ParentAxeValeurID = null where ParentAxeValeurID = {value.ID} and Deleted is null");

            // date('now') is SQLite's current UTC date as YYYY-MM-DD text; the row stays in the
            // table.
            connection.Execute($"update AxeValeurs set Deleted = date('now') where ID = {value.ID}");
        }

        /// <summary>
        /// True when no other live value on the same axis has the same code, compared trimmed and
        /// upper-cased; id excludes the value being edited.
        /// </summary>
        public bool IsCodeUnique(int axeID, int id, string code)
        {
            // An empty or null code always counts as unique.
            if (string.IsNullOrEmpty(code))
                return true;

            var connection = dbProvider.Get();

            var predicate = code.Trim().ToUpper();

            return !connection.Table<DbEntities.AxeValeur>()
                    .Any(v => v.AxeID == axeID && v.ID != id && v.Deleted == null && v.Code.Trim().ToUpper() == predicate);
        }

        /// <summary>
        /// Returns the axis value of the report's last live expense as a prefill: the value ID as
        /// text if that value still exists undeleted, the free-text Value when the link holds no
        /// value ID, else null.
        /// </summary>
        public string GetLastAxePrefillValue(int axeID, int reportID)
        {
            var connection = dbProvider.Get();

            // "Last" follows the order in which the table query returns the expenses of the
            // report.
            var lastExpense = connection.Table<Expense>().Where(e => e.ExpenseReportID == reportID).LastOrDefault(e => e.Deleted == null);

            if (lastExpense == null)
                return null;

            var result = connection.Table<DbEntities.ExpensesAxesValeur>().Where(av => av.ExpenseID == lastExpense.ID && av.AxeID == axeID).FirstOrDefault();

            if (result != null)
            {
                if (result.AxeValeurID != null)
                {
                    if (connection.Table<DbEntities.AxeValeur>().Any(a => a.ID == result.AxeValeurID && a.Deleted == null))
                        return result.AxeValeurID.ToString();
                }
                else
                    return result.Value;
            }

            return null;
        }

        /// <summary>
        /// Resolves a value's integer ID from its UniqueID, or null when none matches; the table
        /// name comes from the entity mapping.
        /// </summary>
        public int? GetAxeValeurID(string uniqueID)
        {
            var connection = dbProvider.Get();
            return connection.FindWithQuery<DbEntities.AxeValeur>("select * from " + connection.Table<DbEntities.AxeValeur>().Table.TableName + " where UniqueID = ?", uniqueID)?.ID;
        }

        /// <summary>
        /// Checks that no other live internal guest in scope has the same first and last name,
        /// compared trimmed and upper-cased, where two null names count as equal.
        /// </summary>
        public bool IsInternalGuestUnique(InternalGuestModel value)
        {
            var connection = dbProvider.Get();

            var account = connection.Find<Account>(connectedUser.AccountID);

            var companyModel = companyProvider.Get(value.CompanyID);

            // The scope is the company when the account groups guests by company or the company is
            // an accountant client; otherwise it is the whole account.
            var query = account.InternalGuestsByCompany == true || companyModel.IsExpertComptableClient == true ? connection.Table<DbEntities.InternalGuest>().Where(a => a.CompanyID == value.CompanyID && a.Deleted == null) : connection.Table<DbEntities.InternalGuest>().Where(a => a.AccountID == account.ID && a.Deleted == null);

            return !query
                .Any(ig => ig.ID != value.ID && ig.Firstname?.ToUpper().Trim() == value.Firstname?.ToUpper().Trim() && ig.Lastname?.ToUpper().Trim() == value.Lastname?.ToUpper().Trim());

        }

        /// <summary>
        /// Lists live internal guests of the company or of the account, depending on the account
        /// setting, optionally filtered by name and sorted by last then first name.
        /// </summary>
        public List<InternalGuestModel> GetInternalGuests(int companyID, InternalGuestQueryOptions options = null)
        {
            var connection = dbProvider.Get();

            var account = appProvider.GetAccount(connectedUser.AccountID);

            companyProvider.Get(companyID);

            var query = account.InternalGuestsByCompany == true ? connection.Table<DbEntities.InternalGuest>().Where(a => a.CompanyID == companyID && a.Deleted == null) : connection.Table<DbEntities.InternalGuest>().Where(a => a.AccountID == connectedUser.AccountID && a.Deleted == null);

            // Case-insensitive substring match on first or last name; for "mar" both "Marc" and
            // "Omar" match.
            if (options != null && !string.IsNullOrEmpty(options.Predicate))
                query = query.Where(ig => ig.Firstname.ToUpper().Contains(options.Predicate.ToUpper()) || ig.Lastname.ToUpper().Contains(options.Predicate.ToUpper()));

            query = query.OrderBy(a => a.Lastname).ThenBy(a => a.Firstname);

            return getInternalGuests(query.ToList()).ToList();
        }

        /// <summary>
        /// Copies guest entities to models; Auto is true exactly when the guest is linked to a
        /// user.
        /// </summary>
        static IEnumerable<InternalGuestModel> getInternalGuests(IEnumerable<DbEntities.InternalGuest> guests)
        {
            return guests.Select(ig => new InternalGuestModel()
            {
                AccountID = ig.AccountID,
                CompanyID = ig.CompanyID,
                Deleted = ig.Deleted,
                Firstname = ig.Firstname,
                Lastname = ig.Lastname,
                Mail = ig.Mail,
                Information = ig.Information,
                ID = ig.ID,
                Auto = ig.User_ID.HasValue,
                User_ID = ig.User_ID,
                UniqueID = ig.UniqueID
            });
        }

        /// <summary>
        /// Returns null when no guest has this ID.
        /// </summary>
        public InternalGuestModel GetInternalGuest(int ID)
        {
            var ig = dbProvider.Get().Find<DbEntities.InternalGuest>(ID);
            if (ig == null)
                return null;

            return getInternalGuests(new[] { ig }).Single();
        }

        /// <summary>
        /// Always inserts a new guest under the next ID; the ID is not written back to value.
        /// </summary>
        public void SaveInternalGuest(InternalGuestModel value)
        {
            var connection = dbProvider.Get();

            var internalGuest = DefaultMapper.Mapper.MapToInternalGuest(value);

            internalGuest.ID = connection.Next<DbEntities.InternalGuest>(s => s.ID);

            connection.Insert(internalGuest);
        }

        public void DeleteInternalGuest(int ID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Finds another payment method on the same axis with the same trimmed card number, and the
        /// same additional info when given; returns null when the card number is empty or nothing
        /// matches.
        /// </summary>
        public PaymentMethodModel GetPaymentMethodWithCardNumber(int axeID, int axeValeurId, string cardNumber, string additionalMatchingInfo)
        {
            var connection = dbProvider.Get();

            if (string.IsNullOrEmpty(cardNumber))
                return null;

            // axeValeurId excludes the payment method being edited; ToSql from the base provider
            // renders the text as a SQL literal.
            var sql = "select * from AxeValeurs_PaymentMethod inner join AxeValeurs on AxeValeurs.ID = AxeValeurs_PaymentMethod.ID where AxeValeurs_PaymentMethod.ID <> " + axeValeurId + " and AxeValeurs.AxeID = " + axeID + " and AxeValeurs_PaymentMethod.CardNumber = " + ToSql(cardNumber.Trim());

            if (!string.IsNullOrEmpty(additionalMatchingInfo))
                sql += " and AxeValeurs_PaymentMethod.AdditionalMatchingInfo = " + ToSql(additionalMatchingInfo.Trim());

            var paymentMethod = connection.FindWithQuery<DbEntities.PaymentMethod>(sql);

            if (paymentMethod != null)
                return DefaultMapper.Mapper.MapToPaymentMethodModel(paymentMethod);

            return null;
        }

        /// <summary>
        /// Returns the name of the company that owns the axis, found by joining entities, company
        /// entities and axes.
        /// </summary>
        public string GetAxeCompany(int axeID)
        {
            var connection = dbProvider.Get();

            var company = connection.FindWithQuery<DbEntities.Company>("select * from entities e inner join entities_company c on c.id = e.id inner join axes a on a.CompanyID = e.id where a.id = " + axeID);

            return company.Name;
        }

        public void UpdateClientsRebillablePrice(int companyId, decimal oldValue, decimal newValue)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the client linked to the expense through its axis values, or null when the
        /// expense has none.
        /// </summary>
        public ClientModel GetClientByExpense(long expenseID)
        {
            var connection = dbProvider.Get();
            var client = connection.FindWithQuery<Client>("select c.* from AxeValeurs_Client c inner join ExpensesAxesValeurs e on c.ID = e.AxeValeurID where e.ExpenseID = " + expenseID);

            if (client == null)
                return null;

            return DefaultMapper.Mapper.MapToClientModel(client);
        }

        UserModel IAxeProvider.GetUserFromInternalGuest(string guest, int accountID)
        {
            throw new NotImplementedException("Inutilisé sur mobile");
        }

        /// <summary>
        /// Returns null when no axis has this ID.
        /// </summary>
        public AxeModel GetAxe(int axeID)
        {
            var connection = dbProvider.Get();

            var result = connection.Table<DbEntities.Axe>().FirstOrDefault(a => a.ID == axeID);

            if (result == null)
                return null;

            return DefaultMapper.Mapper.MapToAxeModel(result);
        }

        /// <summary>
        /// Counts live direct children of a value on the given axis; a parent ID of 0 returns 0
        /// without querying.
        /// </summary>
        public int CountChildValues(int parentAxeValeurID, int AxeID)
        {
            var connection = dbProvider.Get();

            if (parentAxeValeurID == 0)
                return 0;

            return connection.ExecuteScalar<int>($"select count(*) from AxeValeurs where ParentAxeValeurID = {parentAxeValeurID} and AxeID = {AxeID} and Deleted is null");
        }

        /// <summary>
        /// A mail is unique when no user has it (compared lower-cased) and no other live internal
        /// guest has it, within the company when the account groups guests by company, else within
        /// the account.
        /// </summary>
        public bool IsInternalGuestMailUnique(int accountID, int companyID, int id, string mail)
        {
            var connection = dbProvider.Get();

            bool isUserMail;

            if (connection.Table<DbEntities.Account>().Any(a => a.ID == accountID && a.InternalGuestsByCompany == true))
            {
                isUserMail = connection.FindWithQuery<DbEntities.User>("select Entities_User.*, Entities.AccountID, Entities.Name, Entities.Code, Entities.UniqueID, Entities.Deleted from Entities_User inner join Entities on Entities.ID = Entities_User.ID where Mail = ? and CompanyID = ?", mail.ToLower(), companyID) != null;

                return !(isUserMail || connection.Table<DbEntities.InternalGuest>().Any(u => u.Mail == mail && u.ID != id && u.Deleted == null && u.AccountID == accountID && u.CompanyID == companyID));
            }
            else
            {
                isUserMail = connection.FindWithQuery<DbEntities.User>("select Entities_User.*, Entities.AccountID, Entities.Name, Entities.Code, Entities.UniqueID, Entities.Deleted from Entities_User inner join Entities on Entities.ID = Entities_User.ID where Mail = ? and AccountID = ?", mail.ToLower(), accountID) != null;

                return !(isUserMail || connection.Table<DbEntities.InternalGuest>().Any(u => u.Mail == mail && u.ID != id && u.Deleted == null && u.AccountID == accountID));
            }
        }

        public List<AxeModel> GetAxesAccount(int accountId, bool onlyCustom)
        {
            throw new NotImplementedException();
        }

        public List<WorkflowStepModel> GetWorkflowStepsInfoAffectedToAxeValue(int id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the live direct children of a value, each carrying its code and an axis model
        /// that holds only the child axis's TradCode.
        /// </summary>
        public List<AxeValeurAxeModel> GetChildren(int parentAxeValeurID)
        {
            var connection = dbProvider.Get();

            var result = connection.Table<DbEntities.AxeValeur>().Where(v => v.ParentAxeValeurID == parentAxeValeurID && v.Deleted == null).Select(v => new AxeValeurAxeModel() { Code = v.Code, AxeID = v.AxeID }).ToList();

            // First throws if a child points at an axis that is missing from the table.
            foreach (var v in result)
                v.Axe = new AxeModel() { TradCode = connection.Table<DbEntities.Axe>().First(a => a.ID == v.AxeID).TradCode };

            return result;
        }

        public void DeleteAllValues(int axeID, List<AxeValeurModel> axeValeurs)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Loads an axis with its status rows per expense category, each row given its category
        /// model; the axis must exist, since First throws otherwise.
        /// </summary>
        public AxeModel GetWithStatus(int axeID)
        {
            var connection = dbProvider.Get();

            var axe = connection.Table<DbEntities.Axe>().First(a => a.ID == axeID);
            var axeModel = DefaultMapper.Mapper.MapToAxeModel(axe);
            var status = connection.Table<DbEntities.AxeStatusInCateg>().Where(s => s.AxeID == axeID).ToList();

            axeModel.Status = DefaultMapper.Mapper.MapToAxeStatusInCategModel(status).ToList();

            foreach (var s in axeModel.Status)
            {
                // A missing category yields null from FirstOrDefault, which is what reaches the
                // mapper.
                var category = connection.Table<DbEntities.ExpenseCategory>().FirstOrDefault(c => c.ID == s.ExpenseCategoryID);

                s.Category = DefaultMapper.Mapper.MapToExpenseCategoryModel(category);
            }

            return axeModel;
        }

        public void Undelete(int axeID, int id)
        {
            throw new NotImplementedException();
        }

        public AxeModel GetAxeBySpecificCode(string specificCode, int companyId)
        {
            throw new NotImplementedException();
        }

        public SupplierModel GetSupplierByVatNumber(int axeID, string vatNumber)
        {
            throw new NotImplementedException();
        }

        public SupplierModel GetSupplierBySiren(int axeID, string siren, bool allowDeleted = true)
        {
            throw new NotImplementedException();
        }

        public bool ChangeSuppliersApprover(int axeID, int ID, int previousApproverID, WorkflowStepModel newStep)
        {
            throw new NotImplementedException();
        }

        public System.Threading.Tasks.Task<PaymentMethodModel> GetPaymentMethodAsync(int paymentMethodId)
        {
            throw new NotImplementedException();
        }

        public List<AxeStatusInCategModel> GetAxesStatus(List<int> axeIds, int reportTypeId, int companyId)
        {
            throw new NotImplementedException();
        }

        public List<T> GetAxesValues<T>(List<int> axeValeurIDs) where T : AxeValeurModel
        {
            throw new NotImplementedException();
        }

        public List<AxeModel> GetCompanyAxes(int companyId)
        {
            throw new NotImplementedException();
        }

        public int Count(int axeID, string code)
        {
            throw new NotImplementedException();
        }

        public InternalGuestExportModel GetUserFromInternalGuestForExport(string guest, int accountID)
        {
            throw new NotImplementedException();
        }

        public int PaymentMethodWithCardNumberCount(int axeID, string cardNumber)
        {
            throw new NotImplementedException();
        }
    }
}
