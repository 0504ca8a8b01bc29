using obsario.Attributes;
using obsario.Framework.Model;
using System;

namespace obsario.Model
{
    /// <summary>
    /// DTO pour la connexion bancaire (synchronisé en local)
    /// </summary>
    [SkipTypeScriptResourceGeneration] // Needed because the server version of BankConnectionModel is inherited from the client version. Therefore it will conflict when creating a "BankAccountModel" method on the server side.
    public class BankConnectionModel : obsarioModel
    {
        /// <summary>
        /// Account id.
        /// </summary>
        public int AccountID { get; set; }

        /// <summary>
        /// Nom de la banque par aggregator.
        /// </summary>
        public string AggregatorBankName { get; set; }

        /// <summary>
        /// Aggregator id
        /// </summary>
        public string AggregatorId { get; set; }

        /// <summary>
        /// Nom de la banque
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// Date de suppression de la connexion bancaire (s'il est null, la connexion est encore active)
        /// </summary>
        public Nullable<System.DateTime> Deleted { get; set; }

        /// <summary>
        /// Identifiant de la connexion bancaire.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Date de dernière synchronisation de la connexion.
        /// </summary>
        public Nullable<System.DateTime> RefreshDate { get; set; }

        /// <summary>
        /// Nom de la source bancaire.
        /// </summary>
        public string SourceName { get; set; }

        /// <summary>
        /// Paramètres de la source.
        /// </summary>
        public string SourceSettings { get; set; }

        /// <summary>
        /// Json representing eventual connection errors.
        /// </summary>
        public string Error { get; set; }
    }    
}
