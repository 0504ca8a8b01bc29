/*
 * Result of saving a budget. On success it carries the new ID; on failure it carries the budgets
 * that overlap.
 */
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptGeneration]
public class BudgetSaveResult
{
    public bool IsSuccess { get; private set; }
    public int Id { get; private set; }
    public List<BudgetModel> OverlapingBudgets { get; private set; }

    /// <summary>
    /// Private, so Success and Failure are the only ways to build a result.
    /// </summary>
    private BudgetSaveResult()
    {
    }

    public static BudgetSaveResult Success(int id)
    {
        return new()
        {
            IsSuccess = true,
            Id = id,
        };
    }

    /// <summary>
    /// Id stays 0 on failure, and OverlapingBudgets is null on success.
    /// </summary>
    public static BudgetSaveResult Failure(List<BudgetModel> overlapingBudgets)
    {
        return new()
        {
            IsSuccess = false,
            OverlapingBudgets = overlapingBudgets
        };
    }
}
