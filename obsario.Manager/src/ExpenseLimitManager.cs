/*
 * Decides whether a category limit applies to an expense's axe data. A limit tied to an axe value
 * compares IDs directly. A limit tied to a specific axe gets a provider chosen from that axe's
 * code. The provider turns the data into a string, which is compared with the limit's specific
 * value. Only the meal-type code yields a provider; it maps numeric IDs to MealType names through
 * a static list built lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Model;

namespace obsario.Manager
{
    public class ExpenseLimitManager : BaseManager, IExpenseLimitManager
    {
        public ExpenseLimitManager()
        {

        }

        public bool IsMatch(ICategoryLimit limit, AxeModel axe, SpecificAxeValueData data)
        {
            // When a limit carries an axe value ID, that comparison alone decides the result and
            // the specific-axe fields are ignored.
            if (limit.AxeValeurID != null)
            {
                // The data's own axe value ID is preferred; the expense axe value ID is used only
                // when AxeValue is null.
                return limit.AxeValeurID == (data.AxeValue?.ID ?? data.ExpenseAxeValue?.AxeValeurID);
            }

            if (limit.SpecificAxeID != null && axe != null && limit.SpecificAxeID == axe.ID)
            {
                var provider = GetProvider(axe);

                if (provider != null)
                {
                    var specificValue = provider.ExtractValue(data);

                    return limit.SpecificValue == specificValue;
                }
            }

            return false;
        }

        public ISpecificAxeValueProvider GetProvider(AxeModel axe)
        {
            if (axe.CategTypeSpecificCode == "AxeCatSpeRestoMealType")
            {
                return new MealTypeSpecificAxeValueProvider();
            }

            // Any other axe code has no provider, so IsMatch returns false for it.
            return null;
        }
    }

    class MealTypeSpecificAxeValueProvider : ISpecificAxeValueProvider
    {
        sealed class MealTypeStringify
        {
            public string Value { get; set; }
            public string Name { get; set; }
        }

        private static List<MealTypeStringify> mealTypes;

        public string ExtractValue(SpecificAxeValueData data)
        {
            if (mealTypes == null)
            {
                // Built on first call and shared by all instances; each entry pairs a MealType's
                // short value as text with its name.
                mealTypes = Enum.GetValues(typeof(MealType))
                    .Cast<MealType>()
                    .Select(c => new MealTypeStringify { Value = ((short)c).ToString(), Name = c.ToString() })
                    .ToList();
            }

            // Tries the axe value ID, then the expense axe value ID, then the expense's meal type,
            // and returns the first matching name, or null if none match.
            return mealTypes.FirstOrDefault(mt => mt.Value == data.AxeValue?.ID.ToString())?.Name ??
                mealTypes.FirstOrDefault(mt => mt.Value == data.ExpenseAxeValue?.AxeValeurID.ToString())?.Name ??
                mealTypes.FirstOrDefault(mt => mt.Value == data.Expense?.MealType.ToString())?.Name;
        }
    }
}
