using System.Collections.Generic;
using System.Threading.Tasks;
using obsario.Model.Models.CategoryPaymentMethodSettings;

namespace obsario.Model.Provider;

/// <summary>
/// Contract for reading and updating payment method settings at category level and at company
/// level, returned as CategoryPaymentMethodSettingModel items.
/// </summary>
public interface ICategoryPaymentMethodSettingsProvider
{
    /// <summary>
    /// Retrieves the payment method settings for a specific category and company.
    /// This method asynchronously queries the database to retrieve the payment method settings
    /// based on the provided category and company IDs.
    /// </summary>
    /// <param name="categoryId">The ID of the expense report category.</param>
    /// <param name="companyId">The ID of the company.</param>
    /// <returns>A task representing the asynchronous operation,
    /// containing the collection of payment method settings for the specified category and company.</returns>
    Task<IEnumerable<CategoryPaymentMethodSettingModel>> GetPaymentMethodSettingsByCategoryAndCompanyAsync(int categoryId, int companyId);

    /// <summary>
    /// Retrieves the collection of payment method settings for a given expense report category.
    /// This method asynchronously queries the database to retrieve the payment method settings
    /// for the specified category.
    /// </summary>
    /// <param name="categoryId">The ID of the expense report category.</param>
    /// <returns>A task representing the asynchronous operation,
    /// containing the collection of payment method settings for the specified category.</returns>
    Task<IEnumerable<CategoryPaymentMethodSettingModel>> GetPaymentMethodSettingsByCategoryAsync(int categoryId);

    /// <summary>
    /// Retrieves the payment method settings for a specific category and company as a list.
    /// This method synchronously queries the database and converts the result to a list.
    /// </summary>
    /// <param name="categoryId">The ID of the expense report category.</param>
    /// <param name="companyId">The ID of the company.</param>
    /// <returns>A list containing the payment method settings for the specified category and company.</returns>
    List<CategoryPaymentMethodSettingModel> GetPaymentMethodSettingsByCategoryAndCompany(int categoryId, int companyId);

    /// <summary>
    /// Determines if multi-receipts are forced for a specific payment method based on category settings.
    /// Checks both category-level and company-payment method-level settings to evaluate if multi-receipts
    /// should be mandatory for the expense.
    /// </summary>
    /// <param name="categoryId">The ID of the payment method category (e.g., Credit Card, Cash).</param>
    /// <param name="companyId">The ID of the company.</param>
    /// <param name="expensesAxesValeurs">List of expense axis values (budgets, cost centers, etc.).</param>
    /// <returns>True if multi-receipts are forced by category or company payment method settings, false otherwise.</returns>
    bool IsMultiReceiptsForcedForPaymentMethod(int categoryId, int companyId, List<ExpensesAxesValeurModel> expensesAxesValeurs);

    /// <summary>
    /// Updates the payment method settings for a specific category asynchronously.
    /// </summary>
    /// <param name="categoryId">The ID of the payment method category.</param>
    /// <param name="request">The request containing category-level settings and company payment method settings to update.</param>
    Task UpdatePaymentMethodSettingsByCategoryAsync(int categoryId, CategoryPaymentMethodSettingUpdateRequest request);
}
