using obsario.Attributes;
using obsario.Framework.Model;
using System;

namespace obsario.Model
{
    /// <summary>
    /// DTO pour le compte de facturation et les données s'y rapportant (synchronisé en local)
    /// </summary>
    [SkipTypeScriptGeneration]
    public class BillingAccountModel : obsarioModel
    {
        /// <summary>
        /// Identifiant du compte client concerné
        /// </summary>
        public int AccountID { get; set; }

        /// <summary>
        /// Commentaire pour la facturation
        /// </summary>
        public string BillingComment { get; set; }

        /// <summary>
        /// Type de facturation (0 - au mois, 1 - au trimestre, 2 - annuelle)
        /// </summary>
        public string BillingFrequency { get; set; }

        /// <summary>
        /// Email du représentant commercial
        /// </summary>
        public string CommercialMail { get; set; }

        /// <summary>
        /// Durée de l'engagement (en mois). La durée est nominale pour d'autres disciplines.
        /// </summary>
        public Nullable<short> CommitmentDuration { get; set; }

        /// <summary>
        /// Email du consultant
        /// </summary>
        public string ConsultantMail { get; set; }

        /// <summary>
        /// Date de création
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Montant vendu des développements
        /// </summary>
        public Nullable<decimal> DevSoldAmount { get; set; }

        /// <summary>
        /// Date de mise en route commerciale
        /// </summary>
        public Nullable<DateTime> GoLiveDate { get; set; }

        /// <summary>
        /// Est-ce que la facturation pour les services est spéciale (hors-bareme, non consommation)
        /// </summary>
        public Nullable<bool> IsServicesBillingSpecial { get; set; }

        /// <summary>
        /// Est-ce que la facturation pour l'abonnement est spéciale (hors-bareme, non consommation)
        /// </summary>
        public Nullable<bool> IsSubscriptionBillingSpecial { get; set; }

        /// <summary>
        /// Montant vendu en frais de mise en route
        /// </summary>
        public Nullable<decimal> OPCOAmount { get; set; }

        /// <summary>
        /// Date de fin de gel du prix au mois
        /// </summary>
        public Nullable<DateTime> PriceFrozenUntil { get; set; }

        /// <summary>
        /// Identifiant du partenaire de provenance (si la vente ne vient pas de obsario)
        /// </summary>
        public Nullable<int> ProviderPartnerID { get; set; }

        /// <summary>
        /// Date de la vente
        /// </summary>
        public Nullable<DateTime> SaleDate { get; set; }

        /// <summary>
        /// Email du SDR
        /// </summary>
        public string SdrMail { get; set; }

        /// <summary>
        /// Code client dans le progiciel de facturation 
        /// (pour maintenance uniquement)
        /// </summary>
        public string ServicesEbpClientCode { get; set; }

        /// <summary>
        /// Références des bons de commande pour les services
        /// </summary>
        public string ServicesOrderReferences { get; set; }

        /// <summary>
        /// Montant vendu des services (SaaS ou traitements)
        /// </summary>
        public Nullable<decimal> ServicesSoldAmount { get; set; }
    }
}
