/*
 * Reads and writes user data in a local SQLite database, mapping DbEntities rows to and from model
 * types through DefaultMapper. Each method opens its own connection with dbProvider.Get(). The
 * private getUser is the main read path: one joined query on Entities_User and Entities, then
 * role, permissions, axis prefill, parameters, parent entities, advance-payment flags and
 * scheduled changes. GetUserAxePrefill and getUser share the same prefill filtering in
 * getAxePreFillModels. Save(UserModel) writes the user and its parameters inside a transaction
 * and, when the currency changes, setUserDevise recomputes conversion rates. The injected
 * connectedUser scopes favorite trips and addresses and supplies the IDs passed to the rate
 * service.
 */
using System.Linq.Expressions;
using ZendaNoFramework.Core;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using SQLite;

namespace obsario.Mobile.Provider
{
  /// <summary>
  /// Implements IUserProvider for the local store. User rows live in Entities_User, and shared
  /// columns such as AccountID, Name and Deleted live in Entities, which is joined on the same ID.
  /// </summary>
  public class UserProvider : SqlBaseProvider, IUserProvider
  {
    private readonly IDbProvider dbProvider;
    /// <summary>
    /// Gives currency conversion rates when setUserDevise converts advance payments and expenses to
    /// a new user currency.
    /// </summary>
    private readonly In2fRateService rateService;
    /// <summary>
    /// The signed-in user. Its ID scopes favorite trips and the home and work addresses, and its ID
    /// and CompanyID go to every rate lookup.
    /// </summary>
    private readonly ConnectedUser connectedUser;

    public UserProvider(IDbProvider dbProvider, In2fRateService rateService, ConnectedUser connectedUser)
    {
      this.dbProvider = dbProvider;
      this.rateService = rateService;
      this.connectedUser = connectedUser;
    }

    /// <summary>
    /// Disables the user rather than removing the row: only State changes, to "Disabled", and the
    /// updated row is mapped back to a UserModel.
    /// </summary>
    public UserModel Delete(int id)
    {
      var db = dbProvider.Get();
      var dbUser = db.Find<DbEntities.User>(id);
      dbUser.State = "Disabled";
      db.Update(dbUser);

      return DefaultMapper.Mapper.MapToUserModel(dbUser);
    }

    public List<FavTripModel> GetFavoritesTrips()
    {
      // Returns the connected user's favorite trips with no Deleted timestamp, so trips
      // soft-deleted by DeleteFavTrip drop out of this list.
      return DefaultMapper.Mapper.MapToFavTripModel(dbProvider.Get().Table<DbEntities.FavTrip>().Where(ft => ft.UserID == connectedUser.ID && ft.Deleted == null)).ToList();
    }

    public FavTripModel GetFavoriteTrip(int id)
    {
      // Matches on both ID and the connected user's ID, so another user's trip ID finds nothing.
      // There is no Deleted filter here, so a soft-deleted trip is still returned by its ID.
      return DefaultMapper.Mapper.MapToFavTripModel(dbProvider.Get().Table<DbEntities.FavTrip>().FirstOrDefault(ft => ft.UserID == connectedUser.ID && ft.ID == id));

    }

    public UserModel GetUser(string mail, bool allowDeleted = false)
    {
      // Matches mail without regard to case by applying SQLite lower() to both the column and the
      // bound parameter, then builds the full model through getUser.
      return this.getUser("lower(Mail) = lower(?)", mail);
    }

    public UserModel GetUserByMail(string mail)
    {
      throw new NotImplementedException();
    }

    public UserLightModel GetUserLight(int id)
    {
      // Joins Entities only to read its Deleted column, which Entities_User lacks. Returns null
      // when no row has this ID.
      var dbUser = dbProvider.Get().FindWithQuery<DbEntities.User>(
        "select Entities_User.*, Entities.Deleted from Entities_User inner join Entities on Entities.ID = Entities_User.ID where Entities_User.ID = ?", id);
      if (dbUser == null)
        return null;

      // Copies the fields by hand rather than through DefaultMapper, so a new column on the light
      // model must be added here too.
      return new UserLightModel
      {
        ID = dbUser.ID,
        State = dbUser.State,
        CompanyID = dbUser.CompanyID,
        Mail = dbUser.Mail,
        FirstName = dbUser.FirstName,
        LastName = dbUser.LastName,
        Login = dbUser.Login,
        RoleID = dbUser.RoleID,
        UserProfileID = dbUser.UserProfileID,
        ManagerID = dbUser.ManagerID,
        AvatarID = dbUser.AvatarID,
        Deleted = dbUser.Deleted,
        DeviseID = dbUser.DeviseID
      };
    }

    public List<UserModel> GetUsers(List<int> usersIds)
    {
      throw new NotImplementedException();
    }

    public int GetUsersCount(int accountID, UserQueryOptions options)
    {
      throw new NotImplementedException();
    }

    public List<RoleModel> GetAdminsRoles(int accountID)
    {
      throw new NotImplementedException();
    }

    public List<AxePreFillModel> GetUserAxePrefill(int userID)
    {
      var db = dbProvider.Get();
      // Loads every prefill row of the user, filtered or not. getAxePreFillModels then decides
      // which rows survive.
      var axesPreFill = db.Table<DbEntities.AxePreFill>().Where(ap => ap.UserID == userID).ToList();
      // Reads the user row so the default cost center can filter child axis
      // values. It stays null when the user row is missing.
      var defaultCostCenterID = db.Find<DbEntities.User>(userID)?.DefaultCostCenterID;

      return getAxePreFillModels(axesPreFill, defaultCostCenterID);
    }

    /// <summary>
    /// Turns prefill rows into models and drops some "Specific" rows. A row is skipped when its
    /// axis value is deleted. It is also skipped when the value has a parent that is deleted or not
    /// itself prefilled, and the user has a default cost center that differs from that parent.
    /// Example: value 12 has parent 5, and 5 is not in the list. With default cost center 7, row 12
    /// is skipped. With default 5 or none, it is kept.
    /// </summary>
    private List<AxePreFillModel> getAxePreFillModels(List<DbEntities.AxePreFill> axePreFills, int? defaultCostCenterID)
    {
      var db = dbProvider.Get();

      var axesPreFill = new List<AxePreFillModel>();

      foreach (var ap in axePreFills)
      {
        if (ap.Type == "Specific")
        {
          // First throws when the referenced axis value row is missing, so every Specific row
          // needs an existing AxeValeur.
          var axeValeur = db.Table<DbEntities.AxeValeur>().First(v => v.ID == ap.AxeValeurID);
          if (axeValeur.Deleted != null)
            continue;
          if (axeValeur.ParentAxeValeurID != null)
          {
            var parentAxeValeur = db.Table<DbEntities.AxeValeur>().First(v => v.ID == axeValeur.ParentAxeValeurID);
            // The parent check passes when the parent is deleted or has no prefill row of its own.
            // Only then does the default cost center decide whether the child is dropped.
            if (parentAxeValeur.Deleted != null || axePreFills.All(p => p.AxeValeurID != axeValeur.ParentAxeValeurID))
            {
              if (defaultCostCenterID != null)
              {
                if (defaultCostCenterID != axeValeur.ParentAxeValeurID)
                  continue;
              }
            }
          }
        }
        // Fills a null Type from IsPreFilled: true gives "LastUsed" and false gives "None". When
        // both are null, Type stays null. This changes the passed-in entities as well as the
        // models.
        if (ap.IsPreFilled == true && ap.Type == null)
          ap.Type = "LastUsed";
        else if (ap.IsPreFilled == false && ap.Type == null)
          ap.Type = "None";
        axesPreFill.Add(
          new AxePreFillModel()
            {
            AxeID = ap.AxeID,
            ID = ap.ID,
            UserID = ap.UserID,
            Type = ap.Type,
            AxeValeurID = ap.AxeValeurID
            });
      }

      return axesPreFill;
    }

    /// <summary>
    /// Looks up by primary key with the same loading as the mail overload.
    /// </summary>
    public UserModel GetUser(int userID, bool allowDeleted = false)
    {
      return this.getUser("Entities_User.ID = ?", userID);
    }

    /// <summary>
    /// The condition text is put straight into the SQL, while arg is bound as the single parameter.
    /// Callers pass fixed conditions on the joined columns, such as "Entities_User.ID = ?".
    /// </summary>
    private UserModel getUser(string condition, object arg)
    {
      var db = dbProvider.Get();
      try
      {
        var dbUser =
          db.FindWithQuery<DbEntities.User>(
            $"select Entities_User.*, Entities.AccountID, Entities.Name, Entities.Code, Entities.UniqueID, Entities.Deleted from Entities_User inner join Entities on Entities.ID = Entities_User.ID where {condition}",
            arg);
        // No matching user returns null before any related data is loaded.
        if (dbUser == null)
          return null;

        var result = DefaultMapper.Mapper.MapToUserModel(dbUser);

        // The role row for RoleID is expected to exist, since its ID is read next to load the
        // permissions.
        var r = db.Find<DbEntities.Role>(result.RoleID);
        result.UserRole = DefaultMapper.Mapper.MapToRoleModel(r);
        var rolePermissions = db.Table<DbEntities.RolePermission>().Where(rp => rp.RoleID == r.ID).ToList();
        result.UserRole.RolePermissions = DefaultMapper.Mapper.MapToRolePermissionModel(rolePermissions).ToList();

        // Uses the same filtering as GetUserAxePrefill, with the cost center taken from the mapped
        // model's DefaultCostCenterID.
        result.AxesPreFill = this.getAxePreFillModels(db.Table<DbEntities.AxePreFill>().Where(a => a.UserID == result.ID).ToList(), result.DefaultCostCenterID);

        result.UserParameters = new List<UserParameterModel>();
        foreach (var up in db.Table<DbEntities.UserParameter>().Where(p => p.UserID == result.ID).ToList())
          result.UserParameters.Add(DefaultMapper.Mapper.MapToUserParameterModel(up));

        // Collects the parent IDs of every EntityEntity link where this user is the child.
        result.ParentEntities = db.Table<DbEntities.EntityEntity>().Where(ee => ee.Childs_ID == result.ID).ToList().Select(ee => ee.Parents_ID).ToList();
        // True when the summed amount of non-deleted advance payments, on non-deleted manual lists
        // assigned to this user in accounts in "Manual" or "ManualHybrid" mode, is positive. A
        // negative sum is clamped to 0. Example: amounts 100 and -30 give 70, so true; a sum of
        // -50 gives 0, so false.
        result.HasAdvancePaymentManualAffected = db.ExecuteScalar<int>(
          @"select case when sum(ap.amount) < 0 then 0 else sum(ap.amount) end
                            from AdvancePaymentManualLists l
                            inner join AdvancePayments ap on l.ID = ap.AdvancePaymentManualListID
                            inner join Entities e on e.ID = l.AffectedUserID
                            inner join Accounts a on e.AccountID = a.ID
                            where (a.AdvancePaymentMode = ? or a.AdvancePaymentMode = ?) and
                            l.AffectedUserID = ? and l.Deleted is null and ap.Deleted is null",
          "Manual",
          "ManualHybrid",
          dbUser.ID) > 0;
        // Reads the account's hybrid timeout in days, with values of 0 or less read as 0.
        var manualHybridTimeoutInDays = db.ExecuteScalar<int>(
          "select case when a.AdvancePaymentManualHybridAffectedInDay > 0 then a.AdvancePaymentManualHybridAffectedInDay else 0 end from Accounts a where a.ID = ?",
          dbUser.AccountID);
        // Like the manual flag but only for "ManualHybrid" accounts. It counts only lists whose
        // first advance payment (lowest ID) is dated on or before today minus the timeout.
        // Example: with a timeout of 10 days and today the 20th, the cutoff is the 10th, so a list
        // whose first payment is dated the 8th counts and one dated the 12th does not.
        result.HasAdvancePaymentManualHybridTimeout = db.ExecuteScalar<int>(
          @"select case when sum(ap.amount) < 0 then 0 else sum(ap.amount) end
                                from AdvancePaymentManualLists l
                                inner join AdvancePayments ap on l.ID = ap.AdvancePaymentManualListID
                                inner join Entities e on e.ID = l.AffectedUserID
                                inner join Accounts a on e.AccountID = a.ID
                                where a.AdvancePaymentMode = ? and
                                l.AffectedUserID = ? and l.Deleted is null and ap.Deleted is null and
                                ? >= (select s.Date from AdvancePayments s where s.AdvancePaymentManualListID = l.ID order by s.ID limit 1)",
          "ManualHybrid",
          dbUser.ID,
          DateTime.Today.AddDays(-manualHybridTimeoutInDays)) > 0;

        // Attaches any pending company or profile change, or null when none is pending.
        result.ScheduledCompanyChange = GetScheduledCompanyChange(result.ID);
        result.ScheduledProfileChange = GetScheduledProfileChange(result.ID);

        return result;
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// True when no user row with an ID other than id has the same mail, ignoring case. Excluding
    /// id lets a user keep their own mail. Passing 0 for a new user checks every row.
    /// </summary>
    public bool IsMailUnique(int accountID, int id, string mail)
    {
      var db = dbProvider.Get();
      return !db.Table<DbEntities.User>().Any(u => u.Mail.ToLower() == mail.ToLower() && u.ID != id);
    }

    /// <summary>
    /// Updates an existing user only. A missing UserSave row throws before any write.
    /// </summary>
    public async Task Save(UserModel value)
    {
      var db = dbProvider.Get();

      var dbUser = db.Find<DbEntities.UserSave>(value.ID);
      if (dbUser == null)
        throw new NotImplementedException();

      // Keeps the stored currency before the mapper overwrites dbUser, so the change can be
      // detected after mapping.
      var oldDeviseID = dbUser.DeviseID;

      DefaultMapper.Mapper.MapToUserSave(value, dbUser);
      // Only a transaction begun here is committed or rolled back here. If the caller already
      // holds one, the caller keeps control of it.
      var transAlready = db.IsInTransaction;
      if (!transAlready)
        db.BeginTransaction();
      try
      {
        db.Update(dbUser);

        // Replaces all parameters: existing rows are deleted and value.UserParameters is inserted
        // again, so an empty list clears them all.
        db.Execute("delete from UserParameters where USerID = ?", dbUser.ID);
        foreach (var p in value.UserParameters)
        {
          var up = new DbEntities.UserParameter()
            {
            Key = p.Key,
            Value = p.Value,
            UserID = dbUser.ID
            };
          db.Insert(up);
        }
        // Recomputes conversion rates only when there was a stored currency (above 0) and it
        // changed. Example: 3 to 5 recomputes; 0 to 5 and 5 to 5 do not.
        if (oldDeviseID > 0 && oldDeviseID != value.DeviseID)
          await setUserDevise(value.ID, value.DeviseID);
        if (!transAlready)
          db.Commit();
      }
      catch
      {
        if (!transAlready)
          db.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Moves the user's advance payments and expenses to the currency deviseID. Rows already in
    /// that currency get rate 1 through a bulk update. Each other row gets a rate from its own
    /// currency code to the new code, and a rate of 0 or less leaves that row unchanged.
    /// </summary>
    private async Task setUserDevise(int userID, long deviseID)
    {
      var db = dbProvider.Get();
      // The target currency row must exist, because its Code is read directly.
      var toDeviseCode = db.Find<DbEntities.Devise>(deviseID).Code;
      db.Execute(
        "update AdvancePayments set UserDeviseConvRate = 1, UserDeviseID = ? where AffectedUserID = ? and DeviseID = ? and Deleted is null",
        deviseID,
        userID,
        deviseID);
      var advancePayments =
        db.Table<DbEntities.AdvancePayment>().Where(e => e.AffectedUserID == userID && e.DeviseID != deviseID && e.Deleted == null).ToList();
      foreach (var advancePayment in advancePayments)
      {
        var fromDeviseCode = db.Find<DbEntities.Devise>(advancePayment.DeviseID).Code;
        // Advance payments use today's rate. Expenses below use their ExpenseDate and fall back to
        // today when it is null.
        var rate =
          await rateService.GetAsync(null, fromDeviseCode, toDeviseCode, DateTime.Today, connectedUser.ID, connectedUser.CompanyID);
        if (rate > 0)
        {
          advancePayment.UserDeviseConvRate = rate;
          advancePayment.UserDeviseID = deviseID;
          db.Update(advancePayment);
        }
      }

      // Same two steps as for advance payments. Neither the bulk update nor the query here filters
      // on Deleted.
      db.Execute(
        "update Expenses set UserDeviseConvRate = 1, UserDeviseID = ? where AffectedUserID = ? and DeviseID = ?",
        deviseID,
        userID,
        deviseID);
      var expenses =
        db.Table<DbEntities.Expense>().Where(e => e.AffectedUserID == userID && e.DeviseID != deviseID).ToList();
      foreach (var expense in expenses)
      {
        var fromDeviseCode = db.Find<DbEntities.Devise>(expense.DeviseID).Code;
        var rate =
          await rateService.GetAsync(
            null,
            fromDeviseCode,
            toDeviseCode,
            expense.ExpenseDate ?? DateTime.Today,
            connectedUser.ID,
            connectedUser.CompanyID);
        if (rate > 0)
        {
          expense.UserDeviseConvRate = rate;
          expense.UserDeviseID = deviseID;
          db.Update(expense);
        }
      }
    }

    /// <summary>
    /// A blank or whitespace address clears the coordinates and place ID. The address text itself
    /// is still stored as given.
    /// </summary>
    public void SetHomeAddress(string address, decimal lat, decimal lng, string placeId)
    {
      var db = dbProvider.Get();
      var user = db.Find<DbEntities.User>(this.connectedUser.ID);
      user.HomeAddress = address;
      if (string.IsNullOrWhiteSpace(address))
      {
        user.HomeLat = null;
        user.HomeLng = null;
        user.HomePlaceID = null;
      }
      else
      {
        user.HomeLat = lat;
        user.HomeLng = lng;
        user.HomePlaceID = placeId;
      }
      db.Update(user);
    }

    /// <summary>
    /// Sets the avatar with a direct SQL update, then sets FileExistsOnServer to false on the
    /// document row. That row must exist, because it is changed without a null check.
    /// </summary>
    public void SetUserAvatar(int userID, string documentID)
    {
      var db = dbProvider.Get();
      db.Execute(@"update Entities_User set AvatarID = ? where ID = ?", documentID, userID);
      var document = db.Find<DbEntities.Document>(documentID);
      document.FileExistsOnServer = false;
      db.Update(document);
    }

    /// <summary>
    /// Same rules as SetHomeAddress, applied to the work address columns.
    /// </summary>
    public void SetWorkAddress(string address, decimal lat, decimal lng, string placeId)
    {
      var db = dbProvider.Get();
      var user = db.Find<DbEntities.User>(this.connectedUser.ID);
      user.WorkAddress = address;
      if (string.IsNullOrWhiteSpace(address))
      {
        user.WorkLat = null;
        user.WorkLng = null;
        user.WorkPlaceID = null;
      }
      else
      {
        user.WorkLat = lat;
        user.WorkLng = lng;
        user.WorkPlaceID = placeId;
      }
      db.Update(user);
    }

    /// <summary>
    /// Inserts when value.ID is 0 or no row matches, and otherwise updates the existing row. New
    /// rows get the connected user as owner, a creation date, no modification date and an ID from
    /// db.Next over FavTrip IDs.
    /// </summary>
    public void Save(FavTripModel value)
    {
      var db = dbProvider.Get();
      var dbFavTrip = db.Find<DbEntities.FavTrip>(value.ID);
      if (dbFavTrip == null || value.ID == 0)
      {
        dbFavTrip = DefaultMapper.Mapper.MapToFavTrip(value);
        dbFavTrip.CreationDate = DateTime.Now;
        dbFavTrip.UserID = this.connectedUser.ID;
        dbFavTrip.LastModificationDate = null;
        dbFavTrip.ID = db.Next<DbEntities.FavTrip>(s => s.ID);
        db.Insert(dbFavTrip);
      }
      else
      {
        DefaultMapper.Mapper.MapToFavTrip(value, dbFavTrip);
        dbFavTrip.LastModificationDate = DateTime.Now;
        db.Update(dbFavTrip);
      }
      // Writes the stored ID back into the model, so a caller that inserted a trip sees its new
      // ID.
      value.ID = dbFavTrip.ID;
    }

    /// <summary>
    /// Soft-deletes by setting a Deleted timestamp. GetFavoritesTrips hides the trip, but
    /// GetFavoriteTrip still finds it.
    /// </summary>
    public void DeleteFavTrip(int id)
    {
      var db = dbProvider.Get();
      var dbFavTrip = db.Find<DbEntities.FavTrip>(id);
      dbFavTrip.Deleted = DateTime.Now;
      db.Update(dbFavTrip);
    }

    public List<MobileDeviceModel> GetDevices()
    {
      throw new NotImplementedException();
    }

    public void DeactivateDevice(int id)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Takes the first active subscription of the account. It returns false when there is none or
    /// when its inclusive end date is earlier than date. Example: with an end date of the 31st, the
    /// 31st gives true and the 1st of the next month gives false.
    /// </summary>
    public bool IsSubscriptionActive(int accountID, DateTime date)
    {
      var db = dbProvider.Get();
      var plan =
        db.Table<DbEntities.PlanSubscription>().Where(ps => ps.IsActiveSubscription && ps.AccountID == accountID)
          .FirstOrDefault();
      if (plan == null || plan.SubscriptionEndDateIncluded < date)
        return false;
      else
        return true;
    }

    public UserModel GetUserByUniqueID(string uniqueID)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Uses the mail lookup with the default allowDeleted value.
    /// </summary>
    public UserModel GetUserForValidation(string mail)
    {
      return this.GetUser(mail);
    }

    /// <summary>
    /// Updates or inserts the single DefaultVehicleID parameter of the user, keyed by UserID and
    /// Key. An existing row is updated in place rather than duplicated.
    /// </summary>
    public void SetDefaultVehicle(int userID, string vehicleUniqueID)
    {
      var db = dbProvider.Get();
      var key = UserParameters.DefaultVehicleID.Key;
      var ps = db.Table<DbEntities.UserParameter>().Where(p => p.UserID == userID && p.Key == key).FirstOrDefault();
      if (ps == null)
      {
        ps = new DbEntities.UserParameter()
          {
          Key = key,
          Value = vehicleUniqueID,
          UserID = userID
          };
        db.Insert(ps);
      }
      else
        db.Execute("update UserParameters set Value = ? where UserID = ? and Key = ?", vehicleUniqueID, userID, key);
    }

    public void SetDefaultPaymentMethod(int userID, string pmUid)
    {
      throw new NotImplementedException();
    }

    public void ActivateDevice(int id)
    {
      throw new NotImplementedException();
    }

    public bool GotUnsubmitteddReport(int userID, out List<int> reportTypeIDs)
    {
      reportTypeIDs = new List<int>();
      return false;
    }

    public bool IsLastAdmin(int userID)
    {
      return false;
    }

    public List<UserDayOffModel> GetDaysOff(int userId, DateTime? startDate, DateTime? endDate)
    {
      return new List<UserDayOffModel>();
    }

    public bool IsDayOff(int userId, DateTime date)
    {
      return false;
    }

    public UserModel GetUserByLogin(string loginOrMail, string idp = "")
    {
      throw new NotImplementedException();
    }

    public bool IsDirectManager(int id)
    {
      throw new NotImplementedException();
    }

    public bool GotUnsubmitteddReport(int userID, List<int> reportTypeIDs, StatusCode maxStatus = StatusCode.Rejected)
    {
      reportTypeIDs = new List<int>();
      return false;
    }

    public Stream ExportUsersXlsx(List<UserModel> users)
    {
      throw new NotImplementedException("Unused on mobile");
    }

    public bool CanManageAllCompanies(RoleModel role, int accountID)
    {
      throw new NotImplementedException();
    }

    public Stream ExportUsersXlsx()
    {
      throw new NotImplementedException();
    }

    public ExportDataModel GetExportUsers()
    {
      throw new NotImplementedException();
    }

    public void ChangeManager(List<int> usersID, int managerID, bool? includeReportsToBeApproved, int? oldManagerID)
    {
      throw new NotImplementedException();
    }

    public int CountReportsToBeApproved(int managerID)
    {
      throw new NotImplementedException();
    }

    public FenrarenUserInfo GetFenrarenUserInfo(int userID, int? companyID)
    {
      throw new NotImplementedException();
    }

    public FenrarenUser GetFenrarenUserByReport(int reportID)
    {
      throw new NotImplementedException();
    }

    public void SaveAuxiliaryAccount(int iD, string auxiliaryAccount)
    {
      throw new NotImplementedException();
    }

    public void UpdateUserAuxiliaryAccounting(int reportID)
    {
      throw new NotImplementedException();
    }

    public void UpdateUserAuxiliaryAccounting(UserModel user)
    {
      throw new NotImplementedException();
    }

    public void Save(UserCompanyChangeModel userCompanyChange)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// A change is pending when it is not deleted, done or abandoned. FindWithQuery takes the first
    /// such row. When one exists, the new company's Name is read from Entities and is null if that
    /// entity is missing.
    /// </summary>
    public UserCompanyChangeModel GetScheduledCompanyChange(int userID)
    {
      var db = dbProvider.Get();
      var dbUserCompanyChange = db.FindWithQuery<DbEntities.UserCompanyChange>(
        "select * from UserCompanyChanges where UserID = ? and Deleted is null and ChangeDone is null and ChangeAbandoned is null",
        userID);
      var userCompanyChange = DefaultMapper.Mapper.MapToUserCompanyChangeModel(dbUserCompanyChange);
      if (userCompanyChange != null)
      {
        userCompanyChange.NewCompanyName =
          db.Table<DbEntities.Entity>().Where(c => c.ID == dbUserCompanyChange.NewCompanyID).Select(c => c.Name)
            .FirstOrDefault();
      }
      return userCompanyChange;
    }

    public List<UserCompanyChangeModel> GetScheduledCompanyChanges(List<int> usersID)
    {
      throw new NotImplementedException();
    }

    public void Save(UserProfileChangeModel profileChange)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Same pending rules as for company changes. The TradCode of the target user profile is added,
    /// or null when that profile is missing.
    /// </summary>
    public UserProfileChangeModel GetScheduledProfileChange(int userID)
    {
      var db = dbProvider.Get();
      var dbUserProfileChange = db.FindWithQuery<DbEntities.UserProfileChange>(
        "select * from UserProfileChanges where UserID = ? and Deleted is null and ChangeDone is null and ChangeAbandoned is null",
        userID);
      var userProfileChange = DefaultMapper.Mapper.MapToUserProfileChangeModel(dbUserProfileChange);
      if (userProfileChange != null)
      {
        userProfileChange.NewUserProfileTradCode =
          db.Table<DbEntities.UserProfile>().Where(c => c.ID == dbUserProfileChange.NewUserProfileID).Select(c => c.TradCode)
            .FirstOrDefault();
      }
      return userProfileChange;
    }

    /// <summary>
    /// Returns the parent ID of each membership row of the user. Duplicates are kept, and the list
    /// is empty when there are none.
    /// </summary>
    public List<int> GetMemberships(int userID)
    {
      var db = dbProvider.Get();
      return db.Table<DbEntities.UserMembership>().Where(um => um.UserID == userID)
        .Select(um => um.Parents_ID).ToList();
    }

    public List<UserCompanyChangeModel> GetScheduledCompanyChangesToProcess()
    {
      throw new NotImplementedException();
    }

    public List<UserProfileChangeModel> GetScheduledProfileChangesToProcess()
    {
      throw new NotImplementedException();
    }

    public AdvancePaymentInfoModel UpdateAdvanceInfo()
    {
      throw new NotImplementedException();
    }

    public Task UpdateUser(string user, string messageCulture)
    {
      throw new NotImplementedException();
    }

    public List<UserLightModel> GetAffectedUsers(int connectedManagerID, string screen)
    {
      throw new NotImplementedException();
    }

    public void DeletePairingToken(int userID)
    {
      throw new NotImplementedException();
    }

    public void AddPairingToken(int userID, string pairingCode)
    {
      throw new NotImplementedException();
    }

    public UserModel GetMainAccountantOfAccount(int accountID)
    {
      throw new NotImplementedException();
    }

    public int? GetManagerID(int uniqueID)
    {
      throw new NotImplementedException();
    }

    public List<UserExportImportModel> GetExportUsersImportModel()
    {
      throw new NotImplementedException();
    }

    public List<UserModel> GetUsersList(int accountID, UserQueryOptions options)
    {
      throw new NotImplementedException();
    }

    public UserModel GetUserByEmployeeNumber(string employeeNumber)
    {
      throw new NotImplementedException();
    }

    public List<int> GetDisputeResolverIDs(int accountID)
    {
      throw new NotImplementedException();
    }

    public List<UserLightModel> GetUsersForList(int accountId, UserQueryOptions options)
    {
      throw new NotImplementedException();
    }

    public void Restore(long userID, string newMail)
    {
      throw new NotImplementedException();
    }

    public List<string> GetExistingDomains(int accountID)
    {
      throw new NotImplementedException();
    }

    public List<UserLightModel> GetKnownUsersLight(int accountID, List<string> recipients)
    {
      throw new NotImplementedException();
    }

    public List<UserModel> GetKnownUsers(int accountID, UserQueryOptions options)
    {
      throw new NotImplementedException();
    }

    public List<UserModel> GetKnownUsers(int accountID, List<string> recipients)
    {
      throw new NotImplementedException();
    }

    public List<UserModel> GetManagers(string reportMasterType, int accountID, string predicate)
    {
      throw new NotImplementedException();
    }

    public List<UserLightModel> GetUserLights(List<int> ids)
    {
      throw new NotImplementedException();
    }

    public List<UserDayOffModel> GetPublicHolidays(int countryID, DateTime? startDate = null, DateTime? endDate = null)
    {
      throw new NotImplementedException();
    }

    public Task UnpairDeviceAsync(int id)
    {
      throw new NotImplementedException();
    }

    public UserDisplayerModel GetDisplayerModel(int userId)
    {
      throw new NotImplementedException();
    }

    public UserProfileModel GetUserProfile(int userId)
    {
      throw new NotImplementedException();
    }
  }
}
