/*
 * Builds the extra axis fields of the expense editor for the current category and keeps them in
 * step. loadAxeComplementaires creates one AxeDrawer per visible axis that has no
 * category-specific code. It links parent and child combos and, when enabled, a
 * dossier/exercice/mission chain. It then fills each field from the stored expense or from prefill
 * rules and subscribes to each field's changes. When a value is picked, updateAxeCompValue derives
 * the comment and rebillable state from lists keyed by axis, and updateAxeCompLimitsAndForfeit
 * recomputes the forfeit selection or the expense limits. Any change that must be persisted sets
 * saveNeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.ExpenseReport;
using obsario.Mobile.Core.ViewModels.ExpenseSheet;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using Newtonsoft.Json;
using TinyMessenger;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel, INotifyPropertyChanged
    {
        public void StartValidation()
        {
            // Only delegates to EnableValidation, so callers can start validation without reaching
            // private members.
            EnableValidation();
        }
        
        private AxeDrawer getSpecificAxeByCode(string code)
        {
            // Searches only the specific drawers, not the extra fields built below, and returns
            // null when no axis carries the code.
            return _AxeSpecifics.FirstOrDefault(ad => ad.AxeStatus.Axe.CategTypeSpecificCode == code);
        }
        
        private void updateAxeCompValue(AxeDrawer item, bool loadAndUpdateExpense = false)
        {
            // Removes this axis's earlier entries from both lists first, so picking a new value
            // replaces the old effect instead of adding a second entry for the same axis.
            Tuple<AxeDrawer, AxeValeurModel> axeImpactToRemove
                = AxeImpactRebillable.FirstOrDefault(r => r.Item1.AxeStatus.Axe.ID == item.AxeStatus.AxeID);
            if(axeImpactToRemove != null)
                AxeImpactRebillable.Remove(axeImpactToRemove);
            Tuple<int, AxeValeurModel> item1 = AxeMakeCommentMandatory.FirstOrDefault(r => r.Item1 == item.AxeStatus.AxeID);
            if (item1 != null)
            {
                AxeMakeCommentMandatory.Remove(item1);
                RaisePropertyChanged(() => AxeMakeCommentMandatory);
            }

            AxeValeurModel axeValeur = null;

            // Client axes are loaded as ClientModel and all other axes as plain AxeValeurModel; a
            // missing ID is passed as 0.
            if(item.AxeStatus.Axe.Type == "Client")
                axeValeur = axeManager.GetAxeValeur<ClientModel>(item.AxeValeurID.GetValueOrDefault());
            else
                axeValeur = axeManager.GetAxeValeur<AxeValeurModel>(item.AxeValeurID.GetValueOrDefault());
            
            
            // The validity check runs only for a live user choice. On load (loadAndUpdateExpense
            // true), a stored value whose dates no longer cover the expense date is kept as it is.
            if (loadAndUpdateExpense == false && axeValeur != null)
            {
                if (!CommonHelper.CheckAxeValeurValidity(expense.ExpenseDate,
                                                         axeValeur.ValidityDateFrom?.Date,
                                                         axeValeur.ValidityDateTo?.Date))
                {
                    // Clearing the ID rejects a value that is out of date for the expense. The
                    // method then returns before ShowComment and the rebillable state are
                    // recomputed, so both still reflect the state after the removals above.
                    item.AxeValeurID = null;
                    return;
                }
            }

            if (axeValeur != null)
            {
                if (axeValeur.MakeCommentMandatory == true)
                {
                    AxeMakeCommentMandatory.Add(new Tuple<int, AxeValeurModel>(item.AxeStatus.AxeID, axeValeur));
                    RaisePropertyChanged(() => AxeMakeCommentMandatory);
                }
            }

            // Any axis whose chosen value makes the comment mandatory forces the comment field to
            // show. Otherwise visibility falls back to the category's own Comment axis status, and
            // the field is hidden if the category has no such axis.
            if (AxeMakeCommentMandatory.Any())
            {
                ShowComment = true;
            }
            else
            {
                AxeStatusInCategModel statusComment = categ.AxeStatus
                                                           .FirstOrDefault(st => st.Axe.SpecificCode == "Comment");
                
                ShowComment = statusComment != null && statusComment.Status != "Hidden";
            }
            
            // Only the two explicit impact values take part in the rebillable decision; any other
            // value has no effect on it.
            if(axeValeur?.ImpactRebillableValue == "NotRebillable" || axeValeur?.ImpactRebillableValue == "Rebillable")
                AxeImpactRebillable.Add(new Tuple<AxeDrawer, AxeValeurModel>(item, axeValeur));

            // The deciding axis is the one with the lowest RankOrder, with
            // ImpactRebillableRankOrder breaking ties (null counts as 999). Example: axes of rank
            // 2 and rank 1 both impact, so the rank-1 axis wins whatever its own tie-break value.
            Tuple<AxeDrawer, AxeValeurModel> maxBase = AxeImpactRebillable
                                                       .OrderBy(a => a.Item1.AxeStatus.Axe.RankOrder)
                                                       .ThenBy(a => (a.Item1.AxeStatus.Axe.ImpactRebillableRankOrder ?? 999))
                                                       .FirstOrDefault();

            if (maxBase == null)
            {
                // With no impacting axis the user may toggle rebillable again. The category
                // default is reapplied only while the rebillable control is not shown.
                IsRebillableEnabled = true;

                if (!ShowRebillable)
                    IsRebillable = isCategoryRebillableByDefault();
            }
            else
            {
                // A null UserCanChangeRebillable locks the toggle. On load the stored IsRebillable
                // is kept, so only a live choice overwrites it.
                IsRebillableEnabled = maxBase.Item2.UserCanChangeRebillable ?? false;
                if (!loadAndUpdateExpense)
                {
                    switch (maxBase.Item2.ImpactRebillableValue)
                    {
                        case "NotRebillable":
                            IsRebillable = false;
                            break;
                        case "Rebillable":
                            IsRebillable = true;
                            break;
                    }
                }
            }

        }
       
        private void loadAxeComplementaires(bool isCategChange, ExpenseCategoryModel? oldCateg)
        {
            if (categ == null)
                return;

            // Axes that have a category-specific code or a Hidden status get no drawer here. The
            // ordering by RankOrder, then AxeID, sets the display order.
            _AxeComplementaires = categ.AxeStatus
                                      .Where(axeStatus => axeStatus.Axe.CategTypeSpecificCode == null
                                                          && axeStatus.Status != "Hidden")
                                      .OrderBy(st => st.Axe.RankOrder)
                                      .ThenBy(st => st.AxeID)
                                      .Select(axeStatus => new AxeDrawer(axeValeu => updateAxeCompValueCancelable(axeValeu),
                                                                         successResult => isCategoryRebillableByDefault(),
                                                                         axeStatus,
                                                                         connectedUser,
                                                                         isDrillable: axeStatus.Axe.CategTypeSpecificCode == null))
                                      .ToList();

            // Runs after _AxeComplementaires is replaced, so it sees the new drawers.
            refreshAxeComplementaires();

            foreach (AxeDrawer item in _AxeComplementaires)
            {
                // Drawers without a combo or without an axis are skipped entirely, so they get
                // neither the date callbacks nor a parent link.
                if (item.AxeCombo == null)
                    continue;
                if (item.AxeStatus?.Axe == null)
                    continue;
                // The list offers the values valid on the expense's date, and counts guests of
                // other expenses than this one.
                item.onRequestExpenseDate = () => ExpenseDate;
                item.onRequestExpenseUniqueID = () => expense?.UniqueID;
                
                // The parent is looked up only among these extra drawers. A parent axis that is
                // hidden or has a specific code is therefore not found, and the child stays
                // unlinked.
                AxeDrawer axeParent = _AxeComplementaires.FirstOrDefault(axe => axe.AxeStatus.Axe.ID == item.AxeStatus.Axe.ParentAxeID);
                if (axeParent == null)
                    continue;
                
                // The child's list shows the children of the value chosen in the parent field.
                item.onRequestParentAxeValeurID = () => axeParent.AxeValeurID;
                // Each child adds a callback to its parent's combo that reruns the update on the
                // parent. A parent with several children receives one callback per child.
                axeParent.AxeCombo.Childrens.Add(() =>
                {
                    updateAxeCompValueCancelable(axeParent);
                });
            }

            // Captured by the change handlers below. While it is true, picks raised during loading
            // are ignored; it is reset to false at the end of this method, so later user changes
            // go through.
            bool loadingInEditMode = expense.ID != 0;
            // The chain is enabled only when the account parameter equals exactly "true".
            multipleParents = appManager.GetAccountParam(new AccountParamQueryOptions
            {
                AccountID = connectedUser.AccountID,
                Key = "AxeApiRENVEDOR"
            }) == "true";

            // The dictionary is captured by every drawer's callback. Exercice and mission start
            // with empty lists, and every other drawer receives a fresh empty list on each
            // request.
            Dictionary<int, List<CoreHelper.RenvedorApiResult>> axeValueFilter = new Dictionary<int, List<CoreHelper.RenvedorApiResult>>();
            if (multipleParents)
            {
                // The three axes are found by title, compared in lower case. The chain is set up
                // only when all three exist.
                var dossierAxe = _AxeComplementaires.FirstOrDefault(ac => ac.Title.ToLower() == "dossier");
                var exerciceAxe = _AxeComplementaires.FirstOrDefault(ac => ac.Title.ToLower() == "exercice");
                var missionAxe = _AxeComplementaires.FirstOrDefault(ac => ac.Title.ToLower() == "mission");

                if (dossierAxe != null && exerciceAxe != null && missionAxe != null)
                {
                    axeValueFilter.Add(exerciceAxe.AxeStatus.ID, new List<CoreHelper.RenvedorApiResult>());
                    axeValueFilter.Add(missionAxe.AxeStatus.ID, new List<CoreHelper.RenvedorApiResult>());

                    foreach (AxeDrawer item in _AxeComplementaires)
                    {
                        if (dossierAxe != null && exerciceAxe != null && missionAxe != null)
                        {
                            item.onRequestAxeValueFilter = () => axeValueFilter.GetValueOrDefault(item.AxeStatus.ID) ?? new List<CoreHelper.RenvedorApiResult>();
                            // Every drawer, not just the three chained ones, can read the
                            // currently chosen dossier and exercice values as its parents.
                            item.onRequestParentsAxeValeurs = () =>
                            {
                                List<string> parentValues = new List<string>();
                                parentValues.Add(dossierAxe.AxeValeur);
                                parentValues.Add(exerciceAxe.AxeValeur);
                                return parentValues;
                            };

                            if (item.Title.ToLower() == "dossier")
                            {
                                item.AxeCombo.Childrens.Add(() =>
                                {
                                    updateAxeCompValueCancelable(dossierAxe);
                                });
                            }
                            else if (item.Title.ToLower() == "exercice")
                            {
                                // Exercice and mission start disabled; their combos only get a
                                // callback that reruns the update on their own drawer.
                                item.AxeCombo.Enabled = false;
                                item.AxeCombo.Childrens.Add(() => { updateAxeCompValueCancelable(exerciceAxe); });
                            }
                            else if (item.Title.ToLower() == "mission")
                            {
                                item.AxeCombo.Enabled = false;
                                item.AxeCombo.Childrens.Add(() => { updateAxeCompValueCancelable(missionAxe); });
                            }
                        }
                    }
                }
            }

            // Drawers without a parent sort first (false before true). Parents therefore receive
            // their values before their children are filled, then RankOrder and AxeID keep the
            // display order.
            foreach (AxeDrawer item in _AxeComplementaires.OrderBy(o => o.AxeStatus.Axe.ParentAxeID.HasValue).ThenBy(o => o.AxeStatus.Axe.RankOrder).ThenBy(o => o.AxeStatus.AxeID))
            {
                // A new expense (ID 0) takes defaults. Drawers that already hold a Valeur are left
                // as they are.
                if (expense.ID == 0)
                {
                    if (item.Valeur != null)
                        continue;
                    
                    item.Valeur = new ExpensesAxesValeurModel
                    {
                        AxeID = item.AxeStatus.AxeID,
                        ExpenseID = expense.ID
                    };

                    // A null DefaultCheckboxValue gives "False".
                    if (item.AxeStatus.Axe.Type == "Checkbox")
                        item.Value = item.AxeStatus.Axe.DefaultCheckboxValue.GetValueOrDefault() ? "True" : "False";
                    else
                    {
                        // Prefill is applied only to visible axes, or to hidden ones whose axis
                        // asks for its default even when hidden.
                        if (item.AxeStatus.Axe.SpecificCode == "CostCenter")
                        {
                            if (item.AxeStatus.Status != "Hidden" || item.AxeStatus.Axe.ApplyDefaultAxeValueIfStatusHidden.GetValueOrDefault())
                                FillCostCenterWithPrefill(item);
                        }
                        else if (item.AxeStatus.Status != "Hidden" || item.AxeStatus.Axe.ApplyDefaultAxeValueIfStatusHidden.GetValueOrDefault())
                            FillAxeWithPrefill(item);
                    }

                    // The full update runs, including the validity check against the expense date,
                    // so a prefilled value that is out of date is cleared.
                    if (item.AxeValeurID != null)
                    {
                        updateAxeCompValue(item);
                        if (categ?.LimitOrForfeitOrNone != null)
                            updateAxeCompLimitsAndForfeit(item);
                    }
                }
                else
                {
                    // For a saved expense, a category change can force prefill, replacing any
                    // stored value with a fresh record.
                    if (shouldApplyCategPrefill(isCategChange, oldCateg, item.AxeStatus))
                    {
                        item.Valeur = new ExpensesAxesValeurModel{AxeID = item.AxeStatus.AxeID, ExpenseID = expense.ID};
                        if (item.AxeStatus.Axe.SpecificCode == "CostCenter")
                            FillCostCenterWithPrefill(item);
                        else
                            FillAxeWithPrefill(item);
                    }
                    else
                    {
                        ExpensesAxesValeurModel expenseAxeValue
                            = expense.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == item.AxeStatus.Axe.ID);

                        if (expenseAxeValue != null)
                        {
                            // If the stored record has no value but the combo drawer already holds
                            // one, the drawer's value is copied into the record and a save is
                            // requested.
                            if (!expenseAxeValue.AxeValeurID.HasValue && item.AxeCombo != null && item.Valeur?.AxeValeurID != null)
                            {
                                expenseAxeValue.AxeValeurID = item.Valeur.AxeValeurID;
                                saveNeeded = true;
                            }
                            item.Valeur = expenseAxeValue;
                        }
                        else
                            item.Valeur = new ExpensesAxesValeurModel
                            {
                                AxeID = item.AxeStatus.AxeID,
                                ExpenseID = expense.ID
                            };

                        if (item.AxeValeurID != null)
                        {
                            // Loading mode skips the date check and keeps the stored rebillable
                            // choice.
                            updateAxeCompValue(item, true);
                            if (categ?.LimitOrForfeitOrNone != null)
                                updateAxeCompLimitsAndForfeit(item);
                        }
                    }
                }

                // Syncs the combo's visible selection with the value set above.
                if (item.AxeValeurID != null && item.AxeCombo != null)
                    item.AxeCombo.SetSelectedAxeValeurID(item.AxeValeurID.Value);

                item.PropertyChanged += (o, args) =>
                {
                    switch (args.PropertyName)
                    {
                        case nameof(AxeDrawer.AxeValeurID):
                            // Ignores value changes raised during this method for an already saved
                            // expense; see loadingInEditMode.
                            if (loadingInEditMode)
                                return;
                            updateAxeCompValueCancelable(item);
                            saveNeeded = true;
                            break;
                        case nameof(AxeDrawer.String):
                            // Upper-casing and trimming apply only to String axes, according to
                            // the axis flags.
                            if (item.AxeStatus.Axe.Type == "String")
                            {
                                if (item.AxeStatus.Axe.UpperCase)
                                    item.String = item.String?.ToUpper();

                                if (item.AxeStatus.Axe.TrimSpaces)
                                    item.String = item.String?.Trim();
                            }
                            saveNeeded = true;

                            // A cost center change reruns the internal completeness step, but only
                            // when the expense is already complete.
                            if (item.AxeStatus.Axe.SpecificCode == "CostCenter")
                            {
                                if (isComplete())
                                    isCompleteInternally();
                            }
                            
                            if (ViewModelHelper.OnRequestHideKeyboards != null &&
                                item.AxeStatus.Axe.Type == DataTypeString.Axe.DataTypeString.Money)
                            {
                                ViewModelHelper.OnRequestHideKeyboards();
                            }
                            break;
                        case nameof(AxeDrawer.Boolean):
                            if (item.AxeStatus.Axe.Type == "Checkbox")
                            {
                                // A checkbox asks for a save only when it differs from the axis
                                // default. Example: with default true, switching to false sets
                                // saveNeeded, while going back to true does not.
                                bool? val = item.AxeStatus.Axe.DefaultCheckboxValue; 
                                if (val == null && item.Boolean == null)
                                    return;
                                if(val != null && val == item.Boolean)
                                    return;

                                saveNeeded = true;
                            }
                            break;
                    }
                };
            }

            // Reset after all handlers are attached, so the captured variable now lets value
            // changes through.
            loadingInEditMode = false;

            RaisePropertyChanged(() => AxeComplementaires);

        }
        
        private static bool shouldApplyCategPrefill(bool isCategChange, ExpenseCategoryModel? oldCateg, AxeStatusInCategModel axeStatus)
        {
            // Prefill applies only on a category change, and only when the axis is hidden in the
            // new category but asks for its default, or was hidden in the old one.
            bool statusIsHiddenButApplyDefaultOption = axeStatus.Status == "Hidden"
                                                       && (axeStatus.Axe.ApplyDefaultAxeValueIfStatusHidden ?? false);

            // Despite the nullable type this is false, never null, when there is no old category
            // or it lacks the axis. Example: an axis hidden in the old category and visible in the
            // new one is prefilled, because no user value could have been entered.
            bool? oldStatus = oldCateg?.AxeStatus?.FirstOrDefault(x => x.AxeID == axeStatus.AxeID)?.Status == "Hidden";

            return isCategChange && (statusIsHiddenButApplyDefaultOption || oldStatus == true);
        }

        private void FillCostCenterWithPrefill(AxeDrawer item)
        {
            // Without a category prefill the user's default cost center is used. "Specific" uses
            // the category's value only when one is set, and any other type leaves the field
            // untouched.
            if (item.AxeStatus.PrefillType == null || item.AxeStatus.PrefillType == "Nothing")
                item.AxeValeurID = connectedUser.DefaultCostCenterID;
            else if (item.AxeStatus.PrefillType == "Specific")
            {
                if (item.AxeStatus.PrefillAxeValeurID != null)
                    item.AxeValeurID = item.AxeStatus.PrefillAxeValeurID;
            }
        }

        private void FillAxeWithPrefill(AxeDrawer axeDrawer)
        {
            // Without a category prefill the user's own prefill settings decide. A LastUsed
            // setting wins over a Specific one for the same axis.
            if (axeDrawer.AxeStatus.PrefillType == null || axeDrawer.AxeStatus.PrefillType == "Nothing")
            {
                // if has a pre-fill
                if ((context as MobileContext).Me.AxePrefills.Any(pf => pf.AxeID == axeDrawer.AxeStatus.AxeID && pf.Type == "LastUsed"))
                {
                    // Requires expense.ExpenseReportID to have a value. For combo axes a non-empty
                    // result must parse as an integer ID, otherwise Int32.Parse throws; non-combo
                    // axes, and empty results, get the raw string.
                    string lastAxeValue = axeManager.GetLastAxePrefillValue(axeDrawer.AxeStatus.AxeID, expense.ExpenseReportID.Value);
                    if (axeDrawer.AxeStatus.Axe.IsCombo() && !string.IsNullOrEmpty(lastAxeValue))
                        axeDrawer.AxeValeurID = Int32.Parse(lastAxeValue);
                    else
                        axeDrawer.Value = lastAxeValue;
                }
                else if ((context as MobileContext).Me.AxePrefills.Any(pf => pf.AxeID == axeDrawer.AxeStatus.AxeID && pf.Type == "Specific"))
                {
                    AxePreFillModel preFill = (context as MobileContext).Me.AxePrefills.First(pf => pf.AxeID == axeDrawer.AxeStatus.AxeID && pf.Type == "Specific");
                    if (preFill.AxeValeurID != null)
                        axeDrawer.AxeValeurID = preFill.AxeValeurID;
                }
            }
            else
            {
                // A category prefill takes precedence over the user's own settings and follows the
                // same Specific and LastUsed rules.
                if (axeDrawer.AxeStatus.PrefillType == "Specific")
                {
                    if (axeDrawer.AxeStatus.PrefillAxeValeurID != null)
                        axeDrawer.AxeValeurID = axeDrawer.AxeStatus.PrefillAxeValeurID;
                }
                else if (axeDrawer.AxeStatus.PrefillType == "LastUsed")
                {
                    string lastAxeValue = axeManager.GetLastAxePrefillValue(axeDrawer.AxeStatus.AxeID, expense.ExpenseReportID.Value);
                    if (axeDrawer.AxeStatus.Axe.IsCombo() && !string.IsNullOrEmpty(lastAxeValue))
                        axeDrawer.AxeValeurID = Int32.Parse(lastAxeValue);
                    else
                        axeDrawer.Value = lastAxeValue;
                }
            }
        }

        private void updateAxeCompLimitsAndForfeit(AxeDrawer item)
        {
            if (categ == null)
                return;

            // The local copy starts from the stored selection only in forfeit mode. In any other
            // mode it starts as null and is not written back.
            AxeDrawer axeValeurForfeitSelected
                = categ.LimitOrForfeitOrNone != "Forfeit"
                    ? null
                    : this.axeValeurForfeitSelected;

            var data = new SpecificAxeValueData { ExpenseAxeValue = item.Valeur };
            bool isLimited = item.AxeStatus != null && item.AxeStatus.Axe != null
                                                    && allLimits.Any(l => expenseLimitManager
                                                                         .IsMatch(l, item.AxeStatus.Axe, data));

            // A drawer becomes the selection when, outside forfeit mode, it has a value matching
            // some limit, or when, in forfeit mode, its value is one of the forfeit values.
            // Otherwise it drops the selection only if it held it.
            if ((item.AxeValeurID != null && categ.LimitOrForfeitOrNone != "Forfeit" && isLimited)
                || (categ.LimitOrForfeitOrNone == "Forfeit" && axeForfeits.Any(l => item.AxeValeurID == l.AxeValeurID)))
            {
                axeValeurForfeitSelected = item;
            }
            else if (axeValeurForfeitSelected != null && axeValeurForfeitSelected.AxeStatus.AxeID == item.AxeStatus.AxeID)
                axeValeurForfeitSelected = null;

            if (categ.LimitOrForfeitOrNone == "Forfeit")
            {
                this.axeValeurForfeitSelected = axeValeurForfeitSelected;
                // The forfeit entry is the first whose value matches the selected drawer.
                axeForfeit = this.axeValeurForfeitSelected != null
                                 ? axeForfeits.First(l => axeValeurForfeitSelected.AxeValeurID == l.AxeValeurID)
                                 : null;
                loadForfeit();
            }
            else
            {
                // Outside forfeit mode, limits are always recomputed from every drawer rather than
                // from this item alone.
                limits = updateLimitsFromExpense();
                updateLimits();
            }
        }
     
        private List<ExpenseLimit> updateLimitsFromExpense()
        {
            // Merges specific and extra drawers and keeps those that have an axis and a value
            // record; either list may be null.
            List<AxeDrawer> drawers = (_AxeSpecifics ?? Enumerable.Empty<AxeDrawer>())
                                      .Concat(_AxeComplementaires ?? Enumerable.Empty<AxeDrawer>())
                                      .Where(d => d?.AxeStatus?.Axe != null && d.Valeur != null)
                                      .ToList();

            List<ExpenseLimit> foundLimits = allLimits.Where(l => drawers.Any(d => 
                            expenseLimitManager.IsMatch(l,
                                                        d.AxeStatus.Axe,
                                                        new SpecificAxeValueData
                                                        {
                                                            ExpenseAxeValue = d.Valeur,
                                                            Expense = expense
                                                        })))
                                      .ToList();

            if (!foundLimits.Any())
            {
                // When no axis value matches, only generic limits (no axis value, no specific
                // axis) apply.
                foundLimits = allLimits.Where(l => l.AxeValeurID == null && l.SpecificAxeID == null).ToList();
            }

            // Alert limits come first, then ascending BaseAmount. Example: A(alert, 50), B(no
            // alert, 20), C(alert, 30) are ordered C, A, B.
            return foundLimits.OrderBy(l => !l.Alert).ThenBy(l => l.BaseAmount).ToList();
        }
    }
}
