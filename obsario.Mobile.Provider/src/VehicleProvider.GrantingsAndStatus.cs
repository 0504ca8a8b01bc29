/*
 * Looks up, copies and updates vehicles, their grantings and their status rows through the
 * connection returned by dbProvider.Get(). Both lookups by registration go through
 * findByImmatriculation, then either load the full model by ID or map only the found row.
 * Grantings are read by looking up the granted ID both as an Entity and as a User. Private
 * vehicles are copied into another company as new rows, each with a granting back to the user.
 * Status rows are inserted or updated by matching on UniqueID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Model;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Vehicle members on the Vehicules, VehiculeGrantings and VehiculeStatus tables.
    /// </summary>
    public partial class VehicleProvider
    {
        Vehicule findByImmatriculation(string immatriculation, bool? isPro)
        {
            // The registration is compared with spaces stripped and upper-cased on both sides, so
            // "ab 123 cd" matches a stored "AB123CD". Deleted vehicles are left out.
            var vehicles = dbProvider.Get().Query<Vehicule>("select * from Vehicules where Deleted is null and upper(replace(Immatriculation, ' ', '')) = upper(replace(?, ' ', ''))", immatriculation ?? string.Empty);
            // A null isPro takes the first match of either kind. Otherwise a vehicle qualifies
            // only when IsVehiculePerso is the opposite of isPro, so isPro = true picks a vehicle
            // whose IsVehiculePerso is false.
            return vehicles.FirstOrDefault(v => isPro == null || v.IsVehiculePerso != isPro.Value);
        }

        public VehiculeModel GetVehicle(string immatriculation, bool? isPro)
        {
            var vehicle = findByImmatriculation(immatriculation, isPro);
            // Goes through the ID overload to build the full model. Returns null when no vehicle
            // matched.
            return vehicle == null ? null : GetVehicle(vehicle.ID);
        }

        public VehiculeModel GetVehicleIdentity(string immatriculation, bool? isPro)
        {
            var vehicle = findByImmatriculation(immatriculation, isPro);
            // Maps only the found row and does not call the ID overload.
            return vehicle == null ? null : DefaultMapper.Mapper.MapToVehiculeModel(vehicle);
        }

        public List<GrantingsModel> GetGrantings(int iD, bool includeUsersCount)
        {
            var db = dbProvider.Get();
            var result = new List<GrantingsModel>();
            foreach (var granting in db.Table<VehiculeGranting>().Where(g => g.VehiculeID == iD).ToList())
            {
                // Both lookups use EntityID. When it also names a User, the granting is reported
                // as Type "User" with the user's trimmed full name; otherwise the entity's name is
                // used.
                var entity = db.Find<Entity>(granting.EntityID);
                var user = db.Find<User>(granting.EntityID);
                // UserCount is 0 when not requested and 1 for a user. For an entity it is the
                // number of UserMembership rows whose Parents_ID is that entity.
                result.Add(new GrantingsModel()
                {
                    EntityID = granting.EntityID,
                    EntityCode = entity?.Code,
                    Name = user != null ? (user.FirstName + " " + user.LastName).Trim() : entity?.Name,
                    Mail = user?.Mail,
                    Type = user != null ? "User" : "Entity",
                    UserCount = !includeUsersCount ? 0 : user != null ? 1 : db.Table<UserMembership>().Count(m => m.Parents_ID == granting.EntityID),
                });
            }
            return result;
        }

        public void CopyPrivateVehicles(UserModel user, int destinationCompanyID)
        {
            var db = dbProvider.Get();
            // Takes only undeleted private vehicles granted directly to this user that are not
            // already in the destination company.
            var vehicles = db.Query<Vehicule>("select v.* from Vehicules v inner join VehiculeGrantings g on g.VehiculeID = v.ID where g.EntityID = ? and v.IsVehiculePerso = 1 and v.Deleted is null and v.CompanyID <> ?",
                user.ID, destinationCompanyID);
            foreach (var vehicle in vehicles)
            {
                // The loaded row is reused as the copy. A new ID and UniqueID are set before
                // Insert, so a second row is written with its own identity.
                vehicle.ID = db.Next<Vehicule>(v => v.ID);
                vehicle.UniqueID = Guid.NewGuid().ToString();
                vehicle.CompanyID = destinationCompanyID;
                vehicle.CreationDate = DateTime.Now;
                vehicle.LastModificationDate = DateTime.Now;
                db.Insert(vehicle);
                // Grants the copy to the same user so it belongs to them in the destination
                // company.
                db.Insert(new VehiculeGranting() { ID = db.Next<VehiculeGranting>(g => g.ID), VehiculeID = vehicle.ID, EntityID = user.ID, LastModificationDate = DateTime.Now });
            }
        }

        public void DeleteVehiculesProGrantings(UserModel user)
        {
            // Removes only this user's grantings on professional vehicles (IsVehiculePerso = 0).
            // The vehicles themselves and any private grantings stay.
            dbProvider.Get().Execute("delete from VehiculeGrantings where EntityID = ? and VehiculeID in (select ID from Vehicules where IsVehiculePerso = 0)", user.ID);
        }

        /// <summary>
        /// The mails of the company's users whose role can define settings.
        /// </summary>
        public List<string> GetVehicleApprovalRequestMailRecipients(int userCompanyID)
        {
            return dbProvider.Get().QueryScalars<string>("select u.Mail from Entities_User u inner join Entities e on e.ID = u.ID inner join Roles r on r.ID = u.RoleID " +
                "where u.CompanyID = ? and e.Deleted is null and r.CanDefineSettings = 1 and u.Mail is not null", userCompanyID);
        }

        public List<VehiculeStatusModel> GetVehicleStatusByUniqueIdList(List<string> vehiculeStatusUniqueIDs)
        {
            var statuses = dbProvider.Get().Table<VehiculeStatus>().Where(s => vehiculeStatusUniqueIDs.Contains(s.UniqueID)).ToList();
            return DefaultMapper.Mapper.MapToVehiculeStatusModel(statuses).ToList();
        }

        public List<VehicleLightModel> GetWithCompanyRestriction(int companyID, int userID = 0, VehicleQueryOptions options = null)
        {
            // The passed options object is changed in place. With a userID the query is restricted
            // to that user. With no userID and no UserID already set, only private vehicles are
            // asked for.
            options = options ?? new VehicleQueryOptions();
            options.CompanyID = companyID;
            if (userID > 0)
                options.UserID = userID;
            else if (options.UserID == null)
                options.OnlyPrivate = true;
            return Get(options).Select(v => v.CopyTo<VehicleLightModel>()).ToList();
        }

        /// <summary>
        /// True when a vehicle granted to the user was replaced on or before the expense date.
        /// </summary>
        public bool HasReplacedVehicle(int userID, DateTime expenseDate)
        {
            // Dates are compared by day: expenseDate is sent as yyyy-MM-dd and StartDate goes
            // through date(). A replacement starting at 18:00 on the expense day therefore counts.
            return dbProvider.Get().ExecuteScalar<int>("select count(*) from VehiculeStatus s inner join VehiculeGrantings g on g.VehiculeID = s.VehiculeID " +
                "where g.EntityID = ? and s.Type = ? and s.Deleted is null and date(s.StartDate) <= date(?)",
                userID, VehicleStatusType.Replaced, expenseDate.ToString("yyyy-MM-dd")) > 0;
        }

        public void SaveGlobal(List<VehiculeStatusModel> vehiculeStatus)
        {
            var db = dbProvider.Get();
            foreach (var status in vehiculeStatus)
            {
                var row = status.CopyTo<VehiculeStatus>();
                // Matching on UniqueID keeps a status sent again from becoming a duplicate row; an
                // existing row keeps its ID.
                var existing = db.Table<VehiculeStatus>().Where(s => s.UniqueID == status.UniqueID).FirstOrDefault();
                if (existing != null)
                {
                    row.ID = existing.ID;
                    db.Update(row);
                }
                else
                {
                    row.ID = db.Next<VehiculeStatus>(s => s.ID);
                    db.Insert(row);
                }
                // The ID of the inserted or updated row is written back into the caller's model.
                status.ID = row.ID;
            }
        }
    }
}
