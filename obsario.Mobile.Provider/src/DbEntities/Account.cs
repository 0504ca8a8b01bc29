using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    /// <summary>
    /// Local copy of the account row; ID is the server's key, so SQLite does not generate it.
    /// </summary>
    [Table("Accounts")]
    public class Account
    {
        /// <summary>
        /// ID et Clef primaire auto-increment de la table [Accounts] dans la BD AUTH
        /// </summary>
        [PrimaryKey]
        public int ID { get; set; }

        /// <summary>
        /// GUID arbitraire mais unique
        /// </summary>
        public string UniqueID { get; set; }

        /// <summary>
        /// Une énumération qui sert de status au compte. (Valeur possible: "Active", "Inactive", "Cancelled"). 
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Une énumération qui sert de qualification. (Valeur possible: "Normal", "Premium")
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Timestamp de la création du compte.
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// FK vers la table [Partners]
        /// </summary>
        public int PartnerID { get; set; }
        /// <summary>
        /// No comment on the server side; stored as a plain flag.
        /// </summary>
        public bool AutoRenewPayment { get; set; }

        /// <summary>
        /// Valeur possible: "Active", "Inactive", "Cancelled". 
        /// </summary>
        public string AccountSlaveState { get; set; }

        /// <summary>
        /// Groupe avec lequel il est possible d'enregistrer des préferences 
        /// de comportement de l'UI sur un groupe de compte.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Jamais utilisé ! Créée en même temps que ProbatingArchiving pour un partenaire "Expert Comptable" mais n'a pas eu le suivi UI.
        /// </summary>
        public bool IsExpertComptable { get; set; }

        /// <summary>
        /// These three settings are kept as strings, not enums, so values must match the server's
        /// text exactly.
        /// </summary>
        public string ReportNumberingType { get; set; }
        public string CanModifyExpenseInApproval { get; set; }
        public string CanModifyExpenseInCheckingOrAccounting { get; set; }

        /// <summary>
        /// Si True le compte permet à ses chargés de comptes d'associer ses collaborateurs à d'autres entreprises.
        /// </summary>
        public bool? InternalGuestsByCompany { get; set; }
        
        /// <summary>
        /// Date à laquelle a été envoyé les informations de création du compte à l'extérieur.
        /// </summary>
        public DateTime? GoLiveDate { get; set; }
        /// <summary>
        /// Billing and reseller settings mirrored from the server; null means the server sent no
        /// value.
        /// </summary>
        public string BillingFrequency { get; set; }
        public string ResellerFacturationMode { get; set; }
        public bool? ResellerBillingDetailedCompany { get; set; }
        public decimal? ResellerFinalCustomerSellingPrice { get; set; }
        public int? ResellerOvertakingCalculFrequency { get; set; }

        /// <summary>
        /// UTM utilisés à la création du compte.
        /// </summary>
        public string UtmSource { get; set; }
        /// <summary>
        /// Same origin as UtmSource: campaign tags captured when the account was created.
        /// </summary>
        public string UtmMedium { get; set; }
        public string UtmCampaign { get; set; }
        public string UtmTerm { get; set; }

        /// <summary>
        /// Si True, à la cloture d'un mois les documents de cet ennée sont archivés et indisponible en ligne (reports). Leurs disques doivent contenir
        /// Les informations permettant de les retromber : voir l'post ReconstitutePreviousMonth
        /// </summary>
        public bool? ProbatingArchiving { get; set; }

        /// <summary>
        /// Partenaire businessProvider PHC ou Ciel associé au compte (par formalité). Voir compteur d'activités part.
        /// </summary>
        public int? BusinessProviderID { get; set; }
        /// <summary>
        /// Name used on invoices; see DefaultReportNameFormat and CommercialMail below.
        /// </summary>
        public string FacturationName { get; set; }

        /// <summary>
        /// Aide à déterminer le nom par default des factures PDF.
        /// </summary>
        public string DefaultReportNameFormat { get; set; }

        /// <summary>
        /// Aide à déterminer les paramètres de la facturation.
        /// </summary>
        public string CommercialMail { get; set; }

        /// <summary>
        /// True si le compte a l'indemnité voyage
        /// </summary>
        public bool? DailyAllowanceActivated { get; set; }
        /// <summary>
        /// Nullable flags and dates below: null means not set, which callers must tell apart from
        /// false.
        /// </summary>
        public string FacturationComment { get; set; }
        public bool? PublicApiEnabled { get; set; }
        public DateTime? PriceFrozenUntil { get; set; }
        /// <summary>
        /// Token text stored as received, without encryption, in the local database.
        /// </summary>
        public string BudgetInsightToken { get; set; }
        public bool? BillingSpecial { get; set; }
        public DateTime? SaleDate { get; set; }
        public string ConsultantMail { get; set; }
        public decimal? ServiceSoldAmount { get; set; }
        public decimal? DevSoldAmount { get; set; }

        /// <summary>
        /// Paramètres utiles des formats et durée des mots de passe
        /// </summary>
        public int? PasswordMinLength { get; set; }
        /// <summary>
        /// These three go with PasswordMinLength; null means the rule is not enforced.
        /// </summary>
        public bool? PasswordForceMajMin { get; set; }
        public bool? PasswordForceSpeChar { get; set; }
        public bool? PasswordForceNumber { get; set; }

        /// <summary>
        /// True: sécurisation automatiquement de la désactivation des utilisateurs n'ayant plus connectés depuis six mois
        /// </summary>
        public bool? AuditActiveUsers { get; set; }
        /// <summary>
        /// Companion to AuditActiveUsers; null means not set.
        /// </summary>
        public bool? AuditUserActions { get; set; }

        /// <summary>
        /// True : CHP va essayer de recalculer les valeurs d'axes pour imposer les chargés, collaborateurs, controleurs etc.
        /// </summary>
        public bool? SmartScanReadVendor { get; set; }

        /// <summary>
        /// Si True la base de donnée accepte les utilisateurs sans mail (facilite la création de lot d'utilisateurs)
        /// </summary>
        public bool? AllowUserWithoutMail { get; set; }
        /// <summary>
        /// Kept as a single string; its format is whatever the server sends.
        /// </summary>
        public string PublicApiAllowedIP { get; set; }
        public string ContactOrigin { get; set; }
        public string EbpSubscriptionClientCode { get; set; }
        public string EbpSubscriptionQuoteNumber { get; set; }
        public string EbpServiceProvisionClientCode { get; set; }
        public string EbpServiceProvisionQuoteNumber { get; set; }
        /// <summary>
        /// Kept as text; compare it with the server's values, not with an enum.
        /// </summary>
        public string AdvancePaymentMode { get; set; }
        public string WhiteOrGreyLabel { get; set; }
        public string EntitiesSize { get; set; }

        /// <summary>
        /// Valeur forcée, non modifiable en DB, rebuildé de manière repetable à partir de Galratix.ID
        /// </summary>
        public string PublicApiSecret { get; set; }

        /// <summary>
        /// True si le compte e le droit sur l'onglet [Ordres de mission]
        /// </summary>
        public bool? MissionOrderActivated { get; set; }
        /// <summary>
        /// These hold translation codes, not display text; look them up before showing them.
        /// </summary>
        public string MissionOrderSingularNameTradCode { get; set; }
        public string MissionOrderPluralNameTradCode { get; set; }
        public string ExternalReference { get; set; }
        public bool? ExpenseCheckFlagActivated { get; set; }
        public bool? InternalMailActivated { get; set; }

        /// <summary>
        /// True si le compte a le droit de se connecter depuis la MSP comme avec le mot de passe d'un de ses utilisateurs
        /// </summary>
        public bool? ConnectAsActivated { get; set; }
        /// <summary>
        /// AdvancePaymentManualHybridAffectedInDay is a count of days; null means not set.
        /// </summary>
        public bool? WorkInProgressActivated { get; set; }
        public int? AdvancePaymentManualHybridAffectedInDay { get; set; }

        /// <summary>
        /// Droit "Connecteurs automatiques": est-ce que le compte peut accéder à sa documentation d'import d'utilisateur et les webservices qui vont 
        /// avec ? Le droit est géré à la création du compte plutôt que via sa MSP comme tous les autres.
        /// </summary>
        public bool? AutoResourceImportsEnable { get; set; }

        /// <summary>
        /// True si CHP doit créer les valeurs d'axe (même s'il doïvent être créés) quand il recoit un import d'utilisateur 
        /// avec des valeurs qui n'existent pas encore dans la db.
        /// </summary>
        public bool? AutoCreateAxisValueFromUserImport { get; set; }
        /// <summary>
        /// Name of a throttling profile, matched by its text.
        /// </summary>
        public string ApiThrottleProfileName { get; set; }
        public bool? ExternalArchivingEnabled { get; set; }
        public Guid? GalratixID { get; set; }
        public string SupplierInvoiceFraudSecurityPolicyTradCode { get; set; }

        /// <summary>
        /// True si le compte peut utiliser l'analyse de fraude sur les factures et note de frais (custom)
        /// </summary>
        public bool? SupplierInvoiceFraudDetectionEnabled { get; set; }

        /// <summary>
        /// The only non-nullable flag in this group, so it defaults to false when missing.
        /// </summary>
        public bool AccountingAllocationEnabled { get; set; }
    }
}
