/*
 * Serves card transaction lists, counts and related expense lookups from the local SQLite
 * database. The list and count paths share one parameter builder: each starts from a query ending
 * in a WHERE clause with three placeholders, and _getParameters appends filter clauses to that
 * text while adding the matching values in the same order. Listed rows are then sorted, paged in
 * memory and given translated refusal reasons in the connected user's culture. Other methods look
 * up transactions or card-paid expenses for one expense report and check whether card data exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ZendaNoFramework;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using SQLite;

namespace obsario.Mobile.Provider
{
    public partial class MyCardTransactionProvider : IMyCardTransactionProvider
    {
        /// <summary>
        /// Has no constructor assignment; like the three fields below it is marked with
        /// InjectField, and every database read here goes through it.
        /// </summary>
        [InjectField]
        private IDbProvider dbProvider;

        [InjectField]
        private IExpenseProvider expenseProvider;

        /// <summary>
        /// Used only by setRefusalReason to translate refusal reason and category keys.
        /// </summary>
        [InjectField]
        private IAppManager appManager;

        /// <summary>
        /// Read here only for its Culture when translating; the holder filter in the queries comes
        /// from the query options instead.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser;

        /// <summary>
        /// Builds the count query, which repeats the CTEs and most joins of the list query so that
        /// the clauses appended by _getParameters can use the same aliases (t, ic, u, exp, rep,
        /// ucc, rs, ast) in both.
        /// </summary>
        private static string _getCountQuery()
        {
            // UserCardCount counts cards per holder. ReceiptStatus gives 1 for an expense when
            // none of its receipt documents is still waiting on a requested probating or external
            // archiving step and at least one has probating requested or external archiving
            // processed, else 0. ActualStatus takes the status code of the report step marked
            // IsActualStatus, falling back to 'Open'.
            return @"
        WITH UserCardCount AS (
            SELECT CardHolderId, COUNT(*) AS CardCount
            FROM IssuedCards
            GROUP BY CardHolderId
        ),
        ReceiptStatus AS (
            SELECT
                exp.ID AS ExpenseID,
                CASE
                    WHEN NOT EXISTS (
                        SELECT 1
                        FROM Receipts r
                        INNER JOIN Documents d ON r.Document_ID = d.ID
                        WHERE r.ExpenseID = exp.ID
                          AND ((d.ProbatingRequestDate IS NOT NULL AND d.ProbatingProcessDate IS NULL)
                               OR (d.ExternalArchivingRequestDate IS NOT NULL AND d.ExternalArchivingCheckDate IS NULL))
                    )
                    AND EXISTS (
                        SELECT 1
                        FROM Receipts r
                        INNER JOIN Documents d ON r.Document_ID = d.ID
                        WHERE r.ExpenseID = exp.ID
                          AND (d.ProbatingRequestDate IS NOT NULL
                               OR d.ExternalArchivingProcessDate IS NOT NULL)
                    )
                    THEN 1
                    ELSE 0
                END AS ReceiptProbatingDone
            FROM Expenses exp
        ),
        ActualStatus AS (
            SELECT
                exp.ID AS ExpenseID,
                COALESCE(
                    (
                        SELECT s.Code
                        FROM ExpenseReportValidationSteps es
                        INNER JOIN Status s ON es.StatusID = s.ID
                        WHERE es.ExpenseReportID = exp.ExpenseReportID
                          AND es.IsActualStatus = 1
                        LIMIT 1
                    ),
                    'Open'
                ) AS ActualStatusCode
            FROM Expenses exp
        )
        SELECT COUNT(*)
        FROM CardTransactions t
        INNER JOIN IssuedCards ic ON t.IssuedCardId = ic.Id
        INNER JOIN Entities_User u ON ic.CardHolderId = u.Id
        LEFT JOIN Expenses exp ON exp.ID = t.ExpenseID
        LEFT JOIN ExpenseReports rep ON rep.ID = exp.ExpenseReportID
        LEFT JOIN UserCardCount ucc ON u.Id = ucc.CardHolderId
        LEFT JOIN ReceiptStatus rs ON exp.ID = rs.ExpenseID
        LEFT JOIN ActualStatus ast ON exp.ID = ast.ExpenseID
        WHERE u.id = ?
          AND NOT (t.Amount = 0 AND t.Status = ?)
          AND t.Status != ?";
        }

        /// <summary>
        /// Builds the list query. Besides the shared CTEs, it selects columns whose aliases match
        /// CardTransactionItem properties, joins the original currency through Devises and the
        /// expense category, and returns OriginalAmount as an absolute value.
        /// </summary>
        private static string _getMyCardTransactionQuery(CardTransactionQueryOptions queryOptions)
        {
            // With HideLastFour set, the last four digits are returned only when the holder has
            // more than one card. A holder with one card gets NULL, and one with three cards gets
            // ic.LastFour. Without the option they are always returned.
            var card_lastfour = queryOptions.HideLastFour
                ? @"CASE
    WHEN ucc.CardCount > 1 THEN ic.LastFour
    ELSE NULL
END AS LastFour"
                : "ic.LastFour AS LastFour";
            // The query ends on its WHERE clause with no ORDER BY, so AND conditions can be
            // appended. The three placeholders take the holder id and the two status strings that
            // _getParameters supplies first.
            return

            $@" WITH UserCardCount AS (
                                             SELECT CardHolderId, COUNT(*) AS CardCount
                                             FROM IssuedCards
                                             GROUP BY CardHolderId
                                         ),
                                         ReceiptStatus AS (
                                             SELECT
                                                 exp.ID AS ExpenseID,
                                                 CASE
                                                     WHEN NOT EXISTS (
                                                         SELECT 1
                                                         FROM Receipts r
                                                         INNER JOIN Documents d ON r.Document_ID = d.ID
                                                         WHERE r.ExpenseID = exp.ID
                                                           AND ((d.ProbatingRequestDate IS NOT NULL AND d.ProbatingProcessDate IS NULL)
                                                                OR (d.ExternalArchivingRequestDate IS NOT NULL AND d.ExternalArchivingCheckDate IS NULL))
                                                     )
                                                     AND EXISTS (
                                                         SELECT 1
                                                         FROM Receipts r
                                                         INNER JOIN Documents d ON r.Document_ID = d.ID
                                                         WHERE r.ExpenseID = exp.ID
                                                           AND (d.ProbatingRequestDate IS NOT NULL
                                                                OR d.ExternalArchivingProcessDate IS NOT NULL)
                                                     )
                                                     THEN 1
                                                     ELSE 0
                                                 END AS ReceiptProbatingDone
                                             FROM Expenses exp
                                         ),
                                         ActualStatus AS (
                                             SELECT
                                                 exp.ID AS ExpenseID,
                                                 COALESCE(
                                                     (
                                                         SELECT s.Code
                                                         FROM ExpenseReportValidationSteps es
                                                         INNER JOIN Status s ON es.StatusID = s.ID
                                                         WHERE es.ExpenseReportID = exp.ExpenseReportID
                                                           AND es.IsActualStatus = 1
                                                         LIMIT 1
                                                     ),
                                                     'Open'
                                                 ) AS ActualStatusCode
                                             FROM Expenses exp
                                         )
                                         SELECT t.Id,
                                                t.Status,
                                                t.JustificationStatus,
                                                t.Description,
                                                t.MerchantName,
                                                t.MerchantCity,
                                                t.ReceivedDate,
                                                t.Amount,
                                                t.RefusalReason,
                                                t.MCC,
                                                ic.Id IssuedCardID,
                                                ABS(t.OriginalAmount) AS OriginalAmount,
                                                d.Sigle AS OriginalDeviseSigle,
                                                u.LastName AS CardHolderLastName,
                                                u.FirstName AS CardHolderFirstName,
                                                u.Mail AS CardHolderEmail,
                                                {card_lastfour},
                                                ic.PaymentMethodId,
                                                categ.IconGlyph AS ExpenseCategoryIconGlyph,
                                                categ.IconBgColor AS ExpenseCategoryIconBgColor,
                                                categ.IconTextColor AS ExpenseCategoryIconTextColor,
                                                categ.Type as ExpenseCategoryType,
                                                rep.Name AS ExpenseReportName,
                                                exp.Reference AS ExpenseReference,
                                                exp.ID AS ExpenseID,
                                                rs.ReceiptProbatingDone,
                                                ast.ActualStatusCode as ExpenseReportActualStatusCode
                                         FROM CardTransactions t
                                         INNER JOIN Devises d ON t.OriginalDeviseId = d.ID
                                         INNER JOIN IssuedCards ic ON t.IssuedCardId = ic.Id
                                         INNER JOIN Entities_User u ON ic.CardHolderId = u.Id
                                         LEFT JOIN Expenses exp ON exp.ID = t.ExpenseID
                                         LEFT JOIN ExpenseCategories categ ON categ.ID = exp.ExpenseCategoryID
                                         LEFT JOIN ExpenseReports rep ON rep.ID = exp.ExpenseReportID
                                         LEFT JOIN UserCardCount ucc ON u.Id = ucc.CardHolderId
                                         LEFT JOIN ReceiptStatus rs ON exp.ID = rs.ExpenseID
                                         LEFT JOIN ActualStatus ast ON exp.ID = ast.ExpenseID
                                         WHERE u.id = ?
          AND NOT (t.Amount = 0 AND t.Status = ?)
          AND t.Status != ?";
        }

        /// <summary>
        /// Construit la liste des paramètres pour la requête SQL en fonction des options de requête.
        /// </summary>
        /// <param name="queryOptions">Les options de requête définissant les critères de recherche.</param>
        /// <param name="countQuery">La requête SQL à modifier avec les conditions spécifiques.</param>
        /// <returns>Une liste d'objets contenant les paramètres pour la requête SQL.</returns>
        /// <remarks>
        /// Cette méthode construit dynamiquement les paramètres SQL selon les options fournies.
        /// Elle modifie également la requête SQL passée en paramètre en fonction du mode de recherche.
        ///
        /// - Pour une recherche numérique, teste dans les champs montant et le last four
        /// - Pour une recherche textuelle, teste dans le last four, city name, merchant name et description.
        /// </remarks>
        private static List<object> _getParameters(CardTransactionQueryOptions queryOptions, ref string countQuery)
        {
            // These three values must stay first and in this order, because they bind the
            // placeholders already in the base query: the holder id, then "Authorised" (excluded
            // only for zero amounts), then "Received" (always excluded).
            var parameters = new List<object>
            {
                queryOptions.CardHolderId,
                "Authorised",
                "Received"
            };
            // A null or non-positive Id adds no filter; IssuedCardID below follows the same rule.
            if ((queryOptions.Id ?? 0) > 0)
            {
                countQuery += " AND t.Id = ?";
                parameters.Add(queryOptions.Id);
            }

            if ((queryOptions.IssuedCardID ?? 0) > 0)
            {
                countQuery += " AND ic.Id = ?";
                parameters.Add(queryOptions.IssuedCardID);
            }

            // A null or empty UniqueID means no filter.
            if (!string.IsNullOrEmpty(queryOptions.UniqueID))
            {
                countQuery += " AND t.UniqueID = ?";
                parameters.Add(queryOptions.UniqueID);
            }

            // Only a lower bound on ReceivedDate is applied; there is no upper bound.
            if (queryOptions.PeriodFrom.HasValue)
            {
                countQuery += " AND t.ReceivedDate >= ?";
                parameters.Add(queryOptions.PeriodFrom.Value);
            }

            // Adds one placeholder per status: two statuses give " AND t.Status IN (?, ?)"
            // followed by both values in list order. An empty list adds nothing, and the list must
            // be non-null for Any to run.
            if (queryOptions.TransactionStatuses.Any())
            {
                countQuery +=
                    $" AND t.Status IN ({string.Join(", ", queryOptions.TransactionStatuses.Select(_ => "?"))})";
                parameters.AddRange(queryOptions.TransactionStatuses);
            }

            // The same expansion applies to justification statuses, and this list must also be
            // non-null.
            if (queryOptions.JustificationStatuses.Any())
            {
                countQuery +=
                    $" AND t.JustificationStatus IN ({string.Join(", ", queryOptions.JustificationStatuses.Select(_ => "?"))})";
                parameters.AddRange(queryOptions.JustificationStatuses);
            }

            // A transaction without an expense gets NULL from the ActualStatus left join, which
            // COALESCE turns into 10, so it passes. A transaction with an expense passes only when
            // its report's actual status code equals 10.
            if (queryOptions.NotLinkedToOpenExpense)
            {
                countQuery += " AND (COALESCE(ast.ActualStatusCode, 10) = ?)";
                parameters.Add(10);
            }

            // Zero is treated the same as having no payment method filter.
            if (queryOptions.PaymentMethodId.HasValue && queryOptions.PaymentMethodId.Value != 0)
            {
                countQuery += " AND ic.PaymentMethodId = ?";
                parameters.Add(queryOptions.PaymentMethodId.Value);
            }

            if (!string.IsNullOrWhiteSpace(queryOptions.Predicate))
            {
                // Text matches use the lowercased predicate wrapped in % so it can match anywhere
                // in the field.
                var lowerPredicate = queryOptions.Predicate.ToLowerInvariant();

                // Check if the predicate is a number (potentially with a decimal point)
                var isNumericSearch = Regex.IsMatch(queryOptions.Predicate, @"^-?\d+\.?,?\d*$");

                // Clean the number if it's a numeric search
                var cleanedNumber = isNumericSearch
                    ? Regex.Replace(queryOptions.Predicate, @"[\.,]", "")
                    : string.Empty;

                // The search ORs the text fields with an amount branch that applies only when the
                // flag placeholder is 1. For "12.50" the regex matches and cleanedNumber is
                // "1250"; a REAL Amount of 12.5 becomes "1250.0" through Amount * 100, which the
                // "1250%" prefix matches. For "Paris" the flag is 0, so the amount patterns have
                // no effect.
                countQuery += @"
            AND (
                (ic.LastFour IS NOT NULL AND ic.LastFour LIKE ?) OR
                (t.MerchantCity IS NOT NULL AND t.MerchantCity LIKE ?) OR
                (t.MerchantName IS NOT NULL AND t.MerchantName LIKE ?) OR
                (t.Description IS NOT NULL AND t.Description LIKE ?) OR
                (? = 1 AND (CAST(t.Amount * 100 AS TEXT) LIKE ? OR
                           REPLACE(REPLACE(CAST(t.OriginalAmount AS TEXT), ',', ''), '.', '') LIKE ?))
            )";

                // The seven values follow the placeholder order in the clause above: four text
                // patterns, the numeric flag, then the two amount prefixes.
                parameters.Add($"%{lowerPredicate}%");
                parameters.Add($"%{lowerPredicate}%");
                parameters.Add($"%{lowerPredicate}%");
                parameters.Add($"%{lowerPredicate}%");
                parameters.Add(isNumericSearch ? 1 : 0);
                parameters.Add($"{cleanedNumber}%");
                parameters.Add($"{cleanedNumber}%");
            }

            return parameters;
        }


        /// <summary>
        /// Runs the list query with its appended filters and returns the rows unsorted and unpaged.
        /// </summary>
        private IEnumerable<CardTransactionItem> getMyCardTransactionsQuery(
            CardTransactionQueryOptions queryOptions)
        {
            var dbTest = dbProvider.Get();
            var query = _getMyCardTransactionQuery(queryOptions);
            var parameters = _getParameters(queryOptions, ref query);

            return dbTest.Query<CardTransactionItem>(query, parameters.ToArray());
        }

        /// <summary>
        /// Uses the same filters as the list but ignores Page and PageSize, so the result is the
        /// total number of matching rows. ExecuteScalar runs synchronously and its result is
        /// wrapped in a completed task.
        /// </summary>
        public Task<int> GetMyCardTransactionsCountAsync(CardTransactionQueryOptions queryOptions)
        {
            var dbTest = dbProvider.Get();
            var query = _getCountQuery();
            var parameters = _getParameters(queryOptions, ref query);
            return Task.FromResult(dbTest.ExecuteScalar<int>(query, parameters.ToArray()));
        }

        public Task<List<CardTransactionItem>> GetMyCardTransactionsAsync(
            CardTransactionQueryOptions queryOptions)
        {
            // Sorting newest first and the paging below run in memory over every row the query
            // returned.
            IEnumerable<CardTransactionItem> result = getMyCardTransactionsQuery(queryOptions)
                .OrderByDescending(d => d.ReceivedDate);


            // Page is zero-based: Page 2 with PageSize 20 skips 40 rows and takes the next 20. A
            // Page without a PageSize skips nothing, and a PageSize alone returns the first page.
            if (queryOptions.Page.HasValue && queryOptions.PageSize.HasValue)
            {
                result = result
                    .Skip(queryOptions.Page.Value * queryOptions.PageSize.Value);
            }

            if (queryOptions.PageSize.HasValue)
            {
                result = result
                    .Take(queryOptions.PageSize.Value);
            }

            // setRefusalReason takes a List and edits its items in place, so the returned items
            // carry the normalized and translated reasons.
            var list = result.ToList();
            setRefusalReason(list);
            return Task.FromResult(list);
        }

        // ReSharper disable once SuggestBaseTypeForParameter
        private void setRefusalReason(List<CardTransactionItem> transactions)
        {
            // Each reason is first normalized, so any value listed in UnknownRefusalReasons
            // becomes "Refused". Null and "Refused" reasons then get no RefusalReasonTranslated.
            // Every other reason is looked up under "TRANSACTION_REFUSAL_REASON_" plus its
            // upper-cased value; for example, "MCCTransactionRuleFailed" uses
            // "TRANSACTION_REFUSAL_REASON_MCCTRANSACTIONRULEFAILED".
            foreach (var transaction in transactions)
            {
                transaction.RefusalReason = CardTransactionRefusalReason.UnknownRefusalReasons.Contains(transaction.RefusalReason)
                    ? "Refused"
                    : transaction.RefusalReason;

                if (transaction.RefusalReason != null && transaction.RefusalReason != "Refused")
                {
                    if (transaction.RefusalReason == "MCCTransactionRuleFailed")
                    {
                        // For an MCC rule failure that has an MCC, the MCC is mapped to a
                        // transaction category whose upper-cased name forms an
                        // "EXPENSE_CATEGORY_TYPE_" key. That key's translation is passed to
                        // Parameterize as ExpenseCategoryName. The MCC must be integer text, since
                        // int.Parse throws otherwise.
                        if (!string.IsNullOrWhiteSpace(transaction.MCC))
                        {
                            var mcc = CommonHelper.GetTransactionCategory(int.Parse(transaction.MCC)).ToUpper();
                            var mccTranslated = appManager.Translate("EXPENSE_CATEGORY_TYPE_" + mcc, connectedUser.Culture);

                            transaction.RefusalReasonTranslated = appManager.Translate("TRANSACTION_REFUSAL_REASON_" + transaction.RefusalReason.ToUpper(), connectedUser.Culture)
                                .Parameterize(new { ExpenseCategoryName = mccTranslated });
                        }
                        else
                        {
                            // Without an MCC, the same reason key is translated with no category
                            // parameter.
                            transaction.RefusalReasonTranslated = appManager.Translate("TRANSACTION_REFUSAL_REASON_" + transaction.RefusalReason.ToUpper(), connectedUser.Culture);
                        }

                    }
                    else
                    {
                        transaction.RefusalReasonTranslated = appManager.Translate("TRANSACTION_REFUSAL_REASON_" + transaction.RefusalReason.ToUpper(), connectedUser.Culture);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the transactions linked to any expense of the given report, for every card
        /// holder. The inner joins drop transactions that have no expense, card or holder row.
        /// Column aliases map onto CardTransactionItem properties, and no sorting or refusal reason
        /// translation is applied.
        /// </summary>
        public Task<List<CardTransactionItem>> GetMyCardTransactionsForExpenseReportAsync(int expenseReportId)
        {
            var d = dbProvider.Get()
                .Query<CardTransactionItem>(
                    @"select t.Id,
                                                                       t.Description,
                                                                       t.MerchantName,
                                                                       t.MerchantCity,
                                                                       t.ValueDate,
                                                                       t.Status,
                                                                       t.Amount,
                                                                       t.DeviseID,
                                                                       t.ReceivedDate,
                                                                       ch.LastName CardHolderLastName,
                                                                       ch.FirstName CardHolderFirstName,
                                                                       t.JustificationStatus,
                                                                       t.ExpenseID ExpenseId,
                                                                       ic.LastFour LastFour,
                                                                       ic.CardType Type,
                                                                       t.OriginalAmount,
                                                                       t.OriginalDeviseID OriginalDeviseId
                                                                       from CardTransactions t
                                                                       inner join Expenses e on t.ExpenseID = e.ID
                                                                       inner join IssuedCards ic on t.IssuedCardId = ic.Id
                                                                       inner join Entities_User ch on ic.CardHolderId = ch.Id
                                                                       where e.ExpenseReportId = ?", expenseReportId)
                .ToList();
            return Task.FromResult(
                d);
        }


        public Task<List<ExpenseModel>>
            GetExpensesPaidWithIssuedCardForExpenseReportAsync(int expenseReportId)
        {
            // Loads the report's expenses with ProPayment set, then narrows them in two steps: by
            // how each expense was created, then by whether its payment method is flagged
            // IsOBSARIOCard.
            var expenses = expenseProvider.GetExpenses(new()
            {
                ReportID = expenseReportId,
                ProPayment = true
            });
            // An expense whose CreatedFromExpenseID points to a different expense is dropped. One
            // with a null value or pointing to itself is kept.
            var expensesSplitOrWithoutAmount = expenses
                .Where(e => e.CreatedFromExpenseID == null || e.ID == e.CreatedFromExpenseID).ToList();

            // Keeps only expenses whose payment method is flagged IsOBSARIOCard. The Keys are
            // expense ids.
            var paymentMethodsIssuedCardsExpenses =
                expenseProvider.GetExpensesPaymentMethod(expensesSplitOrWithoutAmount.Select(e => e.ID).ToList())
                    .Where(pme =>
                        pme.Value.IsOBSARIOCard);

            // The ids of card-paid expenses are collected into a list so that the filter below can
            // test membership.
            var paymentMethodsIssuedCardsExpensesIds = paymentMethodsIssuedCardsExpenses.Select(pme => pme.Key)
                .ToList();

            // Filtering the earlier list, rather than the lookup result, keeps the expenses'
            // original order and full models.
            var expensesWithIssuedCard = expensesSplitOrWithoutAmount
                .Where(e => paymentMethodsIssuedCardsExpensesIds.Contains(e.ID)).ToList();
            // Filtre aux moyen de paiements uniquement OBSARIO

            return Task.FromResult(expensesWithIssuedCard);
        }

        /// <summary>
        /// Returns true when the first CardTransactions row has Source "Adyen", compared
        /// case-insensitively. If any transaction exists, that one row alone decides the result.
        /// </summary>
        public bool HasInternalCard()
        {
            var db = dbProvider.Get();
            var transaction = db.Table<CardTransaction>().FirstOrDefault();

            if (transaction != null)    //Fast way only iterate the first item of the list
            {
                return string.Equals(transaction.Source, "Adyen", StringComparison.InvariantCultureIgnoreCase);
            }

            // Reached only when CardTransactions is empty; the result is then true if any
            // IssuedCards row exists.
            IssuedCard issuedCard = db.Table<IssuedCard>().FirstOrDefault();
            return issuedCard != null;
        }
    }
}
