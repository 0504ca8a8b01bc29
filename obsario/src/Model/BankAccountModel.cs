using obsario.Attributes;
using obsario.Framework.Model;
using System;

namespace obsario.Model
{
    /// <summary>
    /// DTO pour le compte bancaire (synchronisé en local)
    /// </summary>
    [SkipTypeScriptResourceGeneration] // Needed because the server version of BankAccountModel is inherited from the client version. Therefore it will conflict when creating a "Number" method on the server side.
    public class BankAccountModel : obsarioModel
    {
        /// <summary>
        /// Identifiant de l'utilisateur à qeui appartient ce compte
        /// </summary>
        public Nullable<int> AffectedUserID { get; set; }

        /// <summary>
        /// Aggregator id
        /// </summary>
        public string AggregatorId { get; set; }

        /// <summary>
        /// Identifiant de la connexion bancaire à laquelle est rattaché le compte
        /// </summary>
        public int BankConnectionID { get; set; }

        /// <summary>
        /// Date de création du compte bancaire
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Identifiant de l'utilisateur ayant crée le compte
        /// </summary>
        public int CreationUserID { get; set; }

        /// <summary>
        /// Identifiant de la carte de crédit liée
        /// </summary>
        public Nullable<int> CreditCardID { get; set; }

        /// <summary>
        /// Jour de la date de création du compte
        /// </summary>
        public Nullable<int> DayOffset { get; set; }

        /// <summary>
        /// Date de suppression du compte bancaire (s'il est null, le compte est encore actif).
        /// </summary>
        public Nullable<System.DateTime> Deleted { get; set; }

        /// <summary>
        /// Identifiant du compte bancaire
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Manual file Type : OFX or null in other cases
        /// </summary>
        public string ManualFileType { get; set; }

        /// <summary>
        /// Nom du compte bancaire
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Date de la dernière mise à jour des données de ce compte
        /// </summary>
        public Nullable<System.DateTime> RefreshDate { get; set; }

        /// <summary>
        /// Json containing the mapping between transaction keys and the matching parameters for this account's files.
        /// </summary>
        public string TemplateSettingMapping { get; set; }

        /// <summary>
        /// Spécifie si this CompteBancaire a été synchronisé avec ce mobile ou pas
        /// </summary>
        public bool Synced { get; set; }

        /// <summary>
        /// Nombre de transactions issue de ce compte bancaire
        /// </summary>
        public Nullable<int> TransactionCount { get; set; }
        
        /// <summary>
        /// Number of error transactions imported from this bank account
        /// </summary>
        public Nullable<int> ErrorTransactionCount { get; set; }

        /// <summary>
        /// Linked creditCard
        /// </summary>
        public PaymentMethodModel LinkedCreditCard { get; set; }

        /// <summary>
        /// Status of the synchronisation for this account. Used to determine what error messages to display on the mobile app in case of error.
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Account balance
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// Account currency code.
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Account number.
        /// </summary>
        public string Number { get; set; }   
    }
}
