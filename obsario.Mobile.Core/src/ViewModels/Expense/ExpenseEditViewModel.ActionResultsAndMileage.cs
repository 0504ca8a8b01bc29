/*
 * Handles the expense edit screen's follow-ups: the actions menu, returns from the map, currency,
 * tax, payment-method, receipt and favourite-trip screens, mission-order linking, and mileage
 * setup and pricing. Callbacks handed to other view models or dialogs write into the shared
 * `expense` record and the bound properties (MileageDistance, Comment, Description, AmountTTC),
 * then raise change notifications so the view refreshes. Mileage flows through loadMileage, which
 * wires the vehicle selector, then through favourite trips or the map, which fill distance and
 * receipts. onMileageInfoChanged turns distance, vehicle and rate bands into AmountTTC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using obsario.Mobile.Core.Helpers;

using ZendaNoFramework;

using obsario.Exceptions;

using MvvmCross.ViewModels;

using obsario.Mobile.Provider.AutoMapper;

using Acr.UserDialogs;
using System.Text;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Manager;
using obsario.Provider;
using obsario.Services;
using obsario.Resources;
using obsario.Model.Cache.RatesConversions;
using System.Threading.Tasks;
using System.ComponentModel;
using obsario.common.Helpers;
using obsario.common.Managers.ResourceStringManager;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
    {
        /// <summary>
        /// Builds the actions menu so an option appears only when its callback is non-null; any
        /// rule left unmet leaves its callback null and hides that option. Clone and validate are
        /// always offered.
        /// </summary>
        private async Task onExpenseActionsClick()
        {
            Action? editPerDiemAction = null;

            if (expense.ExpenseType == Provider.ExpenseTypeEnum.PerDiem)
            {
                // The per-diem step count comes from the daily allowance manager and is cached in
                // perDiemStepCount, so later openings of the menu reuse the first count.
                if (this.perDiemStepCount is null)
                    this.perDiemStepCount = this.dailyAllowanceManager.CountExpenses(this.expense.ExpensePerDiemExpenseID.GetValueOrDefault());

                // Per-diem editing is offered only when the per-diem covers more than one expense;
                // with a count of 1 it stays null.
                if (this.perDiemStepCount is int && this.perDiemStepCount > 1)
                {
                    editPerDiemAction = onEditPerDiem;
                }
            }

            // The exchange-rate action exists only when ShowEditExchangeRate is true; it executes
            // the EditExchangeRate command with no parameter.
            var editExchangeRateAction = ShowEditExchangeRate ? () =>
            { this.EditExchangeRate.Execute(null); } : (Action?)null;

            Action? deleteAction = null;
            // Deletion needs the report type to allow it, and for auto-created expenses the
            // category must also allow deleting them.
            if (this.reportType.CanDeleteExpense == true)
            {
                if (expense.AutoCreated != true ||
                    categ.AutoCreateExpenseAllowDelete == true)
                {
                    deleteAction = onDelete;
                }
            }
            Action? categoryAction = null;
            Action? reportAction = null;
            Action? rateChangeAction = null;
            Action? perdiemAction = null;
            Action? linkTransactionAction = null;
            // Category, report, rate and per-diem changes all require YesBoth; any other
            // CanModifyExpense value leaves all four hidden.
            if (reportType.CanModifyExpense == Provider.ExpenseReportCanModifyExpenseEnum.YesBoth)
            {
                // Same auto-created rule as deletion: an auto-created expense can change category
                // or report only if its category allows deleting auto-created expenses.
                if (expense.AutoCreated != true ||
                    categ.AutoCreateExpenseAllowDelete == true)
                {
                    categoryAction = onCategChange;
                    reportAction = onReportChange;
                }
                // Rate and per-diem edits skip the auto-created check and depend only on YesBoth
                // and the conditions computed above.
                rateChangeAction = editExchangeRateAction;
                perdiemAction = editPerDiemAction;
            }

            // Child split expenses never get transaction linking; other expenses get it only when
            // the connected user has at least one activated card, which needs an awaited lookup.
            if (!expense.IsChildSplitExpense && await this.issuedCardManager.HasAnyCardAlreadyActivatedAsync(this.connectedUser.ID))
            {
                linkTransactionAction = onLinkTransaction;
            }

            CoreHelper.ShowExpenseActions(new ExpenseActionConfiguration.Builder()
            .WithExpenseId(expense.ID)
            .WithShowValidate(true)
            .WithDeleteCallback(deleteAction)
            .WithCloneCallback(onClone)
            .WithCategChangeCallback(categoryAction)
            .WithReportChangeCallback(reportAction)
            .WithReportMasterType(reportType.MasterType)
            .WithValidateCallback(saveAsync)
            .WithEditExchangeRateCallback(rateChangeAction)
            .WithEditPerDiemCallback(perdiemAction)
            .WithLinkTransaction(linkTransactionAction)
            .Build());
        }

        /// <summary>
        /// Checks connectivity behind an indeterminate progress dialog before opening the map,
        /// because the map result needs a network call to build its receipt document.
        /// </summary>
        private async void onOpenMap()
        {
            SyncHandler syncHandler = DC.Resolve<SyncHandler>();
            IProgressDialog pDlg = UserDialogs.Instance.Progress(new ProgressDialogConfig
            {
                AutoShow = true,
                IsDeterministic = false,
                Title = MobileStrings.CHECK_CONNECTIVITY
            });

            try
            {
                await syncHandler.CheckConnectivity();
                pDlg.Dispose();
            }
            catch (SyncException)
            {
                // A SyncException means no network: the user gets the NetworkUnreachable message
                // in their own culture, the dialog closes, and the map is not opened.
                UserDialogs.Instance.Alert(new ErrorMessagesResource().GetString("NetworkUnreachable", connectedUser.Culture));
                pDlg.Dispose();
                return;
            }

            // The map's result arrives in onMapResultAsync.
            ShowViewModelForResult<MapViewModel, MapViewModel.NavigationResult>(onMapResultAsync);
        }

        private void onEditPerDiem()
        {
            // A non-editable expense shows a danger-coloured toast and ends here, so no
            // confirmation is asked.
            if (this.Editable == false)
            {
                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("EXPENSE_DISABLED_SUBMITTED"))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return;
            }
            if (expense.ExpenseType == Provider.ExpenseTypeEnum.PerDiem)
            {

                var dailyAllowanceManager = DC.Resolve<IDailyAllowanceManager>();
                // The count is reread here, not taken from perDiemStepCount, so the message shows
                // the current number of expenses in the per-diem.
                var count = dailyAllowanceManager.CountExpenses(this.expense.ExpensePerDiemExpenseID.GetValueOrDefault());

                // The "{{count}}" placeholder in the translated message is replaced with the
                // count, e.g. 3 gives "... 3 ..."; only OK goes on to editExpensePerDiem.
                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    CancelText = appManager.Translate("CANCEL"),
                    OkText = appManager.Translate("OK"),
                    Message = appManager.Translate("DAILY_ALLOWANCE_EXPENSE_EDIT_MESSAGE").Replace("{{count}}", count.ToString()),
                    OnAction = (r) =>
                    {
                        if (r)
                        {
                            editExpensePerDiem();
                        }
                    }
                });
            }
        }

        void editExpensePerDiem()
        {
            // Prevent double tap
            if (IsViewModelStarted == false)
            {
                return;
            }

            try
            {
                // Closes this screen and hands the caller EditExpensePerDiem with the expense ID,
                // so the caller does the per-diem editing.
                ReturnResult(new NavigationResult
                {
                    Result = ViewModelResult.EditExpensePerDiem,
                    ExpenseID = this.expense.ID,
                });
            }
            catch (Exception ex)
            {
                // Failures while returning the result are logged and passed to the shared handler
                // instead of escaping the dialog callback.
                LogSelf();
                CoreHelper.HandleException(ex, true);
            }
        }

        /// <summary>
        /// Any result other than Ok leaves the current currency unchanged.
        /// </summary>
        private void onDeviseChoosed(CurrencyChooserViewModel.NavigationResult result)
        {
            if (result.Result != ViewModelResult.Ok)
                return;

            SelectedDevise = getExpenseDevise(result.CurrencyID);
        }

        /// <summary>
        /// Returns the currency entry for an ID, adding it to the screen's list on first use so the
        /// picker can show it as selected.
        /// </summary>
        ExpenseDeviseModel getExpenseDevise(long currencyID)
        {
            // Currencies already in the list are reused, so selecting the same ID twice never adds
            // a duplicate.
            ExpenseDeviseModel retVal = _Devises.FirstOrDefault(d => d.ID == currencyID);

            if (retVal == null)
            {
                // First throws if appManager.Devises has no currency with this ID.
                retVal = new ExpenseDeviseModel(appManager.Devises.First(d => d.ID == currencyID));
                // Flagged foreign when it differs from the connected user's currency.
                retVal.ForeignCurrency = (connectedUser.DeviseID != retVal.ID);

                appManager.EnableDevise(retVal);

                _Devises.Add(retVal);

                // Notifies the bound list before the caller sets SelectedDevise, so the new entry
                // is present when it is selected.
                RaisePropertyChanged(() => Devises);
            }

            return retVal;
        }



        /// <summary>
        /// After a successful tax edit the description is refreshed and AmountTTC is recomputed
        /// from scratch.
        /// </summary>
        private void onTaxeEdited(TaxeEditViewModel.NavigationResult result)
        {
            if (result.Result == ViewModelResult.Ok)
            {
                updateTaxeDescription();

                // Clearing the backing field first forces onAmountChanged to derive the amount
                // again instead of keeping the old value.
                amountTTC = null;
                onAmountChanged(true);

                RaisePropertyChanged(() => AmountTTC);
            }
        }

        private void onPaymentMethodSelected(BaseAxeValeurListViewModel.NavigationResult result)
        {
            if (result.Result != ViewModelResult.Ok)
                return;

            // If no payment method matches the returned ID, FirstOrDefault yields null and the
            // selection is cleared.
            SelectedPaymentMethod = _PaymentMethods.FirstOrDefault(pm => pm.ID == result.AxeValeurID);
        }

        /// <summary>
        /// Receipts are reloaded only when the receipt list screen reports Ok.
        /// </summary>
        private async Task onReceiptEdited(ReceiptListViewModel.NavigationResult result)
        {
            if (result.Result != ViewModelResult.Ok)
            {
                return;
            }

            await loadReceiptsAsync(false);
        }

        private async Task onFavTripSelected(FavTripItem favTrip)
        {
            // ID 0 is the "new trip" entry that loadMileage puts first in the list; choosing it
            // opens an empty trip editor instead of applying a trip.
            if (favTrip.ID == 0)
            {
                ShowViewModelForResult<FavTripEditViewModel, FavTripEditViewModel.NavigationParameter, FavTripEditViewModel.NavigationResult>(
                    null, async r => await onFavTripEditResult(r));
            }
            else if (this.canSelectFavTrip(favTrip))
            {
                await setFavTripInfo(favTrip);
            }
        }

        /// <summary>
        /// Applies a map result: stores the distance, creates a map receipt document, appends the
        /// route to the comment and replaces the receipts. Non-Ok results change nothing.
        /// </summary>
        private async void onMapResultAsync(MapViewModel.NavigationResult result)
        {
            if (result.Result != ViewModelResult.Ok)
            {
                return;
            }

            // The distance is shown before the document is built, so it stays set even if building
            // the document fails below.
            MileageDistance = result.Distance.ToString();

            DocumentModel doc;
            try
            {
                // The document is built on a worker thread so the UI stays responsive during the
                // network call.
                doc = await Task.Run(() =>
                {
                    IDocumentManager docManager = DC.Resolve<IDocumentManager>();

                    // The distance is multiplied by 1000 and truncated to int, e.g. 12.3456
                    // becomes 12345.
                    return docManager.AddReceipt(result.Steps, (int)(result.Distance * 1000), result.MapStream.OriginalString, connectedUser.CompanyID.GetValueOrDefault(), result.IsRoundTrip);
                });
            }
            catch
            {
                // Any failure while building the document shows the static-map error and stops;
                // the comment, receipts and calculated distance are left untouched.
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    OkText = obsario.Resources.obsarioApp.OK,
                    Title = ErrorMessages.NetworkUnreachable,
                    Message = MobileStrings.MAPS_GET_STATIC_ERROR_MESSAGE
                });

                return;
            }

            // The calculated distance is saved separately from the editable one so
            // updateMileageGmapDifferenceMessage can compare the two.
            expense.MileageGoogleMapsDistanceCalculated = result.Distance;

            string receiptTooltip = formatTravelSteps(result.Steps, result.IsRoundTrip);

            // The route is appended on a new line after any existing comment, or becomes the whole
            // comment when it is empty.
            Comment = string.IsNullOrEmpty(Comment)
                ? receiptTooltip
                : Comment + '\n' + receiptTooltip;

            // Existing receipts are always removed, so a null document leaves the expense with no
            // receipt, plus an error alert.
            expense.Receipts.Clear();
            if (doc != null)
            {
                expense.Receipts.Add(new ReceiptModel { Document = doc, Document_ID = doc.ID, ExpenseID = expense.ID, Size = "Full" });
            }
            else
            {
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    OkText = obsario.Resources.obsarioApp.OK,
                    Title = MobileStrings.EXPENSE_RECEIPT_DOCUMENT_MAP_LOADING_TITLE_ERROR,
                    Message = MobileStrings.EXPENSE_RECEIPT_DOCUMENT_MAP_LOADING_ERROR
                });
            }

            // The reload is started without awaiting it, so the difference message and
            // notification below can run before receipts finish loading.
            loadReceiptsAsync(false);
            updateMileageGmapDifferenceMessage();

            // The MileageDistance notification is raised on the view's thread because this handler
            // may resume elsewhere after the awaits.
            RunOnView(delegate
            {
                RaisePropertyChanged(() => MileageDistance);
            });
        }

        /// <summary>
        /// Joins route steps with " -&gt; "; a round trip also walks back through the steps in
        /// reverse.
        /// </summary>
        string formatTravelSteps(string[] steps, bool backAndForth)
        {
            if (!backAndForth)
            {
                return string.Join(" -> ", steps);
            }

            // The last step is not repeated before turning back: steps A, B, C give "A -> B -> C
            // -> B -> A".
            return string.Join(" -> ", steps.Concat(steps.Take(steps.Length - 1).Reverse()));
        }

        /// <summary>
        /// Links the expense to a mission order behind a progress dialog and marks the expense as
        /// needing a save.
        /// </summary>
        private async Task linkExpenseToMissionOrder(ExpenseMissionOrderModel missionOrderExpense)
        {
            using (UserDialogs.Instance.Progress(new ProgressDialogConfig() { IsDeterministic = false, AutoShow = true, Title = string.Empty }))
            {
                await Task.Run(() =>
                {
                    expense.ExpensePreApprovedByExpense = missionOrderExpense;
                    expense.ExpensePreApprovedByExpenseID = missionOrderExpense.ID;

                    // Analytics are copied only for YesAll or YesOnlyEmpty; any other value links
                    // the mission order without touching the axes.
                    if (categ.CopyAxeValuesFromMissionOrder == Provider.ExpenseCategAxeValuesFromMissionOrderEnum.YesAll
                        || categ.CopyAxeValuesFromMissionOrder == Provider.ExpenseCategAxeValuesFromMissionOrderEnum.YesOnlyEmpty)
                    {
                        // The copy writes into _AxeSpecifics and _AxeComplementaires, so both
                        // lists are refreshed and notified afterwards.
                        CoreHelper.CopyMissionOrderAnalyticsToExpense(categ, expense.ExpensePreApprovedByExpense.ID, _AxeSpecifics, _AxeComplementaires, this.expense.ID);

                        refreshAxeSpecifics();
                        RaisePropertyChanged(() => AxeSpecifics);

                        refreshAxeComplementaires();
                        RaisePropertyChanged(() => AxeComplementaires);
                    }

                    // Set even when no analytics were copied, since the link itself changed the
                    // expense.
                    saveNeeded = true;
                });
            }
        }

        /// <summary>
        /// Shows the action sheet for an existing mileage receipt: drop it, open the map again, or
        /// view it.
        /// </summary>
        private void showMileageActions()
        {
            // Expects at least one receipt; only the first one is used.
            ReceiptModel docReceiptModel = expense.Receipts[0];

            var cfg = ReceiptHandler.CreateMileageOptionsConfig(DC,
                docReceiptModel.Document.Type,
                () => dropReceipt(),
                onOpenMap,
                () => // view receipt
            {
                // If the receipt handler gives no view parameter for the document, the viewer is
                // not opened.
                var navParam = DC.Resolve<ReceiptHandler>().GetDocumentView(docReceiptModel.Document);
                if (navParam != null)
                {
                    this.ShowViewModel<ReceiptViewerViewModel, ReceiptViewerViewModel.NavigationParameter>(navParam);
                }
            });

            UserDialogs.Instance.ActionSheet(cfg);
        }

        /// <summary>
        /// Prepares the mileage fields: unit labels, favourite trips and a single vehicle selector
        /// whose changes feed back into the mileage calculation.
        /// </summary>
        void loadMileage(AxeStatusInCategModel? asRoadVehicle)
        {
            // The distance unit label follows the user's UseKM setting: "KM" when true, otherwise
            // "MILES".
            MileageDistanceAddon = appManager.Translate(
                                        (context as MobileContext).Me.UseKM ? "KM" : "MILES");
            MileageIndemniteAddon = getMileageAddon();
            DescriptionHint = appManager.Translate("DESCRIPTION");

            // Each favourite trip gets the same unit label as the distance field so both show the
            // same unit.
            _FavTrips = DefaultMapper.Mapper.MapToFavTripItem((IEnumerable<FavTripModel>)DC.Resolve<IUserManager>().GetFavoritesTrips()).ToList();
            foreach (var ft in _FavTrips)
            {
                ft.DistanceUnit = MileageDistanceAddon;
            }
            // Entry 0 is the "new trip" sentinel that onFavTripSelected checks by ID 0.
            _FavTrips.Insert(0, new FavTripItem { ID = 0, Name = appManager.Translate("TRIP_NEW") });

            // When the category has no road-vehicle axe, an optional one is built with placeholder
            // ID -2 so the vehicle selector can still show. Its value starts from the expense's
            // MileageVehiculeID.
            AxeDrawer vehicle = new AxeDrawer(DC, blackColor)
            {
                AxeStatus = asRoadVehicle
                    ?? new AxeStatusInCategModel
                    {
                        Status = AxeStatus.Optional,
                        AxeID = -2,
                        Axe = new AxeModel
                        {
                            CategTypeSpecificCode = Provider.AxeCategTypeSpecificCodeEnum.AxeCatSpeRoadVehicule,
                            CategTypeSpecific = Provider.AxeCategTypeSpecificEnum.Road
                        }
                    },
                Valeur = new ExpensesAxesValeurModel { AxeValeurID = expense.MileageVehiculeID }

            }; // Invalid axeID

            // Preselects the expense's current vehicle in the combo, if it has one.
            if (vehicle.AxeValeurID.HasValue)
            {
                vehicle.AxeCombo.SetSelectedAxeValeurID(vehicle.AxeValeurID.Value);
            }

            // Only a change to AxeValeurID that differs from the expense's stored vehicle is
            // handled, which skips echoes of a value already saved.
            vehicle.PropertyChanged += (object s, System.ComponentModel.PropertyChangedEventArgs e) =>
            {
                if (e.PropertyName != nameof(AxeDrawer.AxeValeurID)
                    || expense.MileageVehiculeID == vehicle.AxeValeurID)
                {
                    return;
                }
                // The new vehicle is written through the road-vehicle specific code and then
                // treated as a user change (false), unlike the initial load call below.
                CoreHelper.SetAxeSpecificValue(expense, vehicle.AxeStatus.Axe.CategTypeSpecificCode, vehicle.AxeValeurID);
                onMileageVehicleChanged(false);
            };

            // _AxeMileage always holds exactly this one vehicle selector.
            this._AxeMileage = new List<AxeDrawer> { vehicle };

            updateAmountEnabled();
            updateDistanceEnabled();
            // Runs the vehicle-change logic once with true to mark the initial load, before the
            // difference message is computed.
            onMileageVehicleChanged(true);
            updateMileageGmapDifferenceMessage();
        }


        /// <summary>
        /// Applies a favourite trip: duplicates its map receipt if it has one, sets distance, fills
        /// the description and appends the route to the comment.
        /// </summary>
        async Task setFavTripInfo(FavTripItem favTrip)
        {
            // Receipts are cleared even when the trip has no document, so a trip without a map
            // leaves the expense with none.
            expense.Receipts.Clear();
            if (!string.IsNullOrEmpty(favTrip.DocumentID))
            {
                IDocumentManager docManager = DC.Resolve<IDocumentManager>();
                // The source document is made available locally first, then duplicated for the
                // connected user, so the expense owns a copy.
                await DC.Resolve<ReceiptHandler>().EnsureDocumentIsLoaded(favTrip.DocumentID);
                DocumentModel doc = await docManager.DuplicateReceiptAsync(connectedUser.ID, favTrip.DocumentID);
                expense.Receipts.Add(new ReceiptModel { Document = doc, Document_ID = doc.ID, ExpenseID = expense.ID, Size = "Full" });

                // When the trip has a document, a non-empty description is replaced by the trip
                // name and a non-empty comment is cleared, so the comment ends up holding only
                // this trip's route.
                if (!string.IsNullOrEmpty(Description))
                {
                    Description = favTrip.Name;
                }

                if (!string.IsNullOrEmpty(Comment))
                {
                    Comment = string.Empty;
                }

                // Not awaited; the reload runs while the remaining fields are set.
                loadReceiptsAsync(false);
            }

            // Only certified trips set the calculated distance, so uncertified trips leave any
            // earlier calculated distance in place.
            if (favTrip.IsGoogleCertified)
            {
                expense.MileageGoogleMapsDistanceCalculated = favTrip.Distance;
            }

            // With no document, the route is appended to the existing comment on a new line
            // instead of replacing it.
            MileageDistance = favTrip.Distance.ToString();

            if (string.IsNullOrEmpty(Description))
            {
                Description = favTrip.Name;
            }

            Comment = (string.IsNullOrEmpty(Comment) ? string.Empty : Comment + '\n') + favTrip.Departure + " -> " + favTrip.Arrival;
        }


        /// <summary>
        /// Recomputes AmountTTC from the mileage distance, either by walking the vehicle's distance
        /// bands or by the imputed rate per unit. It then refreshes the distance info and
        /// difference message.
        /// </summary>
        void onMileageInfoChanged()
        {
            // Without an expense date nothing is computed, because the band logic depends on the
            // year.
            if (ExpenseDate == null)
            {
                return;
            }

            // Forfeit categories keep their amount and go straight to the refresh calls; a null
            // category is not Forfeit, so its amount is computed.
            if (this.categ?.LimitOrForfeitOrNone != Provider.ExpenseCategLimitOrForfeitOrNoneEnum.Forfeit)
            {
                decimal? distance = expense.MileageDistance;

                // The home-to-work distance is taken off once for each leg that starts or ends at
                // home. With 40 km driven from home and back, and 10 km home-work, 20 km remains.
                if (expense.MileageIsStartedFromHome == true)
                {
                    distance -= affectedUser.HomeWorkDistance;
                }

                if (expense.MileageIsReturnedToHome == true)
                {
                    distance -= affectedUser.HomeWorkDistance;
                }

                // A negative result is floored at 0; a null distance is left as is and clears the
                // amount just below.
                if (distance < 0)
                {
                    distance = 0;
                }

                if (distance == null)
                {
                    AmountTTC = string.Empty;
                    return;
                }

                // The distance is fixed to one decimal before pricing.
                distance = DecimalHelper.Fix((decimal)distance, 1);

                // Band pricing applies whenever barems has been loaded, even if empty; otherwise
                // the flat imputed rate is used.
                if (this.barems != null)
                {
                    // Distance already covered this year is kmDone, plus the vehicle's initial km
                    // when its starting year is the expense's year. It decides which band the trip
                    // starts in.
                    decimal previousDistance = this.kmDone ?? 0;
                    if (this.mileageVehicle.VehiculePersoPeriodeInit == this.ExpenseDate.Value.Year)
                    {
                        previousDistance += (decimal)(this.mileageVehicle.VehiculePersoNbKmInit ?? 0);
                    }
                    previousDistance = DecimalHelper.Fix(previousDistance, 1);
                    // An empty band list gives an amount of 0.00, not an empty one.
                    if (this.barems.Any())
                    {
                        VehiculeBaremKmModel baremKmModel = appManager.BaremsKm.Find(b => b.ID == this.mileageVehicle.VehiculeBaremKmID);
                        if (baremKmModel != null)
                        {
                            // A per-trip scale starts every trip from the first band, ignoring
                            // distance already covered.
                            if (baremKmModel.PerTrip == true)
                                previousDistance = 0; // Reset distance if barem is per trip
                        }

                        // Find first barem that exceeds KM done
                        int baremIndex = this.barems.FindIndex(ba => ba.Kmstart <= previousDistance && ba.KmEnd >= previousDistance);

                        // Spreads the trip over consecutive bands from the starting band. With
                        // bands 0–5000 at 0.5 and 5000–20000 at 0.3, 4900 km already done and a
                        // 300 km trip, band 0 covers 100 km (50) and band 1 covers 200 km (60),
                        // giving 110.00.
                        decimal amount = 0M;
                        decimal? remains = distance;
                        while (remains > 0)
                        {
                            // No band covers the remaining distance, so it adds nothing.
                            if (baremIndex < 0 || baremIndex >= this.barems.Count)
                            {
                                break;
                            }

                            // Each band's share runs from the later of its start and the covered
                            // distance to the earlier of its end and the trip's end, fixed to one
                            // decimal.
                            VehiculeBaremKmValuesModel barem = this.barems[baremIndex];

                            decimal baremStart = Math.Max((decimal)barem.Kmstart, previousDistance);
                            decimal kmForThisBarem = DecimalHelper.Fix(Math.Min((decimal)barem.KmEnd, previousDistance + (distance ?? 0)) - baremStart, 1);

                            decimal conversionRate = 1;

                            // A band in another currency with no stored conversion rate gets a
                            // live rate for the expense date, or today if it has none. If either
                            // currency is not found, the rate stays 1.
                            if (barem.DeviseID != connectedUser.DeviseID && !barem.ExpenseToBaremConvRate.HasValue)
                            {
                                DeviseModel currencyFrom = this.appManager.Devises.Find(d => d.ID == barem.DeviseID),
                                currencyTo = this.appManager.Devises.Find(d => d.ID == connectedUser.DeviseID);

                                if (currencyFrom != null && currencyTo != null)
                                {
                                    In2fRateService rateService = DC.Resolve<In2fRateService>();
                                    // The rate is fetched synchronously by blocking on the task,
                                    // so the calculation stays synchronous.
                                    conversionRate = Task.Run(async () => await rateService.GetAsync(null, currencyFrom.Code, currencyTo.Code, this.expense.ExpenseDate ?? DateTime.Now, connectedUser.ID, connectedUser.CompanyID)).Result;

                                    // -1 means no rate is available: the user is told which pair
                                    // is missing, the amount is cleared, and the method returns
                                    // without the refresh calls at its end.
                                    if (conversionRate == -1)
                                    {
                                        var message = string.Format(
                                            appManager.Translate("SLIDING_SCALE_RATE_CONVERSION_NOT_AVAILABLE"),
                                            currencyTo.Libelle,
                                            currencyFrom.Libelle);

                                        UserDialogs.Instance.Alert(new AlertConfig
                                        {
                                            Message = message,
                                            OkText = appManager.Translate("OK"),
                                        });

                                        AmountTTC = string.Empty;
                                        return;
                                    }
                                }
                            }

                            // The band's unit amount, times its stored conversion rate when set,
                            // is fixed to four decimals, then multiplied by the kilometres and any
                            // live rate.
                            amount += DecimalHelper.Fix(barem.Amount * (barem.ExpenseToBaremConvRate ?? 1), 4) * kmForThisBarem * conversionRate;

                            // Moving to the next band and taking off the used kilometres ends the
                            // loop once the trip is covered or the bands run out.
                            baremIndex++;
                            remains -= kmForThisBarem; // Reduce remaining distance by the distance used for this barem
                        }

                        // The band total is fixed to two decimals for display.
                        AmountTTC = DecimalHelper.Fix(amount, 2).ToString();
                    }
                    else
                    {
                        // no barem in actual range -> no amount
                        AmountTTC = DecimalHelper.Fix(0, 2).ToString();
                    }
                }
                else if (mileageVehicle == null || mileageVehicle.VehiculeBaremKmID == null)
                {
                    // Without bands, and with no vehicle or a vehicle without a scale, the amount
                    // is distance times the imputed rate, e.g. 123.4 km at 0.35 gives 43.19. If
                    // barems is null but the vehicle has a scale, AmountTTC is left as it was.
                    if (distance != null && expense.MileageRateImputed != null)
                    {
                        var amount = distance * expense.MileageRateImputed;

                        if (amount != null)
                        {
                            amount = DecimalHelper.Fix((decimal)amount, 2);
                            AmountTTC = amount.ToString();
                        }
                        else
                        {
                            AmountTTC = string.Empty;
                        }
                    }
                    else
                    {
                        AmountTTC = string.Empty;
                    }

                    // A non-personal vehicle with no per-km allowance shows "0" when no amount
                    // could be computed, instead of an empty field.
                    if (string.IsNullOrEmpty(AmountTTC) &&
                        mileageVehicle != null && !mileageVehicle.IsVehiculePerso)
                    {
                        if (mileageVehicle.IndemniteKm == null)
                        {
                            AmountTTC = "0";
                        }
                    }
                }
            }

            // Reached after both pricing paths and for forfeit categories, but not after the early
            // returns above.
            updateDistanceInfo();
            updateMileageGmapDifferenceMessage();
        }
    }
}
