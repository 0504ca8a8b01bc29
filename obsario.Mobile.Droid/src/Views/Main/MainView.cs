/*
 * Hosts the navigation drawer, an expandable list of menu groups and children from MainViewModel
 * under a bound header row; clicks run the view model's MenuItemSelected command and keep the
 * checked row in step with selectedMenuItem. Flat list rows count the header, each group row and
 * the children of expanded groups, so getRelativeGroupPosition turns a group index into a row for
 * every click, expand and collapse. The activity also asks for runtime permissions, passes
 * incoming share intents to AndroidHelper, and turns Back into closing the drawer, returning to
 * the start page or, on a second press within two seconds, leaving the app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Droid.Helpers;
using obsario.Mobile.Droid.Views.Referentiels;
using obsario.Mobile.Droid.Views.Validation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.WeakSubscription;
using static obsario.Mobile.Core.Helpers.CoreHelper;
using static obsario.Mobile.Core.ViewModels.Main.MainViewModel;
using static Android.Widget.ExpandableListView;

namespace obsario.Mobile.Droid.Views.Main
{
	[MvxActivityPresentation(ViewModelType = typeof(MainViewModel))]
	[IntentFilter(new[] { Intent.ActionSend, Intent.ActionSendMultiple },
		Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		DataMimeTypes = new[] { "application/pdf", "image/*" })]
	public class MainView : BaseFragmentActivityView<MainViewModel>
	{
		// Window in milliseconds within which a second Back press on the start page leaves the
		// app.
		private const int exitDelay = 2000;
		String[] permissions
		{
			get
			{
				var listPermissions = new List<string>
				{
					Android.Manifest.Permission.AccessNetworkState,
					Android.Manifest.Permission.Internet,
					Android.Manifest.Permission.Camera,
				};

				// Notifications
				if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Tiramisu)
				{
					listPermissions.Add(Android.Manifest.Permission.PostNotifications);
				}

				return listPermissions.ToArray();
			}
		}
		internal DrawerLayout drawer;
		ExpandableListView navList;
		MenuItem selectedMenuItem;

		protected override int ContentViewId => Resource.Layout.view_activity_main;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			drawer = FindViewById<DrawerLayout>(Resource.Id.drawerMain);

			var list = FindViewById<MvxExpandableListView>(Resource.Id.expandableListView);
			var headerView = this.BindingInflate(Resource.Layout.cell_drawer, null);

			// On older Android versions header views must be added before an adapter is set, so
			// the adapter is detached, the header added, then the same adapter set again.
			var adp = list.ExpandableListAdapter;
			list.SetAdapter(null);
			list.AddHeaderView(headerView);
			this.navList = list;
			list.SetAdapter(adp);

			navList.GroupClick += NavList_GroupClick;
			navList.ChildClick += NavList_ChildClick;
			navList.GroupExpand += NavList_GroupExpand;
			navList.GroupCollapse += NavList_GroupCollapse;

			// Checks the first row after the header, which is the first group.
			navList.SetItemChecked(navList.HeaderViewsCount, true);

			IDisposable initialSelectToken = null;
			// One-shot subscription: the first time MenuItems is non-null the first item becomes
			// the selection and the token unsubscribes itself.
			initialSelectToken = ViewModel.WeakSubscribe(() => ViewModel.MenuItems, (sender, args) =>
			{
				if (ViewModel.MenuItems == null)
				{
					return;
				}
				selectedMenuItem = ViewModel.MenuItems[0];
				initialSelectToken.Dispose();
				initialSelectToken = null;
			});

			// Ask for app permissions
			AndroidHelper.RequestPermissions(this, permissions, null, 12345);

			// Handles a send intent that started the activity; later ones arrive through
			// OnNewIntent.
			AndroidHelper.HandleIntent(Intent);
		}

		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);

			AndroidHelper.HandleIntent(intent);
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

			switch (requestCode)
			{
				case 54321:
					if (grantResults.Length == 1)
					{
					}
					break;
			}
		}

		void NavList_ChildClick(object sender, ChildClickEventArgs e)
		{
			// Only navigable items become the checked row; the others still run their command.
			onMenuItemSelected(ViewModel.MenuItems[e.GroupPosition].ElementAt(e.ChildPosition));
			if (ViewModel.MenuItems[e.GroupPosition].ElementAt(e.ChildPosition).Navigable)
			{
				// A child sits one row below its group row, so for header 1, group 0 and child 2
				// the row is 1 + 1 + 2 = 4.
				var groupPosition = getRelativeGroupPosition(e.GroupPosition);
				groupPosition++;

				navList.SetItemChecked(groupPosition + e.ChildPosition, true);
			}
		}
		void NavList_GroupClick(object sender, GroupClickEventArgs e)
		{
			var menu = ViewModel.MenuItems[e.GroupPosition];

			if (menu.HasChilds)
			{
				// A group with children is left unhandled so the list expands or collapses it.
				e.Handled = false;
				return;
			}
			onMenuItemSelected(ViewModel.MenuItems[e.GroupPosition]);

			if (ViewModel.MenuItems[e.GroupPosition].Navigable)
			{
				var groupPosition = getRelativeGroupPosition(e.GroupPosition);

				navList.SetItemChecked(groupPosition, true);
			}
		}
		void NavList_GroupCollapse(object sender, GroupCollapseEventArgs e)
		{
			ensureSelection();
		}

		void NavList_GroupExpand(object sender, GroupExpandEventArgs e)
		{
			ensureSelection();
		}
		// Expanding or collapsing shifts rows, so the checked row is recomputed from
		// selectedMenuItem: a top-level item checks its group row, a child checks its own row when
		// its group is open or the group row when it is closed.
		void ensureSelection()
		{
			var currentSelectedItem = ViewModel.MenuItems.FirstOrDefault(mi => mi == selectedMenuItem);

			if (currentSelectedItem != null)
			{
				var index = ViewModel.MenuItems.IndexOf(currentSelectedItem);
				navList.SetItemChecked(getRelativeGroupPosition(index), true);
			}
			else
			{
				for (int i = 0; i < ViewModel.MenuItems.Count; i++)
				{
					var mi = ViewModel.MenuItems[i];
					var currentSelectedChild = mi.FirstOrDefault(mi => mi == selectedMenuItem);
					if (currentSelectedChild != null)
					{
						var groupPosition = getRelativeGroupPosition(i);
						var childIndex = mi.ToList().IndexOf(currentSelectedChild);
						if (navList.IsGroupExpanded(i))
						{
							groupPosition += childIndex + 1;
						}
						navList.SetItemChecked(groupPosition, true);
						break;
					}
				}
			}
		}
		// Counts rows above a group: e.g. one header, group 0 expanded with 3 children and group 1
		// collapsed give 1 + (1 + 3) + 1 = 6 for group 2.
		int getRelativeGroupPosition(int groupPosition)
		{
			var res = navList.HeaderViewsCount;
			for (int i = 0; i < groupPosition; i++)
			{
				res++;
				if (navList.IsGroupExpanded(i))
				{
					res += ViewModel.MenuItems[i].Count();
				}
			}
			return res;
		}
		void onMenuItemSelected(MenuItem item)
		{
			if (drawer != null)
			{
				drawer.CloseDrawers();
			}
			if (item.Navigable)
			{
				selectedMenuItem = item;
			}

			// The command runs on a continuation after 150 ms, once the drawer has been told to
			// close.
			Task.Delay(150).ContinueWith(t =>
			{
				ViewModel.MenuItemSelected.Execute(item);
			});
		}

		// Starts exitDelay in the past so the first Back press always counts as a first press.
		int firstBackPressed = System.Environment.TickCount - exitDelay;
		public override void OnBackPressed()
		{
			try
			{
				if (drawer != null && drawer.IsDrawerOpen((int)GravityFlags.Start))
				{
					drawer.CloseDrawers();
				}
				else
				{
					if (CurrentFragmentType == mainViewType())
					{
						// E.g. a press at tick 10000 shows the toast; a second at 11500 fails
						// 12000 < 11500 and exits, while one at 12500 shows the toast again.
						if (firstBackPressed + exitDelay < System.Environment.TickCount)
						{
							firstBackPressed = System.Environment.TickCount;
							Toast.MakeText(this, MobileStrings("PRESS_BACK_AGAIN_TO_EXIT_APP"), ToastLength.Short).Show();
						}
						else
						{
							base.OnBackPressed();
							MoveTaskToBack(true);
						}
					}
					else
					{
						// Off the start page, Back goes to the start page and resets the checked
						// row and selection to the first item.
						ViewModel.NavigateToMainView.Execute();
						navList.SetItemChecked(navList.HeaderViewsCount, true);
						selectedMenuItem = ViewModel.MenuItems[0];
					}
				}
			}
			catch (Exception ex)
			{
				base.OnBackPressed();
				MoveTaskToBack(true);
			}
		}

		// Chooses the start page from the user's rights, checked in order, with the vehicle list
		// as the fallback.
		Type mainViewType()
		{
			if (CoreHelper.Context.Me.CanAddOBSARIO)
				return typeof(ReportListView);
			if (CoreHelper.Context.Me.Account.MissionOrderActivated == true && CoreHelper.Context.Me.CanAddMissionOrder && CoreHelper.Context.Me.AccountType == "AdvancedCorporate")
				return typeof(MissionOrderListView);
			if (CoreHelper.Context.Me.CanApprove && (CoreHelper.Context.Me.AccountType == "AdvancedCorporate" || CoreHelper.Context.Me.AccountType == "Corporate"))
				return typeof(ValidationView);

			return typeof(VehicleListView);
		}
	}
}
