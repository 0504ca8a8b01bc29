using obsario.Attributes;
using obsario.Framework.Model;
using System;

namespace obsario.Model
{
    /// <summary>
    /// DTO pour les abonnements de module de facturation (synchronisé en local)
    /// </summary>
    [SkipTypeScriptGeneration]
    public class BillingSubscriptionModel : obsarioModel
    {
        /// <summary>
        /// Identifiant du panier client où la ligne d'offre a été saisie
        /// </summary>
        public int AccountID { get; set; }

        /// <summary>
        /// Identifiant du compte de facturation
        /// </summary>
        public int BillingAccountAccountID { get; set; }

        /// <summary>
        /// Identifiant d'origine de l'offre (si ligne importée depuis un panier)
        /// </summary>
        public Nullable<int> BillingSubscriptionID { get; set; }

        /// <summary>
        /// Identifiant de l'offre associée
        /// </summary>
        public Nullable<int> BillingSubscriptionID1 { get; set; }

        /// <summary>
        /// Identifiant de la société dont les usages seront imputés par ce "produit"
        /// </summary>
        public Nullable<int> CompanyID { get; set; }

        /// <summary>
        /// Date de création
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Date de fin de couverture par ce produit
        /// </summary>
        public Nullable<DateTime> EndDateIncluded { get; set; }

        /// <summary>
        /// Identifiant technique
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Code du module associé
        /// </summary>
        public string ModuleCode { get; set; }

        /// <summary>
        /// Quantité vendue
        /// </summary>
        public Nullable<int> Qty { get; set; }

        /// <summary>
        /// Date de vente
        /// </summary>
        public Nullable<System.DateTime> SaleDate { get; set; }

        /// <summary>
        /// Date de début de couverture par le produit
        /// </summary>
        public Nullable<DateTime> StartDateIncluded { get; set; }

        /// <summary>
        /// Code client dans le progiciel de facturation 
        /// (pour maintenance uniquement)
        /// </summary>
        public string SubscriptionEbpClientCode { get; set; }


        /// <summary>
        /// Références des bons de commande concernant le module associé
        /// </summary>
        public string SubscriptionOrderReferences { get; set; }

        /// <summary>
        /// Prix vendu du module associé
        /// </summary>
        public Nullable<decimal> UnitPrice { get; set; }
    }
}
