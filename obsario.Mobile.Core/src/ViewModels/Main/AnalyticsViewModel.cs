/*
 * Loads expense analytics for a chosen six-month period and feeds two charts: a line chart of
 * amounts per month and a donut chart of amounts per category. StartSafeAsync builds the
 * selectable periods from the first expense date up to the current month, sets up both charts and
 * selects the latest period, which starts the first load. Each period change runs loadAnalytics on
 * a background task under a lock. That load queries the provider, fills the month chart and the
 * category rows, and then updateCategChart rebuilds the donut from the rows still checked.
 * Toggling a category row calls back into updateCategChart.
 */
using ZendaNoFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Provider;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using obsario.Mobile.Core.Helpers;
using Microcharts;
using SkiaSharp;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Core.ViewModels.Main
{
    /// <summary>
    /// One category row of the donut legend: its amount, its formatted label, its palette colour
    /// and whether its slice is shown.
    /// </summary>
    public class AnalyticValueView : MvxViewModel
    {
        public string Name { get; set; }
        public decimal Value { get; set; }
        public string ValueLabel { get; set; }
        public string Color { get; set; }

        bool _Checked;

        /// <summary>
        /// Raised on every assignment to Checked, even when the value does not change.
        /// </summary>
        public event Action<AnalyticValueView, bool> CheckChanged;

        public bool Checked
        {
            get
            {
                return _Checked;
            }

            // The field is written before SetProperty, so SetProperty sees no change and raises
            // nothing. The explicit RaisePropertyChanged below is what notifies bindings, and it
            // fires on every assignment.
            set
            {
                _Checked = value;
                this.SetProperty(ref _Checked, value, nameof(Checked));
                CheckChanged?.Invoke(this, value);
                this.RaisePropertyChanged(nameof(Checked));
            }
        }

        /// <summary>
        /// Each tap flips Checked, which fires CheckChanged and so rebuilds the donut.
        /// </summary>
        public MvvmCross.Commands.IMvxCommand Click => new MvvmCross.Commands.MvxCommand(() => { Checked = !Checked; });
    }
    public class AnalyticsViewModel : BaseViewModel
    {
        /// <summary>
        /// Slice palette of 38 colours. A row takes the colour at its index in CategValues,
        /// wrapping back to the start after the last entry.
        /// </summary>
        private readonly List<string> colors = new List<string>
        {
            "#C3362B",
            "#FFC107",
            "#4CAF50",
            "#673AB7",
            "#03A9F4",
            "#E91E63",
            "#8BC34A",
            "#607D8B",
            "#FF5722",
            "#3F51B5",
            "#00BCD4",
            "#FFEB3B",
            "#795548",
            "#9C27B0",
            "#2196F3",
            "#009688",
            "#CDDC39",
            "#FF9800",
            "#9E9E9E",
            "#E57373",
            "#9575CD",
            "#4FC3F7",
            "#81C784",
            "#FFF176",
            "#FF8A65",
            "#90A4AE",
            "#F06292",
            "#7986CB",
            "#4DD0E1",
            "#AED581",
            "#FFD54F",
            "#A1887F",
            "#BA68C8",
            "#64B5F6",
            "#4DB6AC",
            "#DCE775",
            "#FFB74D",
            "#E0E0E0"
        };

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private In2fContext context;

        [InjectField]
        AnalyticsProvider analyticsProvider;

        [InjectField]
        private IPlatformInfoService platformInfoService;

        Chart _ExpensePerMonthChart;
        public Chart ExpensePerMonthChart
        {
            get { return _ExpensePerMonthChart; }
            set
            {
                this.SetProperty(ref _ExpensePerMonthChart, value, nameof(ExpensePerMonthChart));
            }
        }
        Chart _ExpensePerCategoryChart;
        public Chart ExpensePerCategoryChart
        {
            get { return _ExpensePerCategoryChart; }
            set
            {
                this.SetProperty(ref _ExpensePerCategoryChart, value, nameof(ExpensePerCategoryChart));
            }
        }

        MvxObservableCollection<AnalyticValueView> _CategValues;
        public MvxObservableCollection<AnalyticValueView> CategValues
        {
            get
            {
                return _CategValues;
            }

            // Same field-then-SetProperty pattern as Checked but without an explicit raise, so
            // loadAnalytics raises CategValues itself once the rows are filled.
            set
            {
                _CategValues = value;
                this.SetProperty(ref _CategValues, value, nameof(CategValues));
            }
        }

        /// <summary>
        /// Every assignment reloads the analytics on a background task, even when the same period
        /// is selected again; the loads run one after another.
        /// </summary>
        ComboItem _SelectedPeriods;
        readonly object loadLock = new object();
        public ComboItem SelectedPeriods
        {
            get
            {
                return _SelectedPeriods;
            }

            set
            {
                _SelectedPeriods = value;
                Task.Run(() =>
                {
                    lock (loadLock)
                        loadAnalytics();
                });
                RaisePropertyChanged(() => SelectedPeriods);
            }
        }

        List<ComboItem> _Periods;
        public List<ComboItem> Periods
        {
            get { return _Periods; }
            set
            {
                _Periods = value;
                RaisePropertyChanged(() => Periods);
            }
        }

        bool _Loading;
        /// <summary>
        /// Raised on every assignment by the final RaisePropertyChanged. It is set true in Prepare
        /// and at the start of each load, and false only at the end of updateCategChart.
        /// </summary>
        public bool Loading
        {
            get { return _Loading; }
            set
            {
                _Loading = value;
                this.SetProperty(ref _Loading, value, nameof(Loading));
                this.RaisePropertyChanged(nameof(Loading));
            }
        }

        public override void Prepare()
        {
            base.Prepare();

            Loading = true;
        }

        /// <summary>
        /// Builds periods backwards from the current month in six-month steps until one reaches
        /// back to the first expense. With no expenses the date defaults to today, and the do-while
        /// still yields one period.
        /// </summary>
        protected override void StartSafeAsync()
        {
            Title = appManager.Translate("STATISTICS");
            var values = new List<ComboItem>();
            var firstExpenseDate = analyticsProvider.GetFirstExpenseDate() ?? DateTime.Today;
            DateTime current = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            do
            {
                // Each period starts five months before current and ends at current, six months in
                // all. Trace with today in March 2024 and the first expense on 15 Aug 2023: the
                // first period is Oct 2023 to Mar 2024, current becomes 1 Sep 2023, and 1 Oct 2023
                // > 15 Aug keeps the loop going. The second period is Apr 2023 to Sep 2023,
                // current becomes 1 Mar 2023, and 1 Apr 2023 is not after 15 Aug, so the loop
                // ends.
                current = current.AddMonths(-5);
                current = new DateTime(current.Year, current.Month, 1);

                // Inserting at 0 keeps the list oldest first, so Periods.Last() is the latest
                // period. UniqueID uses the invariant dd/MM/yyyy format that loadAnalytics parses
                // back with ParseExact, so the two formats must match. The title uses the current
                // culture's month names.
                values.Insert(0, new ComboItem
                {
                    UniqueID = current.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                    Title = current.ToString("MMMM yyyy") + " -- " + current.AddMonths(5).ToString("MMMM yyyy"),
                });

                current = current.AddMonths(-1);
            } while (current.AddMonths(1) > firstExpenseDate);



            Periods = values;

            OBSARIOLineChart lineChart = new OBSARIOLineChart();
            lineChart.LineMode = LineMode.Spline;
            lineChart.BackgroundColor = SKColor.Empty;
            lineChart.LabelColor = SKColor.Parse("#FFFFFF");
            lineChart.LabelTextSize = platformInfoService.GetNativeFontSize(13);
            lineChart.Margin = 24;

            OBSARIODonutChart donutChart = new OBSARIODonutChart();
            donutChart.BackgroundColor = SKColor.Empty;
            donutChart.Margin = 0;

            // Both charts are assigned before SelectedPeriods, so the load that this assignment
            // starts finds them set when it writes Entries.
            InvokeOnMainThread(() =>
            {
                ExpensePerMonthChart = lineChart;
                ExpensePerCategoryChart = donutChart;
                SelectedPeriods = Periods.Last();
            });
        }

        /// <summary>
        /// Runs on a background task under loadLock, so only one load runs at a time. Once the
        /// collection exists, it is cleared and reused rather than replaced.
        /// </summary>
        private void loadAnalytics()
        {
            Loading = true;

            if (CategValues == null)
            {
                CategValues = new MvxObservableCollection<AnalyticValueView>();
            }
            else
            {
                CategValues.Clear();
            }

            var sw = System.Diagnostics.Stopwatch.StartNew();

            var startDate = DateTime.ParseExact(SelectedPeriods.UniqueID, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // The period spans six whole months: a start of 1 Oct 2023 gives an end of 31 Mar
            // 2024.
            var endDate = startDate.AddMonths(6).AddDays(-1);

            // First throws if no currency in appManager.Devises matches the user's default
            // currency ID.
            string userDevise = appManager.Devises.First(d => d.ID == CoreHelper.Context.Me.DefaultCurrencyID).Sigle;


            var valuesPerMonth = analyticsProvider.QueryExpenseAmountPerMonth(startDate, endDate);
            // Each month becomes a white point labelled with its name and the amount formatted in
            // the user's currency. The list is built here and assigned to the chart only on the
            // main thread.
            var entries = valuesPerMonth.Select(r => new ChartEntry((float)(decimal)r.Value)
            {
                Label = r.Name,
                ValueLabel = context.FormatAmount(CoreHelper.Context.Me.CurrencyBeforeAmount, r.Value, userDevise, false, "Default", "0.00"),
                Color = SKColor.Parse("#FFFFFF"),
                ValueLabelColor = SKColor.Parse("#FFFFFF")
            }).ToList();

            InvokeOnMainThread(() =>
            {
                ExpensePerMonthChart.Entries = entries;
            });

            sw.Stop();
            sw.Restart();

            var valuesPerCategory = analyticsProvider.QueryExpenseAmountPerCategory(startDate, endDate);
            // A missing amount counts as 0, and names come from translation keys built from the
            // upper-cased category name. Rows are sorted largest first, so colour order and the
            // top-ten rule follow the amount.
            CategValues.AddRange(valuesPerCategory.Select(r => new AnalyticValueView
            {
                Checked = true,
                Value = r.Value ?? 0,
                Name = appManager.Translate("EXPENSE_CATEGORY_TYPE_" + r.Name.ToUpper())
            }).OrderByDescending(v => v.Value).ToList());

            foreach (var valueView in CategValues)
            {
                valueView.ValueLabel = context.FormatAmount(CoreHelper.Context.Me.CurrencyBeforeAmount, valueView.Value, userDevise, false, "Default", "0.00");
                // The colour index wraps by the palette size: with 38 colours, index 40 gets
                // colour 2. Rows from index 10 on start unchecked, so only the ten largest
                // categories show in the donut at first.
                var index = CategValues.IndexOf(valueView);
                var modIndex = index;
                while (modIndex >= colors.Count)
                {
                    modIndex -= colors.Count;
                }

                valueView.Color = colors[modIndex];
                if (index >= 10)
                {
                    valueView.Checked = false;
                }
                // The handler is attached after the initial Checked values are set, so setting up
                // the rows does not rebuild the chart once per row.
                valueView.CheckChanged += (s, e) =>
                {
                    updateCategChart();
                };
                valueView.RaiseAllPropertiesChanged();
            }

            sw.Stop();

            // One rebuild after all rows are ready; it also clears Loading.
            updateCategChart();


            this.RaisePropertyChanged(nameof(this.CategValues));
        }

        /// <summary>
        /// Called at the end of each load and on every row toggle. It is the only place that sets
        /// Loading back to false.
        /// </summary>
        private void updateCategChart() //reconstructs a char values entries depending on what values are shown/ hidden in view
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();


            // Taken into a list here, so the chart reading Entries on the UI thread never walks
            // CategValues while a reload clears or fills it.
            var entries = CategValues.Where(c => c.Checked).Select(v =>
            {
                // If a colour fails to parse, color keeps its default value, which is then
                // replaced with SKColor.Empty.
                SKColor color;
                SKColor.TryParse(v.Color, out color);
                if (color == default(SKColor))
                {
                    color = SKColor.Empty;
                }
                return new ChartEntry((float)(decimal)v.Value)
                {
                    Color = color,
                    };
            }).ToList();

            InvokeOnMainThread(() =>
            {
                ExpensePerCategoryChart.Entries = entries;
            });
            sw.Stop();

            Loading = false;
        }

    }
}
