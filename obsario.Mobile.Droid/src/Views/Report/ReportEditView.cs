/*
 * Shows one report's expenses for editing. OnCreate builds a vertical recycler with a header and
 * footer adapter, a pull-to-refresh layout with rounded top corners, an empty state with coloured
 * hint text and a scaled arm image, and MvvmCross bindings for visibility and camera button
 * gestures. While started, the activity follows the view model's Syncing and ShowNewMenu changes
 * and its tutorial requests, which place showcase overlays. Toolbar items, the up arrow and Back
 * run the view model's export, delete and save commands. CollapseViewScrollListener separately
 * moves a view upward, by changing its top margin, as a list scrolls.
 */
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX;
using MvvmCross.DroidX.RecyclerView;
using System;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using obsario.Mobile.Core.ViewModels.Report;
using obsario.Mobile.Droid.Helpers;
using telveTor.Droid.Showcase;
using telveTor.Droid.Util;
using telveTor.Droid.Widget;
using telveTor.MvvmCross.Droid.Widget;
using MvvmCross.Plugins.PictureChooser.Droid;
using obsario.Mobile.Core.Helpers;
using obsario.Resources;
using obsario.SharedConfiguration;
using AndroidX.Core.Text;
using Google.Android.Material.BottomAppBar;
using Task = System.Threading.Tasks.Task;
using Android.OS;
using System.ComponentModel;
using Android.Views.Animations;
using Android.Graphics;
using telveTor.Droid.Showcase.Targets;

namespace obsario.Mobile.Droid.Views.Report
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class ReportEditView : BaseToolbarActivity<ReportEditViewModel>
    {
        /// <summary>
        /// Adapter for the expense rows. Its HeaderCount is subtracted from adapter positions when
        /// a row is tapped.
        /// </summary>
        MvxHeaderFooterRecyclerAdapter expenseAdapter;

        /// <summary>
        /// Shown or hidden by ViewModel_PropertyChanged whenever Syncing changes.
        /// </summary>
        SyncIndicator si;
        /// <summary>
        /// Set only by the three-expense tutorial. Each export menu action hides it if it exists.
        /// </summary>
        telveTor.Droid.Showcase.ShowcaseView showcaseExport;

        MvxSwipeRefreshLayout refresher;
        /// <summary>
        /// Image in the empty state, redrawn by applyEmptyViewArm on each layout change once it has
        /// a width.
        /// </summary>
        private ImageView armView;

        protected override int ContentViewId { get => Resource.Layout.view_report_edit_new; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AndroidHelper.SetFabIcon(AndroidHelper.GetContentView(this), Resource.Id.actionFab, "md-photo-camera");

            var recyclerView = this.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view);
            recyclerView.HasFixedSize = true;
            var gridLayoutManager = new LinearLayoutManager(this);
            recyclerView.SetLayoutManager(gridLayoutManager);
            recyclerView.AddItemDecoration(new telveTor.Droid.Widget.SpaceItemDecoration(this, 0)
            {
                ListBottom = 120.ToPixel(this),
                ListTop = 8.ToPixel(this)
            });
            expenseAdapter = new MvxHeaderFooterRecyclerAdapter(this);
            recyclerView.Adapter = expenseAdapter;
            recyclerView.ChildViewAdded += RecyclerView_ChildViewAdded;
            // Stable ids come from each ExpenseItem's ID, so every item given to this adapter must
            // be an ExpenseItem or the cast throws.
            expenseAdapter.SetStableIdSelector(o => ((ExpenseItem)o).ID);
            refresher = this.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.refresher);
            refresher.SetColorSchemeResources(Android.Resource.Color.HoloOrangeDark, Android.Resource.Color.HoloBlueDark, Android.Resource.Color.HoloRedDark, Android.Resource.Color.HoloGreenDark);
            TypedArray styledAttributes = ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
            // Both values are read by index from the OBSARIOTheme_Base styleable, so reordering
            // that styleable changes what is read here.
            float topCornerRadius = styledAttributes.GetDimension(48, 0);
            Android.Graphics.Color primaryColor = styledAttributes.GetColor(41, Android.Graphics.Color.ParseColor("#FFFFFF"));
            styledAttributes.Recycle();
            // The rounded top corners use an outline provider and outline clipping, which need API
            // 21 or later. Older devices keep square corners.
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
            {
                refresher.OutlineProvider = new TopRoundedOutlineProvider(topCornerRadius);
                refresher.ClipToOutline = true;
            }

            si = this.FindViewById<SyncIndicator>(Resource.Id.syncindicator);
            // These are static settings on MvxPictureChooserTask, so they hold for every later
            // picture request in the process, not only for this screen.
            MvxPictureChooserTask.PictureMessage = CoreHelper.MobileStrings("CAMERA_HELP_TEXT");
            MvxPictureChooserTask.ProcessingText = this.Resources.GetString(Resource.String.PicProcessingText);
            MvxPictureChooserTask.OrientationPortraitText = this.Resources.GetString(Resource.String.DialogOrientationPortraitMessage);
            MvxPictureChooserTask.OrientationLandscapeText = this.Resources.GetString(Resource.String.DialogOrientationLandscapeMessage);
            MvxPictureChooserTask.DialogPermissionMessage = this.Resources.GetString(Resource.String.DialogPermissionMessage);


            // A clickable, focusable layout consumes touches itself instead of letting them pass
            // to views beneath it.
            FrameLayout emptyView = this.FindViewById<FrameLayout>(Resource.Id.main_layout);
            emptyView.Clickable = true;
            emptyView.Focusable = true;

            var noExpenseText = this.FindViewById<TextView>(Resource.Id.list_empty_text);
            var noexpensetext = MobileStrings.NO_EXPENSE;
            // Square brackets in NO_EXPENSE become bold text in the theme's primary colour, and
            // newlines become br tags. ToHexString gives the ARGB value in hex and Substring(2)
            // drops the first two characters, so an opaque 0xFF3366CC becomes the colour 3366cc.
            noexpensetext = noexpensetext.Replace("[", "<b><font color=\"#" + Java.Lang.Integer.ToHexString(primaryColor).Substring(2) + "\">").Replace("]", "</font></b>").Replace("\n", "<br>");
            // Compact mode parses the built HTML into spans, which are set as Spannable text.
            noExpenseText.SetText(HtmlCompat.FromHtml(noexpensetext, HtmlCompat.FromHtmlModeCompact), TextView.BufferType.Spannable);

            armView = this.FindViewById<ImageView>(Resource.Id.emptyViewArm);
            // armView is assigned here, before createBinding runs, because the binding set binds
            // its visibility.
            armView.LayoutChange += ArmView_LayoutChange;
            // The binding set is created on the UI thread, since it looks up views and sets their
            // visibility.
            createBinding();
        }

        private void ArmView_LayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            // A measured width is needed because applyEmptyViewArm creates a bitmap at the view's
            // size, and a bitmap cannot be zero wide.
            if (armView.Width != 0)
            {
                applyEmptyViewArm(armView);
            }
        }

        private void createBinding()
        {
            // No binding in this set takes effect until Apply runs at the end.
            var set = this.CreateBindingSet<ReportEditView, ReportEditViewModel>();

            var appFabNewExpensesMenu = this.FindViewById<BottomAppBar>(Resource.Id.new_expense_bottom_sheet_layout);
            // The bottom app bar, the arm image and the empty text all follow ShowNewExpense
            // through the Visibility converter, so they show and hide together.
            set.Bind(appFabNewExpensesMenu)
               .For(v => v.Visibility)
               .To(vm => vm.ShowNewExpense).WithConversion("Visibility");

            var addDocsFab = this.FindViewById<FloatingActionButton>(Resource.Id.actionFab);
            set.Bind(addDocsFab)
               .For(v => v.Visibility)
               .To(vm => vm.ShowOcr).WithConversion("Visibility");

            // A tap on the camera button runs AddOcrExpense, and a long press runs
            // ShowOcrPictureChoices.
            set.Bind(addDocsFab)
               .For(nameof(addDocsFab.Click))
               .To(vm => vm.AddOcrExpense);

            set.Bind(addDocsFab)
               .For(nameof(addDocsFab.LongClick))
               .To(vm => vm.ShowOcrPictureChoices);

            var emptyView = this.FindViewById<RelativeLayout>(Resource.Id.empty_list);
            set.Bind(emptyView)
               .For(v => v.Visibility)
               .To(vm => vm.ShowEmptyView).WithConversion("Visibility");


            set.Bind(armView)
               .For(v => v.Visibility)
               .To(vm => vm.ShowNewExpense).WithConversion("Visibility");

            var txtView = this.FindViewById<TextView>(Resource.Id.list_empty_text);
            set.Bind(txtView)
               .For(v => v.Visibility)
               .To(vm => vm.ShowNewExpense).WithConversion("Visibility");


            set.Apply();

        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty or null property name means that all properties changed, so the indicator
            // is refreshed in that case too.
            if (e.PropertyName == nameof(ReportEditViewModel.Syncing) || string.IsNullOrEmpty(e.PropertyName))
            {
                if (ViewModel.Syncing)
                {
                    this.si.Show();
                }
                else
                {
                    this.si.Hide();
                }
            }
            // When ShowNewMenu is on, the button switches to the add icon, turns 45 degrees over
            // 150 ms and disables pull-to-refresh. When it is off, the button returns to the
            // camera icon at 0 degrees and refresh is enabled again.
            if (e.PropertyName == nameof(ReportEditViewModel.ShowNewMenu))
            {
                var fab = this.FindViewById<FloatingActionButton>(Resource.Id.actionFab);
                AndroidHelper.SetFabIcon(AndroidHelper.GetContentView(this), Resource.Id.actionFab, !ViewModel.ShowNewMenu ? "md-photo-camera" : "md-add");
                refresher.Enabled = !ViewModel.ShowNewMenu;
                float angle = 0f;
                if (ViewModel.ShowNewMenu)
                    angle = 45f;
                fab.Animate()
                    .Rotation(angle)
                    .SetInterpolator(new DecelerateInterpolator(1f))
                    .SetDuration(150);
            }
        }

        private void RecyclerView_ChildViewAdded(object sender, ViewGroup.ChildViewAddedEventArgs e)
        {
            SwipeLayout swipeLayout = e.Child.FindViewById<SwipeLayout>(Resource.Id.swipe_layout);
            // Only children that contain a SwipeLayout get tap handling.
            if (swipeLayout == null) return;

            LinearLayout item_content = swipeLayout.FindViewById<LinearLayout>(Resource.Id.item_content);
            // SetOnClickListener replaces any earlier listener, so a row view that is added again
            // still has a single tap handler.
            item_content.SetOnClickListener(new OnClickListener(v =>
            {
                // A tap on a row that is open, or partly open, is ignored and does not select the
                // expense.
                if (swipeLayout.getOpenStatus() != SwipeLayout.Status.Close) return;

                var recyclerView = (MvxRecyclerView)sender;
                // The position is read when the row is tapped, so it reflects where the row sits
                // at that moment.
                int childAdapterPosition = recyclerView.GetChildAdapterPosition(e.Child);
                if (childAdapterPosition >= 0)
                {
                    try
                    {
                        // Adapter positions include header rows, so HeaderCount is subtracted:
                        // with one header, position 3 maps to item 2. An out-of-range index is
                        // caught and the tap does nothing.
                        var itemAt = recyclerView.Adapter.GetItem(childAdapterPosition - expenseAdapter.HeaderCount);
                        ViewModel.ExpenseSelected.Execute(itemAt);
                    }
                    catch (ArgumentOutOfRangeException) { }
                }
            }));
            LinearLayout editSwipe = swipeLayout.FindViewById<LinearLayout>(Resource.Id.edit);
            // Tapping the edit panel closes the swipe layout.
            editSwipe.Click += (s, ev) => swipeLayout.close();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Only a report type whose MasterType is "MissionOrders" gets menu_report. Other
            // types, and a null report type, get menu_report_no_mail.
            if (ViewModel.SelectedReportType?.MasterType == "MissionOrders")
                MenuInflater.Inflate(Resource.Menu.menu_report, menu);
            else
                MenuInflater.Inflate(Resource.Menu.menu_report_no_mail, menu);
            AndroidHelper.SetItemsIcon(menu, this);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Each export action first hides the export tutorial if it was created, then runs
                // its command.
                case Resource.Id.action_preview:
                    if (showcaseExport != null) showcaseExport.Hide();
                    ViewModel.Export.Execute();
                    break;
                case Resource.Id.action_export_mail:
                    if (showcaseExport != null) showcaseExport.Hide();
                    ViewModel.ExportMail.Execute();
                    break;
                case Resource.Id.action_export_xls:
                    if (showcaseExport != null) showcaseExport.Hide();
                    ViewModel.ExportXls.Execute();
                    break;
                case Resource.Id.action_export_rebillable:
                    if (showcaseExport != null) showcaseExport.Hide();
                    ViewModel.ExportRebillable.Execute();
                    break;
                case Resource.Id.action_delete:
                    ViewModel.Delete.Execute();
                    break;
                // The toolbar's up arrow runs Save instead of going through base, the same as
                // OnBackPressed.
                case Android.Resource.Id.Home:
                    ViewModel.Save.Execute();
                    break;
                default:
                    return base.OnOptionsItemSelected(item);
            }
            return true;
        }

        /// <summary>
        /// Handlers are attached here and removed in OnStop, so property and tutorial events reach
        /// this screen only while it is started.
        /// </summary>
        protected override void OnStart()
        {
            ViewModel.TutoRequested += ViewModel_TutoRequested;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;


            base.OnStart();
        }

        protected override void OnStop()
        {
            ViewModel.TutoRequested -= ViewModel_TutoRequested;
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;

            base.OnStop();
        }

        public override void OnGlobalLayout()
        {
            base.OnGlobalLayout();

            // The handler is removed before it is attached, so only one stays across layout passes.
            ImageView emptyView = this.FindViewById<ImageView>(Resource.Id.emptyViewArrow);
            emptyView.LayoutChange -= EmptyViewArrow_LayoutChange;
            emptyView.LayoutChange += EmptyViewArrow_LayoutChange;
        }

        private void EmptyViewArrow_LayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            ApplyEmptyViewEffect((ImageView)sender);
        }

        /// <summary>
        /// Scales bmp_ocr_add to a height taken from the view, between 100 dp and 150 dp, keeping
        /// its aspect ratio. It then crops the image to the view and draws it in the bottom-right
        /// corner of a bitmap the view's size. Example at 2 px per dp: a 400 x 600 source and a 180
        /// x 500 view give a height of min(max(200, 500), 300) = 300 and a width of 400 * 300 / 600
        /// = 200. The crop is 180 x 300, drawn at (0, 200).
        /// </summary>
        private void applyEmptyViewArm(ImageView armView)
        {
            Bitmap orig = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.bmp_ocr_add);
            int width = orig.Width;
            int height = orig.Height;
            int maxWidth = 150.ToPixel(this);
            int minHeightPx = 100.ToPixel(this);

            // The height is kept at least minHeightPx and at most maxWidth, both in pixels.
            height = Math.Min(Math.Max(minHeightPx, armView.Height), maxWidth);
            width = width * height / orig.Height;

            Bitmap resizedBmp = Bitmap.CreateScaledBitmap(orig, width, height, true); // To resize your bitmap

            width = Math.Min(resizedBmp.Width, armView.Width);
            height = Math.Min(resizedBmp.Height, armView.Height);
            Bitmap croppedBmp = Bitmap.CreateBitmap(resizedBmp, 0, 0, width, height);



            Bitmap viewBmp = Bitmap.CreateBitmap(armView.Width, armView.Height, orig.GetConfig());

            Canvas armCanvas = new Canvas(viewBmp);
            armCanvas.DrawBitmap(croppedBmp, viewBmp.Width - croppedBmp.Width, viewBmp.Height - croppedBmp.Height, null);
            // The intermediate bitmaps are disposed once drawing is done, and only viewBmp is
            // passed to the view.
            armCanvas.Dispose();
            resizedBmp.Dispose();
            orig.Dispose();
            croppedBmp.Dispose();

            armView.SetImageBitmap(viewBmp);
        }

        private void ViewModel_TutoRequested(object sender, ReportEditViewModel.TutoRequestEventArgs e)
        {
            // These options are shared by every tutorial kind below.
            ShowcaseView.ConfigOptions co = new ShowcaseView.ConfigOptions();
            co.HideOnClickOutside = true;
            co.Block = true;
            co.DrawHoleEffect = false;
            if (e.IsTutoAdvancePayment)
            {
                var txtIk = this.FindViewById<TextView>(Resource.Id.reportEditDailyExpenseIKValue);
                if (txtIk != null)
                {
                    // This waits 50 ms on the calling thread before placing the showcase on the IK
                    // value. A later tap on that value hides the showcase.
                    Task.Delay(50).Wait();
                    var showcaseAdvance = ShowcaseView.InsertShowcaseView(new ViewTarget(txtIk), this, Resource.Layout.showcase_mail, co);
                    showcaseAdvance.ScaleMultiplier = 0.6f;
                    txtIk.Click += (s, el) =>
                    {
                        if (showcaseAdvance.IsShown) showcaseAdvance.Hide();
                    };
                }
            }
            else
            {
                // In this branch IsTutoAdvancePayment is already false, so the switch runs
                // whenever no expense is pending. One expense points the showcase at the list,
                // three at the export toolbar item, and any other count shows nothing.
                if (!e.IsTutoExpensePending && !e.IsTutoAdvancePayment)
                    switch (e.ExpenseCount)
                    {
                        case 1:
                            ShowcaseView.InsertShowcaseView(new ViewTarget(this.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view)), this, Resource.Layout.showcase_export, co).SetShowcase(null);
                            break;
                        case 3:
                            View exportView = this.toolbar.FindViewById(Resource.Id.action_export);
                            showcaseExport = ShowcaseView.InsertShowcaseView(new ViewTarget(exportView), this, Resource.Layout.showcase_export_return, co);
                            showcaseExport.ScaleMultiplier = 0.6f;
                            break;
                    }
                else if (e.IsTutoExpensePending)
                {
                    // The pending-expense message is used as a format string and filled with the
                    // mail import username once the showcase layout is inflated.
                    co.OnContentViewInflated = (v) =>
                    {
                        var txt = v.FindViewById<TextView>(Resource.Id.li_message);
                        txt.Text = string.Format(txt.Text, GlobalSettings.Instance.MailImportExpenses.Username);
                    };
                    var showcaseExpenseInfo = ShowcaseView.InsertShowcaseView(new ViewTarget(Resource.Id.ll_general_infos, this), this, Resource.Layout.showcase_expense_pending, co);
                    showcaseExpenseInfo.ScaleMultiplier = 0.6f;
                    var generalInfoView = this.FindViewById<FrameLayout>(Resource.Id.ll_general_infos);
                    generalInfoView.Click += (s, el) =>
                    {
                        if (showcaseExpenseInfo.IsShown) showcaseExpenseInfo.Hide();
                    };
                }
            }
        }

        /// <summary>
        /// Back runs Save and does not call base, so this override does not finish the activity by
        /// itself.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.Save.Execute();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removes the arm image's layout handler added in OnCreate.
            this.armView.LayoutChange -= ArmView_LayoutChange;
        }

    }


    /// <summary>
    /// Slides a view upward by lowering its top margin as the list scrolls, down to minus the
    /// view's height. The original margin comes back when the list reaches the top.
    /// </summary>
    public class CollapseViewScrollListener : RecyclerView.OnScrollListener
    {
        private readonly View view;
        private readonly ViewGroup.MarginLayoutParams lp;
        private readonly int baseTopMargin;
        private readonly int threshold;
        private float movedOffset = 0;
        private float lastDy = 0;

        public CollapseViewScrollListener(View view)
        {
            this.view = view;
            // The view's layout params must be MarginLayoutParams. The same instance is edited and
            // reassigned on each scroll, which requests a new layout.
            lp = (ViewGroup.MarginLayoutParams)view.LayoutParameters;
            baseTopMargin = lp.TopMargin;
            // With threshold at 0, the minimum-distance test in OnScrolled never skips an event,
            // since Math.Abs(dy) is never below 0.
            threshold = 0;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
            if (newState == RecyclerView.ScrollStateIdle)
            {
                // When scrolling stops, the remembered direction is cleared, so the next scroll
                // starts from rest.
                movedOffset = 0;
                lastDy = 0;
            }
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            // Until the view is measured its height is 0, so the clamp would hold the margin at 0;
            // the listener waits instead.
            if (view.Height == 0)
            {
                return;
            }

            // An event that reverses direction only records dy and is skipped. From rest lastDy is
            // 0, so a first event with dy > 0 is skipped and the next one moves the view.
            if (lastDy > 0 && dy <= 0 || lastDy <= 0 && dy > 0 || Math.Abs(dy) < threshold)
            {
                lastDy = dy;
                return;
            }
            lastDy = dy;

            int curScroll = recyclerView.ComputeVerticalScrollOffset();
            if (curScroll == 0)
            {
                lp.TopMargin = baseTopMargin;
                view.LayoutParameters = lp;
                return;
            }

            // Dividing by -1 negates the value. With a scroll offset of 120, a base margin of 16
            // and a view height of 80, the margin would be -104, which is clamped to -80, so the
            // view moves up at most its own height.
            int newTopMargin = curScroll / -1 + baseTopMargin;
            if (newTopMargin < view.Height / -1)
            {
                newTopMargin = view.Height / -1;
            }

            movedOffset = movedOffset + lp.TopMargin - newTopMargin;
            lp.TopMargin = newTopMargin;

            view.LayoutParameters = lp;
        }
    }
}
