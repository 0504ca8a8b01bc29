/*
 * Supplies lists of fixed choices for an expense axis, each carrying a display title and a text
 * colour. The static Factory inspects the axis's CategTypeSpecificCode and returns a handler only
 * for the restaurant meal-type code, otherwise null. The meal-type handler's Load lazily turns
 * every MealType enum member into a PredefinedValue, translating its title through the app manager
 * and sharing the caller's colour function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Model.Enum;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class PredefinedValue : obsarioModel
    {
        public int ID { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Evaluated on every read, so the colour can change without rebuilding the item; it falls
        /// back to black when the function is missing or returns null.
        /// </summary>
        public string TextColor
        {
            get { return TextColorFunc?.Invoke() ?? CoreHelper.ColorBlack; }
        }

        public Func<string> TextColorFunc { get; set; }
    }

    internal abstract class PredefinedValueHandler
    {
        public abstract IEnumerable<PredefinedValue> Load();

        /// <summary>
        /// Returns null for any other code, so callers must check before calling Load.
        /// </summary>
        public static PredefinedValueHandler Factory(AxeModel axe, IAppManager appManager, Func<string> textColor)
        {
            if (axe.CategTypeSpecificCode == "AxeCatSpeRestoMealType")
                return new MealTypePredefinedValueHandler(appManager, textColor);

            return null;
        }
    }

    internal class MealTypePredefinedValueHandler : PredefinedValueHandler
    {
        private readonly IAppManager appManager;
        private readonly Func<string> textColor;

        public MealTypePredefinedValueHandler(IAppManager appManager, Func<string> textColor)
        {
            this.appManager = appManager;
            this.textColor = textColor;
        }

        /// <summary>
        /// An iterator: nothing runs until enumeration, and each enumeration translates titles
        /// again and creates new objects.
        /// </summary>
        public override IEnumerable<PredefinedValue> Load()
        {
            foreach (MealType mealTypeValue in Enum.GetValues(typeof(MealType)).Cast<MealType>())
            {
                // The ID is the enum's underlying integer value.
                var mealTypeID = (int)mealTypeValue;
                var predefinedValue = new PredefinedValue
                {
                    ID = mealTypeID,
                    Title = appManager.Translate(CommonHelper.GetMealTypeTradCode(mealTypeValue)),
                    TextColorFunc = textColor
                };
                yield return predefinedValue;
            }
        }
    }
}
