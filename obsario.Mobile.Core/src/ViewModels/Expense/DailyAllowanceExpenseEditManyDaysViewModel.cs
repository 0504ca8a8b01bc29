/*
 * Backs the screen for entering a multi-day daily allowance trip as an ordered list of steps
 * (start, stops, end), each with a place, a date and time, and sometimes a border crossing time.
 * On start it either rebuilds the steps from a stored per diem (found through a TempCache key or
 * an ID list) or creates a new per diem with three empty steps. `Steps` and `PlaceStepIds` are
 * kept parallel by position, and each step's `StepOrder` is kept equal to its position. Every add,
 * delete or place change goes through `refreshSteps`, which updates the border crossing flags.
 * `Validate` checks the steps under the rules of the selected per diem type, has the allowances
 * calculated on a background thread, and returns a TempCache key for the result.
 */
using Acr.UserDialogs;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using obsario.Common;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model;
using obsario.Resources;
using obsario.Services;
using telveTor.MvvmCross.Validator;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GoogleApi.Entities.Common.Enums;
using GoogleApi.Entities.Maps.Common;

namespace obsario.Mobile.Core.ViewModels.Expense;

public class DailyAllowanceExpenseEditManyDaysViewModel : DailyAllowanceExpenseEditViewModel
{
    /// <summary>
    /// Set from the TempCache entry when a type cache key is passed. Otherwise it is rebuilt from
    /// the loaded per diem, and only when an existing per diem is loaded.
    /// </summary>
    private DailyAllowanceTypeSelected perDiemType;

    public ExpensePerDiemModel ExpensePerDiem { get; set; }

    public override DailyAllowanceTypeSelected PerDiemType => perDiemType;

    /// <summary>
    /// The setter runs `refreshSteps` before raising the change, so the view sees border crossing
    /// flags that match the new list.
    /// </summary>
    private ObservableCollection<DailyAllowanceStepItem> steps;
    public ObservableCollection<DailyAllowanceStepItem> Steps
    {
        get { return steps; }
        set
        {
            steps = value;
            refreshSteps();
            RaisePropertyChanged(() => Steps);
        }
    }

    /// <summary>
    /// Place IDs indexed by step position, kept in step with `Steps`. An entry is null while its
    /// step has no place.
    /// </summary>
    public List<string> PlaceStepIds { get; set; }

    public bool ShowMap => PerDiemType.Type != "CalendarDayRule";

    public string Info { get; set; }

    /// <summary>
    /// Sets a default hint. `StartSafeAsync` may replace it with the category's translated hint.
    /// </summary>
    public override void Prepare()
    {
        this._DescriptionHint = obsarioApp.TRIP_NAME;
    }

    protected override void StartSafeAsync()
    {
        if (Param.PerDiemTypeCacheKey != null)
        {
            perDiemType = TempCache.Pull<DailyAllowanceTypeSelected>(Param.PerDiemTypeCacheKey);
        }

        List<string> placeStepIds = new List<string>();
        ObservableCollection<DailyAllowanceStepItem> items = new ObservableCollection<DailyAllowanceStepItem>();

        tracer.Debug("get category");

        ExpenseCategoryModel category = categManager.GetCategory(Param.CategoryID);
        if (category != null)
        {
            var substitute = appManager.Translate(category.TradCodeHint);
            // The hint is used only when the translation is non-empty and differs from the code
            // itself, meaning a real translation was found.
            if (string.IsNullOrEmpty(substitute) == false && substitute != category.TradCodeHint)
            {
                DescriptionHint = substitute;
            }
        }

        if (!string.IsNullOrEmpty(Param.ExpensePerDiemsCacheKey) || !string.IsNullOrEmpty(Param.ExpensePerDiemIDs))
        {
            if (!string.IsNullOrEmpty(Param.ExpensePerDiemsCacheKey))
            {
                // Only the first per diem in the cached list is edited.
                ExpensePerDiem = TempCache.Pull<List<ExpensePerDiemModel>>(Param.ExpensePerDiemsCacheKey).First();
            }
            else if (!string.IsNullOrEmpty(Param.ExpensePerDiemIDs))
            {
                // The IDs arrive as a JSON array of integers. Only the first one is loaded.
                ExpensePerDiem = dailyAllowanceManager.GetExpensePerDiem(JsonConvert.DeserializeObject<List<int>>(Param.ExpensePerDiemIDs).First());
            }

            // A type passed through the cache key takes precedence over the type stored on the per
            // diem.
            if (Param.PerDiemTypeCacheKey == null)
            {
                perDiemType = new DailyAllowanceTypeSelected
                {
                    HostPlaceID = ExpensePerDiem.HostPlaceID,
                    HostPlaceInputName = ExpensePerDiem.HostPlaceInputName,
                    Type = ExpensePerDiem.PerDiemType
                };
            }

            TripName = ExpensePerDiem.Label;

            foreach (ExpensePerDiemStepModel step in ExpensePerDiem.ExpensePerDiemSteps)
            {
                // `Time` and `BorderCrossingTime` start from the same full DateTime as their date
                // fields. `diu` later combines the date part of one with the time-of-day of the
                // other.
                DailyAllowanceStepItem item = new DailyAllowanceStepItem(this)
                {
                    UniqueID = step.UniqueID,
                    StepOrder = step.StepOrder,
                    Date = step.Date,
                    BorderCrossingDate = step.BorderCrossingDate,
                    PlaceID = step.PlaceID,
                    PlaceLabel = step.PlaceLabel,
                    UtcOffset = step.UtcOffset,
                    Time = step.Date,
                    BorderCrossingTime = step.BorderCrossingDate,
                    OnPlaceSelected = onPlaceSelected,
                    OnDelete = onDelete,
                    UpdateCurrentLocation = UpdateCurrentLocation,
                    Location = new CoordinateEx((double)step.Latitude, (double)step.Longitude),
                    CanDelete = ExpensePerDiem.ExpensePerDiemSteps.Count > 3
                };

                // `AddressComponent` normally holds a JSON list of component objects. The fallback
                // reads a plain list of strings and keeps each one only as a component `Name`.
                try
                {
                    item.AddressComponents = JsonConvert.DeserializeObject<List<PerDiemAddressComponentModel>>(step.AddressComponent);
                }
                catch
                {
                    List<string> items1 = JsonConvert.DeserializeObject<List<string>>(step.AddressComponent);
                    item.AddressComponents = items1.Select(ac => new PerDiemAddressComponentModel() {Name = ac}).ToList();
                }

                placeStepIds.Add(step.PlaceID);
                items.Add(item);
            }

            Steps = items;
        }
        else
        {
            ExpensePerDiem = new ExpensePerDiemModel
            {
                AccountID = connectedUser.AccountID,
                AffectedUserID = connectedUser.ID,
                CreationUserID = connectedUser.ID,
                CreationDate = DateTime.Now,
                ExpensePerDiemSteps = new List<ExpensePerDiemStepModel>(),
                UniqueID = context.NewGuid(),
                PerDiemType = PerDiemType.Type,
                HostPlaceID = PerDiemType.HostPlaceID,
                HostPlaceInputName = PerDiemType.HostPlaceInputName
            };

            // A new trip starts with three empty steps, orders 0, 1 and 2, used as start, one stop
            // and end.
            for (int i = 0; i < 3; i++)
            {
                DailyAllowanceStepItem item = new DailyAllowanceStepItem(this)
                {
                    UniqueID = context.NewGuid(),
                    StepOrder = i,
                    OnPlaceSelected = onPlaceSelected,
                    OnDelete = onDelete,
                    UpdateCurrentLocation = UpdateCurrentLocation
                };

                // A null placeholder keeps `PlaceStepIds` the same length as `Steps`.
                placeStepIds.Add(null);
                items.Add(item);
            }

            Steps = items;
        }

        Title = PerDiemType.Type == "CalendarDayRule" ? obsarioApp.DAILY_ALLOWANCE : obsarioApp.DAILY_ALLOWANCE_MANY_DAYS_TRIP;
        Info = PerDiemType.Type == "CalendarDayRule" ? obsarioApp.DAILY_ALLOWANCE_24_HOURS_RULE_LOCALE_HOUR_INFO.Replace("{{place}}", PerDiemType.HostPlaceInputName) : obsarioApp.DAILY_ALLOWANCE_LOCALE_HOUR_INFO;
        PlaceStepIds = placeStepIds;

        // Labels depend on `StepOrder` and on the step count, so they are assigned after the full
        // list is in place.
        foreach (var step in Steps)
        {
            SelectFloatingLabel(step);
        }

        // Recomputes border crossing flags and current-location placement now that type, steps and
        // place IDs are all set, then notifies the view.
        refreshSteps();
        RaisePropertyChanged(() => Steps);
    }

    private void onPlaceSelected(object sender, EventArgs e)
    {
        DailyAllowanceStepItem step = (DailyAllowanceStepItem)sender;
        // Changing the start place also moves the end step to the same place, so the trip stays a
        // round trip.
        if (step.StepOrder == 0)
        {
            onStartPlaceChanged();
        }

        // For the start step, `onStartPlaceChanged` has already updated the end step's entry. This
        // line then records the selected step's own place.
        PlaceStepIds[Steps.GetPosition(step)] = step.PlaceID;
        refreshSteps();
        RaisePropertyChanged(() => PlaceStepIds);
    }

    private void refreshSteps()
    {
        // `steps` can still be null when `Steps` is first assigned or when a step event fires
        // early.
        if (steps == null)
            return;

        HashSet<string> borderCrossingPerDiemTypes = new HashSet<string> { "CalendarDayRule", "TwentyFourHoursRule" };

        foreach (var item in steps)
        {
            var placeBorderCrossing = false;

            // Border crossings apply only to these two rule types. For any other type every flag
            // is cleared.
            if (borderCrossingPerDiemTypes.Contains(PerDiemType.Type))
            {
                // The next step is found by `StepOrder + 1`, not by list position. A next step
                // without address components is ignored.
                var nextStep = steps.FirstOrDefault(st => st.StepOrder == item.StepOrder + 1 && st.AddressComponents != null);
                if (nextStep != null && item.AddressComponents != null)
                {
                    // The country is the component whose `Types` contains the `Country` enum name,
                    // compared case-insensitively. For example, a step in France followed by one
                    // in Germany gets `ShowBorderCrossingDate` true.
                    var country = item.AddressComponents.FirstOrDefault(a => a.Types.Any(t => string.Equals(t, AddressComponentType.Country.ToString(), StringComparison.OrdinalIgnoreCase)))?.Name;
                    var nextStepCountry = nextStep.AddressComponents.FirstOrDefault(a => a.Types.Any(t => string.Equals(t, AddressComponentType.Country.ToString(), StringComparison.OrdinalIgnoreCase)))?.Name;

                    if (!string.IsNullOrEmpty(country) && !string.IsNullOrEmpty(nextStepCountry) && country != nextStepCountry)
                    {
                        placeBorderCrossing = true;
                    }
                }
            }

            item.ShowBorderCrossingDate = placeBorderCrossing;
            // A stale border crossing value is cleared whenever the flag is off, so `diu` and
            // validation never use it.
            if (!item.ShowBorderCrossingDate)
            {
                item.BorderCrossingDate = null;
            }

            // When a current-location step cannot be resolved, the loop stops there. Later steps
            // keep their previous flags, and only one alert is shown.
            if (!refreshStepsSetPlace(item))
                return;
        }
    }

    private bool refreshStepsSetPlace(DailyAllowanceStepItem stepItem)
    {
        // Only steps that hold the current-location marker as their `PlaceID` need a resolved
        // position.
        if (stepItem.PlaceID != obsarioApp.MAPS_CURRENT_LOCATION)
            return true;

        if (CurrentLocation != null)
        {
            stepItem.Location = CurrentLocation;
        }
        else
        {
            UserDialogs.Instance.Alert(new AlertConfig
            {
                OnAction = delegate { },
                Title = obsarioApp.ERROR,
                Message = MobileStrings.ERROR_LOCATION_NOT_AVAILABLE,
                OkText = obsarioApp.OK
            });
            // Returning false tells `refreshSteps` to stop processing further steps.
            return false;
        }

        return true;
    }

    private void onDelete(object sender, EventArgs e)
    {
        DailyAllowanceStepItem step = (DailyAllowanceStepItem)sender;

        // The position is read while the step is still in `Steps`, so the matching `PlaceStepIds`
        // entry is removed first.
        PlaceStepIds.RemoveAt(Steps.GetPosition(step));
        Steps.Remove(step);

        // Later steps shift down by one to keep orders contiguous. For example, deleting order 2
        // out of 0–4 turns orders 3 and 4 into 2 and 3.
        foreach (var greaterOrderStep in Steps.Where(s => s.StepOrder > step.StepOrder))
        {
            greaterOrderStep.StepOrder--;
        }

        canDeleteSteps();
        refreshSteps();
        RaisePropertyChanged(() => Steps);
        RaisePropertyChanged(() => PlaceStepIds);
    }

    private void canDeleteSteps()
    {
        // A trip keeps at least three steps. At exactly three, no step can be deleted.
        var canDelete = Steps.Count() > 3;
        foreach (var item in Steps)
        {
            item.CanDelete = canDelete;
        }
    }

    public ICommand AddStep
    {
        get
        {
            // A new command is created on each read of the property.
            return new MvxCommand(delegate
            {
                // The new step goes just before the end step. With four steps (orders 0–3), the
                // new step gets order 3, the end step becomes 4, and the insert is at index 3.
                // This relies on position equalling `StepOrder`.
                DailyAllowanceStepItem step = new DailyAllowanceStepItem(this)
                {
                    UniqueID = context.NewGuid(),
                    StepOrder = Steps.Count() - 1,
                    OnPlaceSelected = onPlaceSelected,
                    OnDelete = onDelete,
                    UpdateCurrentLocation = UpdateCurrentLocation
                };

                Steps.Last().StepOrder = Steps.Count();
                Steps.Insert(step.StepOrder, step);

                // A null entry at the same index keeps `PlaceStepIds` aligned with `Steps`.
                PlaceStepIds.Insert(step.StepOrder, null);

                refreshSteps();
                RaisePropertyChanged(() => Steps);
                canDeleteSteps();
                // Only the new step gets its labels here. The end step keeps its end labels
                // because it is still last.
                SelectFloatingLabel(step);
            });
        }
    }

    private void onStartPlaceChanged()
    {
        // The start and end steps are taken by position, not by `StepOrder`.
        DailyAllowanceStepItem startStep = Steps.First();
        DailyAllowanceStepItem endStep = Steps.Last();

        endStep.PlaceID = startStep.PlaceID;
        endStep.PlaceLabel = startStep.PlaceLabel;
        endStep.AddressComponents = startStep.AddressComponents;
        endStep.Location = startStep.Location;
        endStep.UtcOffset = startStep.UtcOffset;

        PlaceStepIds[Steps.GetPosition(endStep)] = endStep.PlaceID;
    }

    /// <summary>
    /// Order 0 gets start labels, the last order gets end labels, and every step between gets
    /// arrival labels. Border crossing labels are the same for every step.
    /// </summary>
    public void SelectFloatingLabel(DailyAllowanceStepItem step)
    {
        if (step.StepOrder == 0)
        {
            step.PlaceFloatingLabel = obsarioApp.MAPS_START;
            step.DateFloatingLabel = obsarioApp.START_DATE;
            step.TimeFloatingLabel = obsarioApp.START_TIME;
        }
        else if (step.StepOrder == Steps.Count() - 1)
        {
            step.PlaceFloatingLabel = obsarioApp.TRIP_END;
            step.DateFloatingLabel = obsarioApp.END_DATE;
            step.TimeFloatingLabel = obsarioApp.END_TIME;
        }
        else
        {
            step.PlaceFloatingLabel = obsarioApp.MAPS_TO;
            step.DateFloatingLabel = obsarioApp.ARRIVAL_DATE;
            step.TimeFloatingLabel = obsarioApp.ARRIVAL_TIME;
        }

        step.BorderCrossingDateFloatingLabel = obsarioApp.BORDER_CROSSING_DATE;
        step.BorderCrossingTimeFloatingLabel = obsarioApp.BORDER_CROSSING_TIME;
    }

    public ICommand Validate
    {
        get
        {
            return new MvxCommand(dit);
        }
    }

    private async void dit()
    {
        // Rules are rebuilt from scratch on each run because the bounds depend on the current step
        // values. They are registered while validation is disabled, and validation is re-enabled
        // before the errors are read.
        this.ClearAllValidation();
        this.DisableValidation();
        this.AddValidationFor<string>(() => TripName)
            .WithErrorProperty(() => TripNameErrors)
            .Required();

        // Types other than these three get only the trip name rule.
        switch (PerDiemType.Type)
        {
            case "CalendarDayRule":
            case "TwentyFourHoursRule":
            {
                validateTwentyFourAndCalendarRulePerDiem();
                break;
            }
            case "ClassicRule":
            {
                validateClassicExpensePerDiem();
                break;
            }
        }

        this.EnableValidation();

        if (AllErrors.HasAnyRealError())
        {
            UserDialogs.Instance.Alert(obsarioApp.DAILY_ALLOWANCE_EXPENSES_CALCULATE_REQUIRED_ERROR);
            return;
        }

        ExpensePerDiem.Label = TripName;
        // The steps are cleared here and rebuilt from `Steps` in `diu`.
        ExpensePerDiem.ExpensePerDiemSteps = new List<ExpensePerDiemStepModel>();
        // A trip spanning 50 days or more is rejected. A last date exactly 50 days after the first
        // date already fails.
        if (Steps.Any() && Steps.First().Date != null && Steps.Last().Date != null && Steps.First().Date.Value.AddDays(50) <= Steps.Last().Date)
        {
            UserDialogs.Instance.Alert(new AlertConfig
            {
                Message = appManager.Translate("DAILY_ALLOWANCE_DAYS_LIMIT").Replace("{{limit}}", "50"),
                Title = appManager.Translate("DAILY_ALLOWANCE"),
                OkText = appManager.Translate("OK")
            });
            return;
        }

        // The progress dialog stays open until the background calculation finishes and is closed
        // when the `using` block exits.
        using (UserDialogs.Instance.Progress(new ProgressDialogConfig { IsDeterministic = false, AutoShow = true, Title = string.Empty }))
        {
            await Task.Run(diu);
        }
    }

    private void diu()
    {
        foreach (DailyAllowanceStepItem s in Steps)
        {
            // A missing date or time falls back to `default(DateTime)`, that is, year 1 at
            // midnight.
            DateTime date = s.Date ?? default;
            DateTime time = s.Time ?? default;
            DateTime borderCrossingDate = s.BorderCrossingDate ?? default;
            DateTime borderCrossingTime = s.BorderCrossingTime ?? default;

            // Each step's stored date takes its day from `Date` and its hour, minute and second
            // from `Time`. A border crossing is stored only when the step shows one.
            ExpensePerDiem.ExpensePerDiemSteps.Add(new ExpensePerDiemStepModel
            {
                Date = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second),
                BorderCrossingDate = s.ShowBorderCrossingDate ? new DateTime(borderCrossingDate.Year, borderCrossingDate.Month, borderCrossingDate.Day, borderCrossingTime.Hour, borderCrossingTime.Minute, borderCrossingTime.Second) : (DateTime?)null,
                AddressComponent = JsonConvert.SerializeObject(s.AddressComponents),
                PlaceID = s.PlaceID,
                PlaceLabel = s.PlaceLabel,
                StepOrder = s.StepOrder,
                UniqueID = s.UniqueID,
                UtcOffset = s.UtcOffset,
                Latitude = (decimal)(s.Location?.Latitude ?? 0.0),
                Longitude = (decimal)(s.Location?.Longitude ?? 0.0)
            });
        }

        try
        {
            // The calculation receives the per diem type, the user, the report and the category
            // together with the single edited per diem.
            var expenses = dailyAllowanceManager.CalculateExpenses(PerDiemType, connectedUser.ID, Param.ReportID, Param.CategoryID, new List<ExpensePerDiemModel> { ExpensePerDiem });

            foreach (var step in ExpensePerDiem.ExpensePerDiemSteps)
            {
                // Calculated expenses are attached to their steps by matching `StepUniqueID` to
                // the step's `UniqueID`.
                step.ExpensePerDiemExpenses = expenses.Where(e => e.StepUniqueID == step.UniqueID).ToList();
            }
        }
        catch (obsarioException e) when (e.ErrorCode == obsarioErrorCode.PerDiemCalculate)
        {
            // App codes are translated through `appManager`. Other codes come from the error
            // resources in the user's culture. Each `{{key}}` placeholder is then replaced with
            // its value.
            string errorMessage = e.AppTradCode ? appManager.Translate(e.MessageTradCode) : new obsario.Resources.ErrorMessagesResource().GetString(e.MessageTradCode, connectedUser.Culture);
            if (e.ReplacementValues != null)
            {
                foreach (KeyValuePair<string, string> keyValue in e.ReplacementValues)
                {
                    errorMessage = errorMessage.Replace("{{" + keyValue.Key + "}}", keyValue.Value);
                }
            }

            UserDialogs.Instance.Alert(new AlertConfig
            {
                OnAction = delegate { },
                Title = obsarioApp.ERROR,
                Message = errorMessage,
                OkText = obsarioApp.OK
            });

            return;
        }


        // The result is handed back through TempCache, and only the key is returned with the
        // category.
        var list = new List<ExpensePerDiemModel> { ExpensePerDiem };
        var guid = context.NewGuid();
        TempCache.Push(guid, list);

        InvokeOnMainThread(delegate
        {
            ReturnResult(new NavigationResult
            {
                ExpensePerDiemsCacheKey = guid,
                CategoryID = Param.CategoryID
            });
        });
    }

    /// <summary>
    /// For every step, the lower bound is the previous step's border crossing time when it shows
    /// one, otherwise its date and time. The upper bound is the step's own border crossing time
    /// when shown, otherwise the next step's date and time.
    /// </summary>
    private void validateTwentyFourAndCalendarRulePerDiem()
    {
        foreach (var step in Steps)
        {
            var previousStep = Steps.FirstOrDefault(s => s.StepOrder == step.StepOrder - 1);
            var nextStep = Steps.FirstOrDefault(s => s.StepOrder == (step.StepOrder + 1));

            var minDate = previousStep?.ShowBorderCrossingDate == true ? previousStep?.BorderCrossingDateTime : previousStep?.DateTime;
            var maxDate = step.ShowBorderCrossingDate ? step.BorderCrossingDateTime : nextStep?.DateTime;
            var minTime = previousStep?.ShowBorderCrossingDate == true ? previousStep?.BorderCrossingTime : previousStep?.Time;
            var maxTime = step.ShowBorderCrossingDate ? step.BorderCrossingTime : nextStep?.Time;

            var dateValidation = this.AddValidationFor<DailyAllowanceStepItem, DateTime?>(step, s => s.Date)
                .WithErrorProperty(step, s => s.DateErrors);
            dateValidation.Required();
            // Dates are compared by day only. The time rules below use the full DateTime.
            if (minDate.HasValue)
                dateValidation.Min(minDate.Value.Date);
            if (maxDate.HasValue)
                dateValidation.Max(maxDate.Value.Date);

            var timeValidation = this.AddValidationFor<DailyAllowanceStepItem, DateTime?>(step, s => s.Time)
                .WithErrorProperty(step, s => s.TimeErrors);
            timeValidation.Required();
            if (minDate.HasValue && minTime.HasValue)
                timeValidation.Min(minDate.Value);
            if (maxDate.HasValue && maxTime.HasValue)
                timeValidation.Max(maxDate.Value);

            // A border crossing must fall between the step's own date and time and the next step's
            // date and time.
            if (step.ShowBorderCrossingDate)
            {
                var borderCrossingDateValidation = this.AddValidationFor<DailyAllowanceStepItem, DateTime?>(step, s => s.BorderCrossingDate)
                    .WithErrorProperty(step, s => s.BorderCrossingDateErrors);
                borderCrossingDateValidation.Required();
                if (step.DateTime.HasValue)
                    borderCrossingDateValidation.Min(step.DateTime.Value.Date);
                if (nextStep != null && nextStep.DateTime.HasValue)
                    borderCrossingDateValidation.Max(nextStep.DateTime.Value.Date);

                var borderCrossingTimeValidation = this.AddValidationFor<DailyAllowanceStepItem, DateTime?>(step, s => s.BorderCrossingTime)
                    .WithErrorProperty(step, s => s.BorderCrossingTimeErrors);
                borderCrossingTimeValidation.Required();
                if (step.DateTime.HasValue && step.Time.HasValue)
                    borderCrossingTimeValidation.Min(step.DateTime.Value);
                if (nextStep != null && nextStep.DateTime.HasValue && nextStep.Time.HasValue)
                    borderCrossingTimeValidation.Max(nextStep.DateTime.Value);
            }

            this.AddValidationFor<DailyAllowanceStepItem, string>(step, s => s.PlaceID)
                .WithErrorProperty(step, s => s.PlaceErrors)
                .Required();
        }
    }

    /// <summary>
    /// Neighbouring steps are compared in UTC and shifted by this step's `UtcOffset`, in minutes,
    /// so steps in different time zones are checked in this step's local time.
    /// </summary>
    private void validateClassicExpensePerDiem()
    {
        foreach (var step in Steps)
        {
            var previousStep = Steps.FirstOrDefault(s => s.StepOrder == step.StepOrder - 1);
            var nextStep = Steps.FirstOrDefault(s => s.StepOrder == (step.StepOrder + 1));

            var minDate = previousStep?.UtcDateTime;
            var minTime = previousStep?.Time;
            var maxDate = nextStep?.UtcDateTime;
            var maxTime = nextStep?.Time;

            var dateValidation = this.AddValidationFor<DailyAllowanceStepItem, DateTime?>(step, s => s.Date)
                .WithErrorProperty(step, s => s.DateErrors);
            dateValidation.Required();
            // The date bound is the calendar day of the neighbour's time converted to this step's
            // local time.
            if (minDate.HasValue)
                dateValidation.Min(minDate.Value.AddMinutes(step.UtcOffset).Date);
            if (maxDate.HasValue)
                dateValidation.Max(maxDate.Value.AddMinutes(step.UtcOffset).Date);

            var timeValidation = this.AddValidationFor<DailyAllowanceStepItem, DateTime?>(step, s => s.Time)
                .WithErrorProperty(step, s => s.TimeErrors);
            timeValidation.Required();
            // Each step must be at least one minute after the previous step and one minute before
            // the next. With the previous step at 10:00 UTC and this step at offset +60, the
            // minimum is 11:01.
            if (minDate.HasValue && minTime.HasValue)
                timeValidation.Min(minDate.Value.AddMinutes(1 + step.UtcOffset));
            if (maxDate.HasValue && maxTime.HasValue)
                timeValidation.Max(maxDate.Value.AddMinutes(step.UtcOffset - 1));

            this.AddValidationFor<DailyAllowanceStepItem, string>(step, s => s.PlaceID)
                .WithErrorProperty(step, s => s.PlaceErrors)
                .Required();
        }
    }
}
