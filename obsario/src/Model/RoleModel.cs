/*
 * Describes a role within an account: a set of boolean permission flags, plus optional detail
 * permissions held in RolePermissions. Callers ask Can with a permission name and, optionally, a
 * detail. Can first checks the matching flag through hasPermission and then, when a detail is
 * given, narrows the answer with hasDetail. Flags that are nullable count as false when null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// The attributes list ID, CreationDate, LastModifDate and LastModifUserID to skip in
    /// comparison, and scope the sync condition to rows of {AccountID}. RolePermissionModel is
    /// registered as a dependant type.
    /// </summary>
    [obsario.Attributes.SyncEntity]
    [obsario.Attributes.DeepComparable]
    [obsario.Attributes.SkipComparison("ID, CreationDate, LastModifDate, LastModifUserID")]
    [obsario.Attributes.SyncInitialCondition(@"AccountID = {AccountID}")]
    [obsario.Attributes.RegisterDependantEntity(typeof(RolePermissionModel))]
    public class RoleModel : obsarioModel, IAuthorizable
    {
        [obsario.Attributes.SyncEntityField]
        [obsario.Attributes.SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; } = default(int);
        /// <summary>
        /// Nullable flags such as this one count as false in hasPermission while unset.
        /// </summary>
        [obsario.Attributes.SyncEntityField]
        public bool? CanAccessInvoicesDataAnalysis { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanAccessIssuedCards { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanAccessIssuedCardsBalanceAccounts { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanAccessIssuedCardsTransactions { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanAddMissionOrder { get; set; } = null;
        /// <summary>
        /// Non-nullable flags are read directly and are false by default.
        /// </summary>
        [obsario.Attributes.SyncEntityField]
        public bool CanAddOBSARIO { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField]
        public bool? CanAddProviderInvoice { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanAddPurchaseRequest { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool CanAdministrateAccount { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField]
        public bool CanApprove { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField]
        public bool? CanApproveMissionOrder { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanApproveProviderInvoice { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanApprovePurchaseRequest { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool CanComptabiliser { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField]
        public bool? CanComptabiliserMissionOrder { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanComptabiliserProviderInvoice { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool CanDefineSettings { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField]
        public bool? CanDefineSupplierInvoiceSettings { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanDeleteSupplierInvoice { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanHandleExchangeRate { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanManageDisputeSupplierInvoice { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanManageIssuedCards { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanReadOnlySupplierInvoice { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool CanUseReporting { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField]
        public bool CanValidate { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField]
        public bool? CanValidateMissionOrder { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public bool? CanValidateProviderInvoice { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public System.DateTime CreationDate { get; set; } = default(System.DateTime);
        [obsario.Attributes.SyncEntityField]
        public bool Enabled { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField] [obsario.Attributes.SyncEntityIdentifier]
        public int ID { get; set; } = default(int);
        [obsario.Attributes.SyncEntityField]
        public System.DateTime? LastModifDate { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public int? LastModifUserID { get; set; } = null;
        [obsario.Attributes.SyncEntityField]
        public string TradCode { get; set; } = default(string);
        [obsario.Attributes.SyncEntityField]
        public string UniqueID { get; set; } = default(string);
        /// <summary>
        /// Not marked as a sync field, and named on its own here as skipped in comparison.
        /// </summary>
        [obsario.Attributes.SkipComparison]
        public string Name { get; set; } = default(string);

        /// <summary>
        /// Company IDs attached to the role. The list is null by default.
        /// </summary>
        [obsario.Attributes.ComparisonMethod("CompareToRoleCompanies")]
        public System.Collections.Generic.List<int> Companies { get; set; } = default(System.Collections.Generic.List<int>);
        /// <summary>
        /// Detail permissions used by hasDetail. A null or empty list means that no detail
        /// restricts any flag.
        /// </summary>
        [obsario.Attributes.CompareTo("RolePermissions")]
        public System.Collections.Generic.List<RolePermissionModel> RolePermissions { get; set; } = default(System.Collections.Generic.List<RolePermissionModel>);

        /// <summary>
        /// Without a detail, only the flag decides. With a detail, the flag must be set and
        /// hasDetail must agree. For example, Can("CanDefineSettings", "X") with CanDefineSettings
        /// true and no RolePermissions returns true.
        /// </summary>
        public bool Can(string permission, string detail = null)
        {
            return detail is null ? this.hasPermission(permission) : this.hasPermission(permission) && this.hasDetail(permission, detail);
        }

        /// <summary>
        /// Maps a permission name to its flag, mostly using the property name itself. The analysis
        /// flag is reached through "AccessInvoicesDataAnalysis", without the "Can" prefix. Any name
        /// not listed, including null, returns false, as does a nullable flag that is unset.
        /// </summary>
        private bool hasPermission(string permission)
        {
            switch (permission)
            {
                case "CanAddOBSARIO": return CanAddOBSARIO;
                case "CanApprove": return CanApprove;
                case "CanValidate": return CanValidate;
                case "CanComptabiliser": return CanComptabiliser;
                case "CanAddMissionOrder": return CanAddMissionOrder ?? false;
                case "CanApproveMissionOrder": return CanApproveMissionOrder ?? false;
                case "CanValidateMissionOrder": return CanValidateMissionOrder ?? false;
                case "CanComptabiliserMissionOrder": return CanComptabiliserMissionOrder ?? false;
                case "CanAddProviderInvoice": return CanAddProviderInvoice ?? false;
                case "CanApproveProviderInvoice": return CanApproveProviderInvoice ?? false;
                case "CanValidateProviderInvoice": return CanValidateProviderInvoice ?? false;
                case "CanComptabiliserProviderInvoice": return CanComptabiliserProviderInvoice ?? false;
                case "CanDefineSupplierInvoiceSettings": return CanDefineSupplierInvoiceSettings ?? false;
                case "CanDeleteSupplierInvoice": return CanDeleteSupplierInvoice ?? false;
                case "CanManageDisputeSupplierInvoice": return CanManageDisputeSupplierInvoice ?? false;
                case "AccessInvoicesDataAnalysis": return CanAccessInvoicesDataAnalysis ?? false;
                case "CanReadOnlySupplierInvoice": return CanReadOnlySupplierInvoice ?? false;
                case "CanAccessIssuedCards": return CanAccessIssuedCards ?? false;
                case "CanManageIssuedCards": return CanManageIssuedCards ?? false;
                case "CanAccessIssuedCardsTransactions": return CanAccessIssuedCardsTransactions ?? false;
                case "CanAccessIssuedCardsBalanceAccounts": return CanAccessIssuedCardsBalanceAccounts ?? false;
                case "CanDefineSettings": return CanDefineSettings;
                case "CanUseReporting": return CanUseReporting;
                case "CanHandleExchangeRate": return CanHandleExchangeRate ?? false;
                case "CanAdministrateAccount": return CanAdministrateAccount;
                case "CanAddPurchaseRequest": return CanAddPurchaseRequest ?? false;
                case "CanApprovePurchaseRequest": return CanApprovePurchaseRequest ?? false;
                default: return false;
            }
        }

        /// <summary>
        /// Allows the detail when no RolePermissions entry belongs to the permission's group.
        /// Otherwise the detail must match one entry's Permission exactly.
        /// </summary>
        private bool hasDetail(string permission, string detail)
        {
            // Entries are grouped by PermissionGroup equal to the permission name. For
            // "CanDefineSettings" only, entries with a null group are counted too.
            var rolePermissions = RolePermissions?.Where(rp => permission == "CanDefineSettings" ? rp.PermissionGroup == null || rp.PermissionGroup == permission : rp.PermissionGroup == permission).ToList();
            // For example, if the group holds entries "A" and "B", detail "A" passes and "C"
            // fails. If the group is empty, any detail passes.
            return (rolePermissions is null || !rolePermissions.Any()) || (rolePermissions != null ? rolePermissions.Any(rp => rp.Permission == detail) : false);
        }
    }
}
