using obsario.Attributes;
using obsario.Framework.Model;
using System;

namespace obsario.Model
{
    /// <summary>
    /// DTO pour le budget d'un utilisateur (synchronisé en local)
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("AffectedUserID = {UserID}")]
    public class BudgetModel : obsarioModel
    {
        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int AffectedUserID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public decimal AmountAllocatedAggreg { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public decimal AmountAvailableAggreg { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public int CreationUserID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public DateTime DateEnd { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public DateTime DateStart { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public Nullable<System.DateTime> Deleted { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long DeviseID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string Name { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string UniqueID { get; set; }

        /// <summary>
        /// Libellé du status
        /// </summary>
        public string StatusTradCode { get; set; }

        /// <summary>
        /// Non du détenteur du budget
        /// </summary>
        public string AffectedUserLastName { get; set; }

        /// <summary>
        /// Prénom du détenteur du budget
        /// </summary>
        public string AffectedUserFirstName { get; set; }

        /// <summary>
        /// Email du détenteur du budget
        /// </summary>
        public string AffectedUserMail { get; set; }

        /// <summary>
        /// Avatar du détenteur du budget
        /// </summary>
        public string AffectedUserAvatar { get; set; }

        /// <summary>
        /// Code de la devise du budget
        /// </summary>
        public string DeviseSigle { get; set; }

        /// <summary>
        /// Est-ce que des transactions du budget existent ? 
        /// </summary>
        public bool HasTransactions { get; set; }
    }
}
