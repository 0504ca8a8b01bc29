/*
 * Returns vehicles from a lazily built, lock-guarded per-ID cache, and chooses the per-diem amount
 * for an allowance type.
 */
using obsario.common;
using obsario.Model;
using obsario.Model.Enum;
using System.Collections.Generic;

namespace obsario.Manager;

public partial class ExpenseManager : BaseManager, obsario.Manager.IExpenseManager, obsario.Manager.In2fManager
{
    private obsario.Model.VehiculeModel getVehiculeFromCache(int vID)
    {
        // The lock lets concurrent callers see one dictionary; without it, two could both miss and
        // call Add, which throws on a duplicate key.
        lock (this.vehiclesCacheLock)
        {
            if (this.vehiclesCache == null)
            {
                this.vehiclesCache = new Dictionary<int, obsario.Model.VehiculeModel>();
            }
            if (!vehiclesCache.ContainsKey(vID))
            {
                // Only the first request for an ID calls the provider; later requests reuse the
                // stored entry.
                vehiclesCache.Add(vID, vehicleProvider.GetVehicle(vID));
            }
            return vehiclesCache[vID];
        }
    }

    private decimal getPerdiemRateAmount(string dailyAllowanceType, ExpensePerDiemVariableAmountModel expensePerdiemAmount)
    {
        // Under "TwentyFourHoursRule", a set AmountCalculated wins over the base amount; every
        // other type returns the base amount.
        return dailyAllowanceType switch
        {
            "TwentyFourHoursRule" => expensePerdiemAmount.AmountCalculated ?? expensePerdiemAmount.PerDiemAmount.Amount,
            _ => expensePerdiemAmount.PerDiemAmount.Amount
        };
    }
}
