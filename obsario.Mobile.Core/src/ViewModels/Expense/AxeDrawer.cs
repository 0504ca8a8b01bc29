/*
 * Keeps one axis field of the expense form in step with the expense's stored value for that axis.
 * Setting AxeStatus rebuilds the controls: a fixed list when a predefined value handler exists,
 * otherwise a value picker for list axes, then every property is raised. Valeur, AxeValeurID and
 * the typed views (Boolean, ValueAsInt, the date text and others) all read and write one
 * ExpensesAxesValeurModel, created on first write, so each Value change raises every typed view.
 * The screen supplies context through the onRequest callbacks, which the picker reaches through
 * its own delegates. Client fields can also ask the server how often the practitioners they name
 * were already invited.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.Manager;
using obsario.common.Helpers;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;
using telveTor.MvvmCross.Validator;
using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    /// <summary>
    /// One field of the expense form bound to an axis of the category: its status in the category
    /// (mandatory, optional, hidden), the expense's value for it (Valeur) and the control the
    /// axis type calls for (value list, text, number, date, time, checkbox, fixed list).
    /// </summary>
    public class AxeDrawer : MvxNotifyPropertyChanged
    {
        private readonly IDCContainer dc;
        private readonly string blackColor;
        private readonly Action<AxeDrawer> onAxeValeurChanged;
        private readonly Func<object, bool> isRebillableByDefault;
        private readonly bool isDrillable;

        private AxeStatusInCategModel axeStatus;
        private ExpensesAxesValeurModel valeur;
        private AxeValeurCombo axeCombo;
        private List<PredefinedValue> predefinedValues;
        private PredefinedValue selectedPredefinedValue;
        private string addon;
        private bool enabled = true;
        private string textColor;
        private AutoCompleteText<string> autoCompleteValue;
        private string practitionerGuestInfos;

        public AxeDrawer(IDCContainer dc, string blackColor)
        {
            // A null container falls back to the default one, and a null color falls back to black
            // for the text.
            this.dc = dc ?? ZendaNo.DefaultContainer;
            this.blackColor = blackColor;
            textColor = blackColor ?? CoreHelper.ColorBlack;
        }

        /// <summary>
        /// onAxeValeurChanged runs after the user picks a value in the list; isRebillableByDefault
        /// answers the category's rebillable default for axes that impact it.
        /// </summary>
        public AxeDrawer(Action<AxeDrawer> onAxeValeurChanged, Func<object, bool> isRebillableByDefault, AxeStatusInCategModel axeStatus, ConnectedUser connectedUser, bool isDrillable = false)
            : this(ZendaNo.DefaultContainer, CoreHelper.ColorBlack)
        {
            this.onAxeValeurChanged = onAxeValeurChanged;
            this.isRebillableByDefault = isRebillableByDefault;
            this.isDrillable = isDrillable;
            // AxeStatus is assigned last, through its setter, so createControls runs after the
            // callbacks and the text color are already in place.
            AxeStatus = axeStatus;
        }

        #region Links to the screen

        /// <summary>
        /// The screen may set these callbacks after construction: each one is read only when it is
        /// needed, and an unset callback yields null.
        /// </summary>
        public Func<string> onRequestExpenseUniqueID { get; set; }

        public Func<DateTime?> onRequestExpenseDate { get; set; }

        public Func<List<string>> onRequestCodeStartWith { get; set; }

        public Func<int?> onRequestParentAxeValeurID { get; set; }

        public Func<List<string>> onRequestParentsAxeValeurs { get; set; }

        public Func<List<CoreHelper.RenvedorApiResult>> onRequestAxeValueFilter { get; set; }

        #endregion

        #region Axis and value

        public AxeStatusInCategModel AxeStatus
        {
            get => axeStatus;
            set
            {
                axeStatus = value;
                // createControls discards the previous picker and fixed list and builds new ones,
                // so AxeCombo and PredefinedValues may return new objects after this.
                createControls();
                RaiseAllPropertiesChanged();
            }
        }

        public ExpensesAxesValeurModel Valeur
        {
            get => valeur;
            set
            {
                valeur = value;
                if (axeCombo != null)
                {
                    // Only a positive AxeValeurID is pushed to the picker; a null or zero ID
                    // leaves the picker's earlier selection as it was.
                    if (valeur?.AxeValeurID > 0)
                        axeCombo.SetSelectedAxeValeurID(valeur.AxeValeurID.Value);
                }
                RaisePropertyChanged(() => Valeur);
                RaisePropertyChanged(() => AxeValeurID);
                RaisePropertyChanged(() => Value);
            }
        }

        public int? AxeValeurID
        {
            get => valeur?.AxeValeurID;
            set
            {
                // Creates the model on first write, so this setter can run before any Valeur was
                // given; an unchanged value returns without raising anything.
                ensureValeur();
                if (valeur.AxeValeurID == value)
                    return;

                valeur.AxeValeurID = value;
                // The picker is updated only when its selection differs, and a null ID is passed
                // to it as 0.
                if (axeCombo != null && axeCombo.SelectedAxeValeurID != value)
                    axeCombo.SetSelectedAxeValeurID(value ?? 0);
                RaisePropertyChanged(() => AxeValeurID);
                RaisePropertyChanged(() => AxeValeur);
            }
        }

        public string Value
        {
            get => valeur?.Value;
            set
            {
                ensureValeur();
                if (valeur.Value == value)
                    return;

                valeur.Value = value;
                // Every typed view below reads this same string, so all of them are raised on each
                // change.
                RaisePropertyChanged(() => Value);
                RaisePropertyChanged(() => String);
                RaisePropertyChanged(() => Boolean);
                RaisePropertyChanged(() => ValueAsBool);
                RaisePropertyChanged(() => ValueAsInt);
                RaisePropertyChanged(() => ValueAsDecimal);
                RaisePropertyChanged(() => ValueAsFormattedDate);
                RaisePropertyChanged(() => ValueAsFormattedTime);
            }
        }

        /// <summary>
        /// The text of a free-text axis.
        /// </summary>
        public string String
        {
            get => Value;
            set => Value = value;
        }

        /// <summary>
        /// A checkbox stores "True" or "False"; no value is null.
        /// </summary>
        public bool? Boolean
        {
            // Null or empty reads as null; text that bool.TryParse accepts gives its value, so
            // "True" and "true" are true; any other text reads as false.
            get => string.IsNullOrEmpty(Value) ? (bool?)null : bool.TryParse(Value, out bool b) && b;
            // Writes "True" or "False", and null clears the value.
            set => Value = value?.ToString();
        }

        public bool ValueAsBool
        {
            // A missing value reads as unchecked.
            get => Boolean.GetValueOrDefault();
            set => Boolean = value;
        }

        public string ValueAsInt
        {
            get => Value;
            // Empty text clears the value; any other text is rewritten through ToInt, and a null
            // result from ToInt clears the value too.
            set => Value = string.IsNullOrEmpty(value) ? null : value.ToInt()?.ToString();
        }

        public string ValueAsDecimal
        {
            get => Value;
            set => Value = value;
        }

        public string ValueAsFormattedDate
        {
            get
            {
                // Only text in the two day/month/year forms is reformatted to the current
                // culture's short date; any other text is shown unchanged.
                if (DateTime.TryParseExact(Value, new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                    return date.ToShortDateString();
                return Value;
            }
        }

        public string ValueAsFormattedTime => Value;

        /// <summary>
        /// Name of the value picked in the list.
        /// </summary>
        public string AxeValeur => axeCombo?.SelectedItem;

        /// <summary>
        /// Without an axis the title is empty; otherwise the axis's TradCode is translated.
        /// </summary>
        public string Title => axeStatus?.Axe == null ? string.Empty : dc.Resolve<IAppManager>().Translate(axeStatus.Axe.TradCode);

        /// <summary>
        /// Only the exact status "Mandatory" counts; "Hidden" and any other status do not.
        /// </summary>
        public bool IsMandatory => axeStatus?.Status == "Mandatory";

        public IValidationErrors ValueErrors { get; set; }

        public IValidationErrors AxeValeurIDErrors { get; set; }

        public bool IsAxeSpecificVehicle() => CoreHelper.IsAxeSpecificVehicle(this);

        #endregion

        #region Controls

        public AxeValeurCombo AxeCombo => axeCombo;

        public List<PredefinedValue> PredefinedValues => predefinedValues;

        public PredefinedValue SelectedPredefinedValue
        {
            get => selectedPredefinedValue;
            set
            {
                selectedPredefinedValue = value;
                Value = value?.ID.ToString();
                RaisePropertyChanged(() => SelectedPredefinedValue);
            }
        }

        private string type => axeStatus?.Axe?.Type;
        /// <summary>
        /// Defaults to empty so that the Contains checks below never run on null.
        /// </summary>
        private string specificCode => axeStatus?.Axe?.CategTypeSpecificCode ?? string.Empty;

        /// <summary>
        /// A client axis keeps its picker but hides the combo; its picker is reached through
        /// ShowClientSearch and AddClient instead.
        /// </summary>
        public bool ShowCombo => axeCombo != null && !ShowClient;
        public bool ShowDefinedDropdown => predefinedValues != null;
        public bool ShowCheckbox => type == "Checkbox";
        public bool ShowClient => type == "Client";
        /// <summary>
        /// Free text is shown only when the axis has neither a picker nor a fixed list.
        /// </summary>
        public bool ShowText => !ShowCombo && !ShowDefinedDropdown && type == "String";
        public bool ShowInteger => !ShowCombo && type == "IntegerInput";
        /// <summary>
        /// Hotel tax and tip specific codes take a decimal or money axis out of the plain decimal
        /// control.
        /// </summary>
        public bool ShowDecimal => !ShowCombo && !ShowHotelTaxAmount && !ShowTipAmount && (type == "DecimalInput" || type == "Money");
        public bool ShowDate => type == "Date";
        public bool ShowTime => type == "Time";
        public bool ShowHotelTaxAmount => specificCode.Contains("HotelTaxAmount");
        public bool ShowTipAmount => specificCode.Contains("TipAmount");
        public bool ShowInternalGuest => specificCode.Contains("InternalGuest");

        /// <summary>
        /// Checkboxes and client fields carry their own label.
        /// </summary>
        public bool ShowAndroidLabel => !ShowCheckbox && !ShowClient;

        /// <summary>
        /// Axes carry no length limit of their own.
        /// </summary>
        public int? MaxLength => null;

        /// <summary>
        /// Integer axes take 0 decimals; every other type takes 2.
        /// </summary>
        public int NbDecimales => type == "IntegerInput" ? 0 : 2;

        public string Addon
        {
            get => addon;
            set
            {
                addon = value;
                RaisePropertyChanged(() => Addon);
                RaisePropertyChanged(() => ShowAddon);
            }
        }

        public bool ShowAddon => !string.IsNullOrEmpty(addon);

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                // Enabled and TextColor are passed on to the picker so that it follows the field's
                // state.
                if (axeCombo != null)
                    axeCombo.Enabled = value;
                RaisePropertyChanged(() => Enabled);
                // ShowClientSearch depends on Enabled, so it is raised with it.
                RaisePropertyChanged(() => ShowClientSearch);
            }
        }

        public string TextColor
        {
            get => textColor;
            set
            {
                textColor = value;
                if (axeCombo != null)
                    axeCombo.TextColor = value;
                RaisePropertyChanged(() => TextColor);
            }
        }

        /// <summary>
        /// Each read returns a new command that forwards to the picker's Click; without a picker it
        /// does nothing.
        /// </summary>
        public ICommand Click => new MvxCommand(() => axeCombo?.Click.Execute(null));

        /// <summary>
        /// Values typed before in the same field of other expenses, offered while typing.
        /// </summary>
        public AutoCompleteText<string> AutoCompleteValue => autoCompleteValue ??= new AutoCompleteText<string>(query =>
        {
            // Without a typeahead property for the axis, or with an empty query, the list is empty
            // and the expense manager is not called.
            string property = axeStatus?.Axe == null ? null : CoreHelper.GetTypeaheadPropertyName(axeStatus.Axe);
            return string.IsNullOrEmpty(property) || string.IsNullOrEmpty(query)
                ? new List<string>()
                : dc.Resolve<IExpenseManager>().GetTypeahead(property, query);
        });

        /// <summary>
        /// The field's title with the number of internal guests chosen.
        /// </summary>
        public string InternalGuestCount
        {
            get
            {
                // Empty entries are dropped, so "a,,b" counts 2 and an empty value shows the bare
                // title.
                int count = string.IsNullOrEmpty(Value) ? 0 : Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
                return count == 0 ? Title : $"{Title} ({count})";
            }
        }

        /// <summary>
        /// Opens the internal guest list with the guests already chosen; the names picked there
        /// become the field's value.
        /// </summary>
        public ICommand ManageInternalGuest => new MvxCommand(() =>
            MvvmCross.Mvx.IoCProvider.Resolve<obsario.Mobile.Core.Services.INavigationService>()
                .NavigateAsync<Referentiels.InternalGuestSelectListViewModel, Referentiels.InternalGuestSelectListViewModel.NavigationParameter, Referentiels.InternalGuestSelectListViewModel.NavigationResult>(
                    new Referentiels.InternalGuestSelectListViewModel.NavigationParameter { SelectionMode = true, FromExpense = true, InternalGuests = Value },
                    r =>
                    {
                        // A cancelled or missing result leaves the chosen guests as they were.
                        if (r?.Result != ViewModelResult.Ok)
                            return;
                        Value = r.InternalGuests;
                        // The Value setter does not raise InternalGuestCount, so it is raised here
                        // after the new guests are stored.
                        RaisePropertyChanged(() => InternalGuestCount);
                    }));

        /// <summary>
        /// A client field offers the client list, to search a client or add one.
        /// </summary>
        public bool ShowClientSearch => ShowClient && axeCombo != null && Enabled;

        /// <summary>
        /// Opens the client list; the client picked there becomes the field's value.
        /// </summary>
        public ICommand AddClient => new MvxCommand(() => axeCombo?.Click.Execute(null));

        /// <summary>
        /// Each key typed in a client field counts again the earlier invitations of the
        /// practitioners it names.
        /// </summary>
        public ICommand KeyPressed => new MvxCommand(async () => await refreshPractitionerGuestCount());

        /// <summary>
        /// How many expenses of the year already invited each practitioner of the field.
        /// </summary>
        public string PractitionerGuestInfos
        {
            get => practitionerGuestInfos;
            private set
            {
                practitionerGuestInfos = value;
                RaisePropertyChanged(() => PractitionerGuestInfos);
                RaisePropertyChanged(() => ShowPractitionerGuestCount);
            }
        }

        /// <summary>
        /// Shown only on client fields, and only once a count or error text has been set.
        /// </summary>
        public bool ShowPractitionerGuestCount => ShowClient && !string.IsNullOrEmpty(practitionerGuestInfos);

        /// <summary>
        /// Whether the axis is rebillable by default for the category, when the screen gave the
        /// rule.
        /// </summary>
        public bool RebillableByDefault => isRebillableByDefault?.Invoke(this) ?? false;

        public bool IsDrillable => isDrillable;

        #endregion

        /// <summary>
        /// The practitioners are the field's words (comma, semicolon or space apart); the server
        /// counts their invitations in the expense's year, this expense left out.
        /// </summary>
        private async Task refreshPractitionerGuestCount()
        {
            // The words are split on comma, semicolon and space, then duplicates are removed: "x,
            // y;x" gives x and y.
            var practitioners = (Value ?? string.Empty).Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
            // A non-client field or a field with no words clears the text without calling the
            // server.
            if (!ShowClient || practitioners.Count == 0)
            {
                PractitionerGuestInfos = null;
                return;
            }

            var appManager = dc.Resolve<IAppManager>();
            try
            {
                using (var client = new obsario.Mobile.Core.WebServices.SyncWebServiceClient())
                {
                    // Without a date from the screen the current day is sent; without a unique ID
                    // no expense is left out.
                    var result = await client.GetPractitionerGuestCountAsync(new obsario.WebServices.PractitionerGuestRequest
                    {
                        Auth = dc.Resolve<SyncMobileHelper>().CreateOBSARIOAuth(),
                        Practitioner = practitioners,
                        ExpenseDate = onRequestExpenseDate?.Invoke() ?? DateTime.Today,
                        ExcludedExpenseUniqueID = onRequestExpenseUniqueID?.Invoke()
                    });
                    // A practitioner missing from the server's answer shows 0, which gives text
                    // like "…x: 2, y: 0".
                    PractitionerGuestInfos = appManager.Translate("PRACTITIONER_GUEST_COUNT_INFO") + " "
                        + string.Join(", ", practitioners.Select(p => $"{p}: {result.PractitionerExpenseCountResult?.GetValueOrDefault(p) ?? 0}"));
                }
            }
            catch (Exception ex) when (ex is System.Net.Http.HttpRequestException || ex.InnerException is System.Net.Http.HttpRequestException)
            {
                PractitionerGuestInfos = appManager.Translate("PRACTITIONER_GUEST_COUNT_NETWORK_ERROR");
            }
            catch (Exception)
            {
                PractitionerGuestInfos = appManager.Translate("PRACTITIONER_GUEST_COUNT_ERROR");
            }
        }

        private void ensureValeur()
        {
            if (valeur == null)
                valeur = new ExpensesAxesValeurModel { AxeID = axeStatus?.AxeID ?? 0 };
        }

        /// <summary>
        /// A list axis gets a value picker bound to this field, a meal-type axis its fixed list.
        /// </summary>
        private void createControls()
        {
            // Both controls are cleared first so that a changed axis keeps none of the previous
            // ones.
            axeCombo = null;
            predefinedValues = null;

            var axe = axeStatus?.Axe;
            if (axe == null)
                return;

            var appManager = dc.Resolve<IAppManager>();
            var handler = PredefinedValueHandler.Factory(axe, appManager, () => TextColor);
            // A predefined value handler takes precedence: such an axis gets its fixed list and
            // never a picker.
            if (handler != null)
            {
                predefinedValues = handler.Load().ToList();
                return;
            }

            if (!axe.IsCombo())
                return;

            // The picker's delegates read the screen's callbacks at call time, so callbacks set
            // later are still seen; the date is passed as dd/MM/yyyy text, and an empty entry is
            // offered unless the axis is mandatory.
            axeCombo = new AxeValeurCombo
            {
                onRequestParentAxeValeurID = () => onRequestParentAxeValeurID?.Invoke(),
                onRequestExpenseDate = () => onRequestExpenseDate?.Invoke()?.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                onRequestAxeValueFilter = () => onRequestAxeValueFilter?.Invoke(),
                onRequestParentsAxeValeurs = () => onRequestParentsAxeValeurs?.Invoke(),
                onRequestCodeStartWith = () => onRequestCodeStartWith?.Invoke(),
                ShowEmptyItem = axeStatus.Status != "Mandatory",
                TextColor = textColor
            }.SetAxe(axe);

            // Stores the picked ID only when it changed, but always raises AxeValeur so that the
            // shown name follows the picker.
            axeCombo.OnSelected = id =>
            {
                ensureValeur();
                if (valeur.AxeValeurID != id)
                {
                    valeur.AxeValeurID = id;
                    RaisePropertyChanged(() => AxeValeurID);
                }
                RaisePropertyChanged(() => AxeValeur);
            };
            // onAxeValeurChanged is registered among the picker's children, with this field as its
            // argument.
            axeCombo.Childrens.Add(() => onAxeValeurChanged?.Invoke(this));
        }
    }
}
