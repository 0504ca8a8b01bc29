/*
 * Reads and writes vehicle records in a local database, turning database entities into model
 * objects and back through DefaultMapper. GetVehicle by numeric ID builds a full model from the
 * vehicle row, its grantings, its linked documents and its status history, while the other reads
 * return plainly mapped rows or lists. Get picks vehicles either by company and private ownership
 * or by user access, then narrows them by an accent-insensitive search text and an optional page
 * size. Save inserts or updates a vehicle and then rewrites its grantings and document links from
 * the model, and Delete only stamps a deletion date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNoFramework;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    public partial class VehicleProvider : SqlBaseProvider, IVehicleProvider
    {
        /// <summary>
        /// Injected database source; every method calls Get() on it to obtain the handle used for
        /// its queries.
        /// </summary>
        [InjectField]
        IDbProvider dbProvider = null;

        /// <summary>
        /// Injected current user; Save records its ID as creator and as the entity of the automatic
        /// granting, while Get resolves a local of the same name through DC instead.
        /// </summary>
        [InjectField]
        ConnectedUser connectedUser = null;

        #region IVehiclesProvider Membres

        /// <summary>
        /// Returns null when no row has this ID; otherwise the mapped vehicle is enriched with
        /// grantings, documents and statuses before being returned.
        /// </summary>
        public VehiculeModel GetVehicle(int vehicleID)
        {
            var db = dbProvider.Get();
            Vehicule dbResult = db.Find<Vehicule>(vehicleID);
            if (dbResult == null)
                return null;

            var q = db.Table<VehiculeGranting>().Where(g => g.VehiculeID == dbResult.ID );
            var mapping = DefaultMapper.Mapper.MapToVehiculeModel(dbResult);

            if (q != null)
            {
                // The list is replaced, so it holds only this vehicle's granting rows, each typed
                // "User"; it is empty when none exist.
                mapping.Grantings = new List<GrantingsModel>();
                foreach (VehiculeGranting grantingItem in q)
                {
                    GrantingsModel granting = new GrantingsModel();
                    granting.EntityID = grantingItem.EntityID;
                    granting.Type = "User";
                    mapping.Grantings.Add(granting);
                }
            }

            // Document links are mapped first and then filled one by one below.
            var vdt = DefaultMapper.Mapper.MapToVehiculeDocumentModel(db.Table<VehiculeDocument>().Where(v => v.VehiculeID == mapping.ID)).ToList();

            // For each link, the Document row is loaded through VehiculeDocuments.Document_ID; a
            // link whose document is not found keeps a null Document.
            foreach (var vd in vdt.OrderByDescending(v => v.ID))
            {
                Document dbDocument = db.FindWithQuery<Document>("select * from Documents where EXISTS (select * from VehiculeDocuments where VehiculeDocuments.Document_ID = Documents.ID and VehiculeDocuments.ID = " + vd.ID.ToString() + ")");

                if (dbDocument != null)
                    vd.Document = DefaultMapper.Mapper.MapToDocumentModel(dbDocument);
            }
            
            // Keeps only links whose document exists and has no Deleted date; the list keeps the
            // order of the table query, since the descending sort above only drives the loop.
            mapping.VehiculeDocuments = vdt.Where(vd => vd.Document != null && !vd.Document.Deleted.HasValue).ToList();

            // Status history skips deleted statuses and lists the latest StartDate first, with
            // equal dates ordered by higher ID first.
            mapping.VehicleStatus = DefaultMapper.Mapper.MapToVehiculeStatusModel(db.Table<VehiculeStatus>().Where(v => v.VehiculeID == mapping.ID && v.Deleted == null).OrderByDescending(v => v.StartDate).ThenByDescending(v =>v.ID)).ToList();
            return mapping;

        }

        /// <summary>
        /// Lookup by UniqueID returning the first match, mapped without grantings, documents or
        /// statuses, and without excluding deleted vehicles.
        /// </summary>
        public VehiculeModel GetVehicle(string vehicleUniqueID)
        {
            var db = dbProvider.Get();
            Vehicule dbResult = db.Table<Vehicule>().Where(v => v.UniqueID == vehicleUniqueID).FirstOrDefault();

            if (dbResult == null)
                return null;

            return DefaultMapper.Mapper.MapToVehiculeModel(dbResult);
        }

        /// <summary>
        /// Returns the whole type table mapped to models, with no filtering.
        /// </summary>
        public List<VehiculeTypeModel> GetTypes()
        {
            var db = dbProvider.Get();
            var dbResult = db.Table<VehiculeType>();
            return DefaultMapper.Mapper.MapToVehiculeTypeModel(dbResult).ToList();
        }

        /// <summary>
        /// Returns the whole fuel table mapped to models.
        /// </summary>
        public List<VehiculeFuelModel> GetFuels()
        {
            var db = dbProvider.Get();
            var dbResult = db.Table<VehiculeFuel>();
            return DefaultMapper.Mapper.MapToVehiculeFuelModel(dbResult).ToList();
        }

        /// <summary>
        /// Returns the whole classification table mapped to models.
        /// </summary>
        public List<VehiculeClassificationModel> GetClassifications()
        {
            var db = dbProvider.Get();
            var dbResult = db.Table<VehiculeClassification>();
            return DefaultMapper.Mapper.MapToVehiculeClassificationModel(dbResult).ToList();
        }

        /// <summary>
        /// Returns the whole mileage scale table mapped to models.
        /// </summary>
        public List<VehiculeBaremKmModel> GetBaremes()
        {
            var db = dbProvider.Get();
            var dbResult = db.Table<VehiculeBaremKm>();
            return DefaultMapper.Mapper.MapToVehiculeBaremKmModel(dbResult).ToList();
        }

        public List<VehiculeModel> Get(VehicleQueryOptions options)
        {
            var db = dbProvider.Get();
            var connectedUser = DC.Resolve<ConnectedUser>();

            List<Vehicule> dbResult = null;

            if (options.OnlyPrivate)
            {
                dbResult = db.Table<Vehicule>().Where(w => w.CompanyID == options.CompanyID && w.Deleted == null).ToList();
                // A private vehicle is kept only if it is personal and has a granting for the
                // connected user; this runs in memory, with one granting query per vehicle.
                dbResult = dbResult.Where( v => v.IsVehiculePerso && db.Table<VehiculeGranting>().Any( g => g.VehiculeID == v.ID && g.EntityID == connectedUser.ID)).ToList();
            }

            // When a user ID is given, this query's result replaces any private selection made
            // above.
            if (options.UserID > 0)
            {
                if (string.IsNullOrEmpty(options.Predicate)) options.Predicate = string.Empty;
                // A vehicle is visible when RestreintGrantings is not 1, or when a granting names
                // the user directly or names an entity listed as Parents_ID in that user's
                // memberships; the ? markers bind CompanyID, UserID, UserID in that order.
                dbResult = db.Query<Vehicule>(
                    "select v.* from Vehicules v " +
                    "where v.CompanyID = ? " +
                    "and v.Deleted is null " +
                    "and (v.RestreintGrantings <> 1 or exists (" +
                    "select * from VehiculeGrantings g where g.VehiculeID = v.ID and (g.EntityID = ? " +
                    "or exists(select * from UserMemberships m where m.UserID = ? and m.Parents_ID = g.EntityID)))) ",
                    options.CompanyID, options.UserID, options.UserID
                )
                .ToList();

            }

            var results = DefaultMapper.Mapper.MapToVehiculeModel(dbResult).ToList();

            // filtrage sur le modèle et le marque.
            if (!string.IsNullOrEmpty(options.Predicate))
            {
                // supression des accents sur le prédicat
                options.Predicate = StringHelper.RemoveDiacritics(options.Predicate);

                // A vehicle is removed only when the text appears in none of Marque, Modele and
                // Immatriculation, with nulls treated as empty; for example, the search "Clé"
                // becomes "cle" and matches a Modele of "CLÉ 2".
                results.RemoveAll(v =>
                    !StringHelper.RemoveDiacritics((v.Marque ?? string.Empty).ToLower()).Contains(options.Predicate.ToLower())
                    &&
                    !StringHelper.RemoveDiacritics((v.Modele ?? string.Empty).ToLower()).Contains(options.Predicate.ToLower())
                    &&
                    !StringHelper.RemoveDiacritics((v.Immatriculation ?? string.Empty).ToLower()).Contains(options.Predicate.ToLower())
                );
            }
            
            // The page size is applied after filtering and keeps the first N results, with no
            // offset.
            if (options.PageSize != null)
                results = results.Take(options.PageSize.Value).ToList();

            return results;
        }

        /// <summary>
        /// Returns non-deleted vehicles whose UniqueID is in the list, with personal vehicles first
        /// because descending order puts true before false.
        /// </summary>
        public List<VehiculeModel> GetByUniqueIdList(List<string> UniqueIDs)
        {
            var db = dbProvider.Get();
            List<Vehicule> dbResult = db.Table<Vehicule>().Where(v => v.Deleted == null && UniqueIDs.Contains(v.UniqueID)).OrderByDescending( v => v.IsVehiculePerso).ToList();
            return DefaultMapper.Mapper.MapToVehiculeModel(dbResult).ToList();
        }

        public void Save(VehiculeModel value)
        {
            var db = dbProvider.Get();

            Vehicule dbValue = null;

            dbValue = db.Find<Vehicule>(value.ID);

            // A new row is inserted when no row matches the ID or the ID is 0; otherwise the
            // existing row is updated.
            if (dbValue == null || value.ID == 0)
            {

                dbValue = DefaultMapper.Mapper.MapToVehicule(value);
                dbValue.CreationDate = DateTime.Now;
                dbValue.CreationUserID = connectedUser.ID;
                dbValue.LastModificationDate = null;

                // The new ID comes from db.Next over the ID column and is set before the insert.
                dbValue.ID = db.Next<Vehicule>(s => s.ID);

                // Accounts of type "Free" or "Pro" get IsValidatedAccounting set to true; other
                // account types keep the mapped value.
                MeModel me = (DC.Resolve<In2fContext>() as MobileContext).Me;

                if (me.AccountType == "Free" || me.AccountType == "Pro")
                    dbValue.IsValidatedAccounting = true;

                // Save
                db.Insert(dbValue);

                // Si véhicule perso, on octroi de facto le Granting au créateur
                if (dbValue.IsVehiculePerso)
                {
                    // Creating a personal vehicle immediately gives its creator a granting, with a
                    // fresh ID from db.Next.
                    VehiculeGranting vg2 = new VehiculeGranting();
                    vg2.ID = db.Next<VehiculeGranting>(s => s.ID);
                    vg2.VehiculeID = dbValue.ID;
                    vg2.EntityID = connectedUser.ID;
                    vg2.LastModificationDate = DateTime.Now;

                    db.Insert(vg2);
                }
            }

            else
            {
                // The model's values are copied onto the loaded entity, and then all grantings and
                // document links are deleted, so the loops below rebuild them entirely from the
                // model; a null list leaves the vehicle with none.
                DefaultMapper.Mapper.MapToVehicule(value, dbValue);
                dbValue.LastModificationDate = DateTime.Now;
                db.Update(dbValue);
                db.Execute("delete from VehiculeGrantings where VehiculeID = " + dbValue.ID.ToString());
                db.Execute("delete from VehiculeDocuments where VehiculeID = " + dbValue.ID.ToString());
            }

            if (value.Grantings != null)
            {
                // Each granting from the model becomes a new row with its own ID, linked to the
                // saved vehicle.
                foreach (var grantingItem in value.Grantings)
                {
                    VehiculeGranting vg2 = new VehiculeGranting();
                    vg2.ID = db.Next<VehiculeGranting>(s => s.ID);
                    vg2.EntityID = grantingItem.EntityID;
                    vg2.LastModificationDate = DateTime.Now;
                    vg2.VehiculeID = dbValue.ID;

                    db.Insert(vg2);
                }
            }

            if (value.VehiculeDocuments != null)
            {
                // Links without a document are skipped, and links sharing a Document.ID collapse
                // to the first one, so each document is attached once.
                foreach (var vdm in value.VehiculeDocuments.Where(d => d.Document != null).Distinct(new GenericCompare<VehiculeDocumentModel>(o => o.Document.ID)).ToList())
                {
                    if (vdm.Document != null)
                    {
                        VehiculeDocument vd = new VehiculeDocument();
                        vd.ID = db.Next<VehiculeDocument>(o => o.ID);
                        vd.Document_ID = vdm.Document.ID;
                        vd.VehiculeID = dbValue.ID;
                        vd.Type = vdm.Type;
                        vd.Comment = vdm.Comment;
                        db.Insert(vd);
                    }
                }
            }

            // The ID is written back so the caller's model carries the new ID after an insert.
            value.ID = dbValue.ID;
        }

        /// <summary>
        /// This is a soft delete: the row stays in place with Deleted set to now, which the
        /// filtered queries above then exclude.
        /// </summary>
        public void Delete(int id, bool ensureNotDefault)
        {
            var db = dbProvider.Get();
            Vehicule dbValue = db.Find<Vehicule>(id);
            dbValue.Deleted = DateTime.Now;
            db.Update(dbValue);
        }

        #endregion

    }
}
