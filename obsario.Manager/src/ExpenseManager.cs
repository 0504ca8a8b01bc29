/*
 * Turns stored expense records into display models and answers expense queries for the signed-in
 * user. Most calls go straight to the expense provider, and other services add data to the
 * results. Every dependency is handed in through the constructor and kept in a readonly field.
 * When an expense has children, its display model gets a Childs list that starts with an entry for
 * the parent itself, followed by one entry per child. The parent's amounts, alerts and limits are
 * then rebuilt from that list. GetExpenses runs the provider query first and can then attach the
 * pre-approving expense and conversation summaries to each result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using obsario.Model;
using obsario.Model.Exceptions;
using obsario.Model.QueryOptions;
using obsario.Model.Services;
using obsario.Provider;
using Newtonsoft.Json;
using obsario.Services;
using obsario.common.Services;
using obsario.Model.Provider;
using obsario.Model.Manager;
using obsario.Model.Enum;
using obsario.Validation;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        #region Caches

        /// <summary>
        /// Liste des catégories (chargée à la demande).
        /// </summary>
        private List<ExpenseCategoryModel> categs = new List<ExpenseCategoryModel>();

        /// <summary>
        /// Dictionnaire reportID => Rapport s'il existe
        /// </summary>
        private readonly Dictionary<int, ExpenseReportModel> reports = new Dictionary<int, ExpenseReportModel>();

        /// <summary>
        /// Devises existantes
        /// </summary>
        private List<DeviseModel> devises = null;

        /// <summary>
        /// Liste des libellés des champs du rapport de dépenses
        /// </summary>
        Dictionary<string, string> tradCache = new Dictionary<string, string>();

        /// <summary>
        /// Caches des moyens de paiement
        /// </summary>
        private readonly Dictionary<int, PaymentMethodModel> pmCache = new Dictionary<int, PaymentMethodModel>();

        /// <summary>
        /// Cache des véhicules
        /// </summary>
        private Dictionary<int, VehiculeModel> vehiclesCache;

        /// <summary>
        /// Cache des données pour les I.J
        /// </summary>
        private readonly Dictionary<int, ExpensePerDiemModel> epdCache = new Dictionary<int, ExpensePerDiemModel>();

        /// <summary>
        /// Cache pour savoir si les rapports de dépenses sont affectés par les "taxes" (TVA)
        /// </summary>
        private readonly Dictionary<int, bool> isReportTypeTaxActivatedCache = new Dictionary<int, bool>();
        
        /// <summary>
        /// Cache de l'identifiant de l'axe de paiement des sociétés concernées.
        /// </summary>
        private readonly Dictionary<int, int> companyPaymentAxeID = new Dictionary<int, int>();

        /// <summary>
        /// Cache des sociétés
        /// </summary>
        private readonly Dictionary<int, CompanyModel> companies = new Dictionary<int, CompanyModel>();

        /// <summary>
        /// Cache des véhicules en fonction de pro/perso pour utilisation dans conversion du véhicule en modèle de paiement
        /// </summary>
        private readonly Dictionary<int, bool> vehiculesIsPro = new Dictionary<int, bool>();


        #endregion

        // ReSharper disable once PrivateFieldCanBeConvertedToLocalVariable
        private readonly IExpenseProvider expenseProvider;
        /// <summary>
        /// The constructor sets these references once, and because they are readonly they cannot be
        /// replaced afterwards. The instance therefore uses the same providers and managers for its
        /// whole life.
        /// </summary>
        private readonly ITranslationProvider translationProvider;
        private readonly IAxeProvider axeProvider;
        private readonly IVehicleProvider vehicleProvider;
        private readonly IUserProvider userProvider;
        private readonly IReportTypeProvider reportTypeProvider;
        private readonly IReportProvider reportProvider;
        private readonly ICategoryProvider categoryProvider;
        private readonly In2fContext context;
        private readonly IAppManager appManager;
        private readonly IReportManager reportManager;
        private readonly IUserManager userManager;
        private readonly ITaxManager taxManager;
        private readonly IInternalMailManager internalMailManager;
        private readonly IDocumentManager documentManager;
        private readonly IAxeManager axeManager;
        private readonly ConnectedUser connectedUser;
        private readonly ISyncManager syncManager;
        private readonly BusinessLogic businessLogic;
        private readonly IExpensePendingProvider expensePendingProvider;
        private readonly IDailyAllowanceProvider dailyAllowanceProvider;
        private readonly ICompanyProvider companyProvider;
        private readonly In2fRateService rateService;
        private readonly CacheService cacheService;
        private readonly IImageService imageService;
        private readonly IExpenseLimitManager expenseLimitManager;
        private readonly ITraceService traceService;
        private readonly IDbProvider dbProvider;
        private readonly IGalratixAuthProvider galratixAuthProvider;
        private readonly ICategoryManager categoryManager;
        private readonly INotificationService notificationService;
        private readonly IBankProvider bankProvider;
        private readonly IReceiptProviderService receiptProviderService;
        private readonly ICardTransactionManager cardTransactionManager;
        private readonly IDocumentProvider documentProvider;
        private readonly IMailService mailService;
        private readonly ICategoryLimitsProvider categoryLimitsProvider;
        private readonly ICategoryAccountingAccountsProvider categoryAccountingAccountsProvider;
        private readonly ICategoryPaymentMethodSettingsProvider categoryPaymentMethodSettingsProvider;

        /// <summary>
        /// Objet intervenant dans les locks
        /// </summary>
        private readonly object locker = new object();
        /// <summary>
        /// Like locker, these lock objects are created per instance, so two ExpenseManager
        /// instances never block each other when they lock them.
        /// </summary>
        private readonly object tradCacheLock = new object();
        private readonly object vehiclesCacheLock = new object();

        /// <summary>
        /// Copies each injected dependency into its matching field. No argument is checked here, so
        /// a null dependency only shows up when a member that uses it is called.
        /// </summary>
        public ExpenseManager(
            IExpenseProvider expenseProvider,
            ITranslationProvider translationProvider,
            IAxeProvider axeProvider,
            IVehicleProvider vehicleProvider,
            IUserProvider userProvider,
            IReportTypeProvider reportTypeProvider,
            IReportProvider reportProvider,
            ICategoryProvider categoryProvider,
            In2fContext context,
            IAppManager appManager,
            IReportManager reportManager,
            IUserManager userManager,
            ITaxManager taxManager,
            IInternalMailManager internalMailManager,
            IDocumentManager documentManager,
            ConnectedUser connectedUser,
            ISyncManager syncManager,
            BusinessLogic businessLogic,
            IExpensePendingProvider expensePendingProvider,
            IDailyAllowanceProvider dailyAllowanceProvider,
            ICompanyProvider companyProvider,
            In2fRateService rateService,
            CacheService cacheService,
            IImageService imageService,
            IExpenseLimitManager expenseLimitManager,
            ITraceService traceService,
            IDbProvider dbProvider,
            IGalratixAuthProvider galratixAuthProvider,
            ICategoryManager categoryManager,
            INotificationService notificationService,
            IBankProvider bankProvider,
            IReceiptProviderService receiptProviderService,
            ICardTransactionManager cardTransactionManager,
            IDocumentProvider documentProvider,
            IAxeManager axeManager,
            IMailService mailService,
            ICategoryLimitsProvider categoryLimitsProvider,
            ICategoryAccountingAccountsProvider categoryAccountingAccountsProvider,
            ICategoryPaymentMethodSettingsProvider categoryPaymentMethodSettingsProvider)
        {
            this.expenseProvider = expenseProvider;
            this.translationProvider = translationProvider;
            this.axeProvider = axeProvider;
            this.vehicleProvider = vehicleProvider;
            this.userProvider = userProvider;
            this.reportTypeProvider = reportTypeProvider;
            this.reportProvider = reportProvider;
            this.categoryProvider = categoryProvider;
            this.context = context;
            this.appManager = appManager;
            this.reportManager = reportManager;
            this.userManager = userManager;
            this.taxManager = taxManager;
            this.internalMailManager = internalMailManager;
            this.documentManager = documentManager;
            this.connectedUser = connectedUser;
            this.syncManager = syncManager;
            this.businessLogic = businessLogic;
            this.expensePendingProvider = expensePendingProvider;
            this.dailyAllowanceProvider = dailyAllowanceProvider;
            this.companyProvider = companyProvider;
            this.rateService = rateService;
            this.cacheService = cacheService;
            this.imageService = imageService;
            this.expenseLimitManager = expenseLimitManager;
            this.traceService = traceService;
            this.dbProvider = dbProvider;
            this.galratixAuthProvider = galratixAuthProvider;
            this.categoryManager = categoryManager;
            this.notificationService = notificationService;
            this.bankProvider = bankProvider;
            this.receiptProviderService = receiptProviderService;
            this.cardTransactionManager = cardTransactionManager;
            this.documentProvider = documentProvider;
            this.axeManager = axeManager;
            this.mailService = mailService;
            this.categoryLimitsProvider = categoryLimitsProvider;
            this.categoryAccountingAccountsProvider = categoryAccountingAccountsProvider;
            this.categoryPaymentMethodSettingsProvider = categoryPaymentMethodSettingsProvider;
        }

        /// <summary>
        /// Convert expense model to view model
        /// </summary>
        public ExpenseDisplayModel MapExpenseModel(ExpenseModel expense)
        {
            // Uses the connected user's culture and account ID, and leaves the rebillable export
            // flag at its default of false.
            return this.expenseModelToViewModel(expense, this.connectedUser.Culture, this.connectedUser.AccountID);
        }

        /// <summary>
        /// Conversion d'un modèle de dépense en modèle de vue
        /// </summary>
        private ExpenseDisplayModel expenseModelToViewModel(ExpenseModel expense, string culture, int accountID, bool isRebillableExport = false)
        {
            //Construction du viewModel
            var vm = expenseToModel(expense, culture, accountID, true, isRebillableExport);

            //Initialisation de la propriété childs (par défaut liste vide)
            vm.Childs = new List<ExpenseDisplayModel>();

            // A null or empty Childs list leaves vm.Childs empty. The amount and alert rebuild
            // below is then skipped, and vm keeps the values built from the expense alone.
            if (expense.Childs != null)
            {
                //Si il y a des childs on commence par créer l'entrée pour le parent dans la liste des childs
                if (expense.Childs.Count > 0)
                {
                    // The parent gets its own entry at index 0, built with the top-level flag set
                    // to false like the children. That entry counts in every sum below, and the
                    // merge loop starts at index 1 to skip it.
                    vm.Childs.Add(expenseToModel(expense, culture, accountID, false, isRebillableExport));
                }

                //Chaque expense child est ajouté à la liste des childs
                expense.Childs.ForEach(c =>
                {
                    // Each child is mapped with the same culture, account and rebillable flag as
                    // the parent. The children appear in the same order as in expense.Childs,
                    // starting at index 1.
                    vm.Childs.Add(expenseToModel(c, culture, accountID, false, isRebillableExport));
                });
            }

            // Si le parent a des enfants, il faut soigner les montants
            if (vm.Childs.Count > 0)
            {
                // Il faut synthétiser les montants de TVA et modifier le viewModel global.
                vm.AmountTaxe = vm.Childs.Sum(c => c.AmountTaxe);
                // The net amount comes from the parent's own total minus hotel tax, tip and the
                // summed tax, not from the children's net amounts. For example, with AmountTTC
                // 120, HotelTaxAmount 0, TipAmount 5 and entry taxes adding up to 15, AmountHT
                // becomes 120 - 0 - 5 - 15 = 100.
                vm.AmountHT = vm.AmountTTC - vm.HotelTaxAmount - vm.TipAmount - vm.AmountTaxe;
                // Reimbursed amounts are summed over every entry in Childs, including the parent's
                // own entry at index 0, not only over the real children.
                vm.AmountReimbursed = vm.Childs.Sum(c => c.AmountReimbursed);
                vm.AmountReimbursedCalculated = vm.Childs.Sum(c => c.AmountReimbursedCalculated);

                // Comme pour les montants globaux, on synthétise les montants utilisateurs des depenses enfants
                vm.UserAmountTaxe = vm.Childs.Sum(c => c.UserAmountTaxe);
                // Unlike AmountHT, the user-side net amount is a straight sum over the entries, so
                // it is not derived from UserAmount minus the other user amounts.
                vm.UserAmountHT = vm.Childs.Sum(c => c.UserAmountHT);
                vm.UserAmount = vm.Childs.Sum(c => c.UserAmount);
                vm.UserHotelTaxAmount = vm.Childs.Sum(c => c.UserHotelTaxAmount);
                vm.UserTipAmount = vm.Childs.Sum(c => c.UserTipAmount);

                // Synthèse des alertes et limites du parent
                for (int i = 1; i < vm.Childs.Count; i++)
                {
                    // Index 0 is the parent's own entry, so only the real children's alerts,
                    // limits and blocking occurrences are moved onto vm. The entry at index 0
                    // keeps its own lists.
                    ExpenseDisplayModel child = vm.Childs[i];

                    // Items are appended in child order. Duplicates across children are kept,
                    // because AddRange does no de-duplication.
                    vm.Alerts.AddRange(child.Alerts);
                    vm.Limits.AddRange(child.Limits);
                    vm.BlockingOccurences.AddRange(child.BlockingOccurences);

                    // Each list is cleared before the reference is dropped, which also empties the
                    // list object for any other holder of the same reference.
                    child.Alerts.Clear();
                    child.Limits.Clear();
                    child.BlockingOccurences.Clear();

                    // After mapping, every child entry from index 1 onward has null Alerts, Limits
                    // and BlockingOccurences. Any code reading those entries must handle null
                    // there, while the parent entry at index 0 still has lists.
                    child.Alerts = null;
                    child.Limits = null;
                    child.BlockingOccurences = null;
                }

                // Once children exist, the parent's tax breakdown is emptied. The per-line tax
                // detail stays on each entry in Childs, and vm keeps only the summed AmountTaxe.
                vm.Taxes.Clear();
            }

            return vm;
        }

        /// <summary>
        /// Counts the expenses.
        /// </summary>
        /// <param name="options">The options.</param>
        public int CountExpenses(ExpenseQueryOptions options)
        {
            // Plain pass-through to the provider, with no mapping or caching. CheckForDoublon and
            // CheckForPerDiemMeal below work the same way.
            return this.expenseProvider.CountExpenses(options);
        }

        /// <summary>
        /// Checks for doublon.
        /// </summary>
        /// <param name="options">The options.</param>
        public ExpenseDoublonResult CheckForDoublon(ExpenseDoublonQueryOptions options)
        {
            return this.expenseProvider.CheckForDoublon(options);
        }

        /// <summary>
        /// Checks for PerDiem Meal
        /// </summary>
        /// <param name="options">The options.</param>
        public ExpensePerDiemMealResult CheckForPerDiemMeal(ExpensePerDiemMealQueryOptions options)
        {
            return this.expenseProvider.CheckForPerDiemMeal(options);
        }

        /// <summary>
        /// Gets the expenses.
        /// </summary>
        /// <param name="options">The options.</param>
        public List<ExpenseModel> GetExpenses(ExpenseQueryOptions options)
        {
            // Runs the provider query first. The optional steps below only add data to the
            // returned models; they never add, remove or reorder expenses.
            var expenses = expenseProvider.GetExpenses(options);

            // Comparing with true means only an explicitly set flag triggers this step.
            if (options.IncludeExpensePreApprovedByExpense == true)
            {
                if (expenses.Any(e => e.ExpensePreApprovedByExpenseID.HasValue))
                {
                    foreach (var expense in expenses.Where(e => e.ExpensePreApprovedByExpenseID.HasValue))
                    {
                        // Makes one extra provider call for each expense that carries a
                        // pre-approving expense ID, passing that ID along with the current
                        // expense's own ID. An expense without that ID keeps whatever
                        // ExpensePreApprovedByExpense value the provider returned.
                        expense.ExpensePreApprovedByExpense = expenseProvider.GetExpenseMissionOrder(
                            expense.ExpensePreApprovedByExpenseID.Value, expense.ID);
                    }
                }
            }

            if (options.IncludeInternalMail == true)
            {
                // Makes a single batched call for all returned expense IDs instead of one call per
                // expense. An empty result list sends an empty ID list.
                var expensesConversationsSummary = internalMailManager.GetExpensesConversationsSummaries(expenses.Select(e => e.ID).ToList());
                expensesConversationsSummary.ForEach(s =>
                {
                    // First throws InvalidOperationException if a summary key matches none of the
                    // returned expenses. Expenses that get no summary keep the
                    // ConversationsSummary value the provider gave them.
                    var expense = expenses.First(e => e.ID == s.Key);
                    expense.ConversationsSummary = s.Value;
                });
            }

            // The same list instance from the provider is returned, with the enrichments applied
            // in place.
            return expenses;
        }

    }
}
