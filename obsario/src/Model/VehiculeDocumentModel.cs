/*
 * Links a document to a vehicle, with a type and a comment. The Document_ID key is synced, while
 * the Document object next to it is kept out of comparison, as is the key itself.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [DeepComparable]
    [SkipComparison("Document_ID")]
    [SyncInitialCondition("exists (select * from [Vehicules] where [Vehicules].ID = [VehiculeDocuments].VehiculeID and [Vehicules].CompanyID = {CompanyID}) and exists (select * from [Documents] where [Documents].ID = [VehiculeDocuments].Document_ID and [Documents].Deleted is null)")]
    public class VehiculeDocumentModel : obsarioModel
    {
        [SyncEntityField]
        public string Comment { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string Type { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeModel))]
        public int VehiculeID { get; set; }




        /// <summary>
        /// Not marked as a sync field, so it holds the linked document only if other code fills it
        /// in.
        /// </summary>
        [SkipComparison]
        public DocumentModel Document { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DocumentModel))]
        public string Document_ID { get; set; }
    }
}
