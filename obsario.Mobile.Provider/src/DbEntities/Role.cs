/*
 * Maps per-account roles to the Roles table, with one boolean column per capability plus creation
 * and last-modification data. The earlier capabilities are non-nullable bools. The later ones are
 * bool? and stay null on rows written without them, so whoever reads them must decide how null is
 * treated.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("Roles")]
public class Role
{
    [PrimaryKey]
    public int ID { get; set; }

    public string UniqueID { get; set; }

    public string TradCode { get; set; }
    public bool Enabled { get; set; }
    public bool CanAddOBSARIO { get; set; }
    public bool CanApprove { get; set; }
    public bool CanValidate { get; set; }
    public bool CanDefineSettings { get; set; }
    public bool CanAdministrateAccount { get; set; }
    public DateTime CreationDate { get; set; }
    /// <summary>
    /// Nullable, together with LastModifUserID, so a role can be stored without any modification
    /// data.
    /// </summary>
    public DateTime? LastModifDate { get; set; }
    public int AccountID { get; set; }
    public int? LastModifUserID { get; set; }
    public bool CanComptabiliser { get; set; }
    public bool CanUseReporting { get; set; }
    /// <summary>
    /// From here on, each capability is nullable, so null is stored separately from false and is
    /// read back as null rather than false.
    /// </summary>
    public bool? CanHandleExchangeRate { get; set; }


    public bool? CanAddMissionOrder { get; set; }


    public bool? CanAddProviderInvoice { get; set; }


    public bool? CanApproveMissionOrder { get; set; }


    public bool? CanApproveProviderInvoice { get; set; }


    public bool? CanValidateMissionOrder { get; set; }


    public bool? CanValidateProviderInvoice { get; set; }


    public bool? CanComptabiliserMissionOrder { get; set; }


    public bool? CanComptabiliserProviderInvoice { get; set; }


    public bool? CanDefineSupplierInvoiceSettings { get; set; }


    public bool? CanDeleteSupplierInvoice { get; set; }


    public bool? CanManageDisputeSupplierInvoice { get; set; }


    public bool? CanAccessInvoicesDataAnalysis { get; set; }


    public bool? CanAccessIssuedCards { get; set; }


    public bool? CanManageIssuedCards { get; set; }


    public bool? CanAccessIssuedCardsTransactions { get; set; }


    public bool? CanAccessIssuedCardsBalanceAccounts { get; set; }


    public bool? CanReadOnlySupplierInvoice { get; set; }


    public bool? CanAddPurchaseRequest { get; set; }


    public bool? CanApprovePurchaseRequest { get; set; }


    public bool? CanAddProcurementRequest { get; set; }


    public bool? CanApproveProcurementRequest { get; set; }
}
