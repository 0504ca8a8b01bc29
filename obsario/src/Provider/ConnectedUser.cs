using obsario.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Provider
{
    /// <summary>
    /// Utilisateur de l'application. Un <see cref="ConnectedUser"/> possède les droits de l'instance utilisateur.
    /// </summary>
    public partial class ConnectedUser : UserModel
    {
        public int PartnerID { get; set; }
        public string PartnerCode { get; set; }
        public string MissionOrderSingularNameTradCode { get; set; }
        public string MissionOrderPluralNameTradCode { get; set; }
        public bool? MissionOrderActivated { get; set; }
        public string RealUserMail { get; set; }
        public bool IsRealUserAdmin { get; set; }
        public bool? InternalMailActivated { get; set; }
        public bool? PythonLayerActivated { get; set; }
        public bool? SmartScanExcludedTermActivated { get; set; }
        public List<AccountParamModel> AccountParams { get; set; }

        /// <summary>
        /// True only when the account lets each user toggle OCR category detection. A null
        /// AccountParams yields false.
        /// </summary>
        public bool IsOcrAutoDetectCategoriesSwitchable =>
            AccountParams?.Any(ap => ap.Key == "OcrAutoDetectCategories"
                                        && (ap.Value == "ActiveAndSwitchableByUser"
                                            || ap.Value == "InactiveAndSwitchableByUser")) is true;
        /// <summary>
        /// False when the "OcrAutoDetectCategories" account parameter is absent or holds an unknown
        /// mode. In the switchable modes the user parameter decides. When active by default, the
        /// text value "null" (no user choice) or "true" enables it. When inactive by default, only
        /// "true" enables it.
        /// </summary>
        public bool IsOcrAutoDetectCategoriesEnabled =>
            (AccountParams?.FirstOrDefault(ap => ap.Key == "OcrAutoDetectCategories")?.Value) is string mode
                && GetParameter(Model.UserParameters.OcrAutoDetectCategories) is var user 
                &&  mode switch
                    {
                        "ActiveForAll"                  => true,
                        "InactiveForAll"                => false,
                        "ActiveAndSwitchableByUser"     => user == "null" || user == "true",
                        "InactiveAndSwitchableByUser"   => user == "true",
                        _                               => false,
                    };        
        public Guid? GalratixAccountID { get; set; }

        public string DbName { get; set; }

        /// <summary>
        /// Indique si l'utilisateur actuel possède les droits nécessaires à la gestion des rapports de frais ou des ordres de mission dans le groupe courant
        /// </summary>
        /// <returns>Vrai s'il possède les droits, faux si non</returns>
        public bool HasExpenseReportRights() =>
           !(AccountParams?.Any(p => p.Key == "EnableExpenseReports") == true && AccountParams?.Any(p => p.Key == "EnableExpenseReports" && p.Value == "1") != true) &&
           !(UserRole.CanAddMissionOrder != true && UserRole.CanAddOBSARIO != true &&
           UserRole.CanApproveMissionOrder != true && UserRole.CanApprove != true &&
           UserRole.CanValidateMissionOrder != true && UserRole.CanValidate != true &&
           UserRole.CanComptabiliserMissionOrder != true && UserRole.CanComptabiliser != true && UserRole.CanDefineSettings != true &&
           UserRole.CanUseReporting != true);
        
        /// <summary>
        /// Requires the supplier-invoice module to be enabled with the value "1" and at least one
        /// supplier-invoice role flag equal to true. A null AccountParams gives false.
        /// </summary>
        public bool HasSupplierInvoiceRights() =>
            AccountParams?.Any(p => p.Key == "EnableSupplierInvoices" && p.Value == "1") is true &&
                (UserRole.CanAddProviderInvoice == true ||
                    UserRole.CanApproveProviderInvoice == true ||
                        UserRole.CanValidateProviderInvoice == true ||
                            UserRole.CanComptabiliserProviderInvoice == true ||
                                UserRole.CanDeleteSupplierInvoice == true ||
                                    UserRole.CanDefineSupplierInvoiceSettings == true ||
                                        UserRole.CanAccessInvoicesDataAnalysis == true ||
                                            UserRole.CanReadOnlySupplierInvoice == true);
        
        public bool HasPurchaseRequestsRights(bool purchaseRequestsGlobalSettings)
        {
            // The unguarded AccountParams.Exists below runs only after the "is true" check has
            // passed, so a null AccountParams yields false rather than throwing. Purchase requests
            // need the global setting, the supplier-invoice module and the purchase-request
            // module, all together.
            return purchaseRequestsGlobalSettings
                   && AccountParams?.Exists(p => p.Key == "EnableSupplierInvoices" && p.Value == "1") is true
                   && AccountParams.Exists(p => p.Key == "EnablePurchaseRequests" && p.Value == "1")
                   && (UserRole.CanAddPurchaseRequest == true
                       || UserRole.CanApprovePurchaseRequest == true);
        }

        /// <summary>
        /// Indique qu'un compte admin est connecté sur l'utilisateur actuel.
        /// Voir le flag <see cref="IsRealUserAdmin"/> pour savoir si c'est un compte admin.
        /// </summary>
        /// <param name="isFeatureFlagActive">Flag de la feature côté client</param>
        public bool MustHideCriticalData(bool isFeatureFlagActive) => 
            (!string.IsNullOrEmpty(RealUserMail) &&
             IsRealUserAdmin &&
             isFeatureFlagActive);

        /// <summary>
        /// Contrôle si l'utilisateur actuel a au moins un droit aux catégories.
        /// </summary>
        /// <returns>Vrai s'il possède au moins un droit aux catégories, faux si non</returns>
        public bool HasAtLeastOneCategoryRight()
        {
            // A null AccountParams counts as no supplier-invoice module.
            var hasProvider = AccountParams?.Exists(p => p.Key == "EnableSupplierInvoices" && p.Value == "1") ?? false;
            // Purchase requests count only when supplier invoices are also enabled. The
            // short-circuit also keeps the unguarded Exists from running on a null list.
            var hasPurchase = hasProvider && AccountParams.Exists(p => p.Key == "EnablePurchaseRequests" && p.Value == "1");
            // Expense-category rights need no module. The other two rights apply only when their
            // module is enabled.
            return UserRole.Can("CanDefineSettings", "MANAGE_EXPENSE_CATEGORIES") ||
                   (hasProvider && UserRole.Can("CanDefineSupplierInvoiceSettings", "MANAGE_ACCOUNTING_ACCOUNTS")) ||
                   (hasPurchase && UserRole.Can("CanDefineSupplierInvoiceSettings", "MANAGE_PURCHASE_CATEGORIES"));
        }
    }
}
