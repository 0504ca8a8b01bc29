/*
 * Models one issued card for UI binding. The Status and Type strings drive computed flags that
 * gate card actions, and they also choose the card images and text colors. Setting Status raises
 * change notifications for the flags that derive from it. MyCardLimitsViewModel turns an
 * IssuedCardLimitsModel into MyCardLimit rows with formatted amounts. Each row derives a progress
 * fraction and a color band from its used-to-limit ratio.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Commands;

using obsario.Model;
using obsario.Mobile.Core.Helpers;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    public class MyCardItem : obsarioModel
    {
        public AdyenSecureHandler AdyenSecureHandler { get; set; }
        public int Id { get; set; }
        public string ExternalId { get; set; }
        public int BalanceAccountId { get; set; }
        public string Type { get; set; }
        public string TypeFormat { get; set; }

        string status;
        public string Status
		{
			get
			{
                return status;
            }
            set
            {
                // Notifications fire only on an actual change. Besides Status itself, the setter
                // raises CanSuspend, CanFirstActivate, IsSuspended, CanRevealPan and CanRevealPin
                // so that bound views re-read those flags.
                if (status != value)
                {
                    status = value;
                    RaisePropertyChanged(() => Status);
                    RaisePropertyChanged(() => CanSuspend);
                    RaisePropertyChanged(() => CanFirstActivate);
                    RaisePropertyChanged(() => IsSuspended);
                    RaisePropertyChanged(() => CanRevealPan);
                    RaisePropertyChanged(() => CanRevealPin);
                }
            }
		}
        string lastFour;
        public string LastFour 
        { 
            get
            {
                return lastFour;
            }
			set
            {
				if (lastFour != value)
				{
					lastFour = value;
					RaisePropertyChanged(() => LastFour);
				}
			}
        }

        public MvvmCross.Commands.IMvxAsyncCommand RevealPan { get; set; }
        public ICommand HidePan { get; set; }
        public ICommand CopyPan { get; set; }

        public CardReveal CardReveal { get; set; }
        public string Pan { get; set; }

        public string BackgroundImageFront
		{
			get
			{
                string image;
				// Any type not listed, including null, falls to the default and gets the physical
				// image.
				switch (Type)
				{
                    case "Virtual":
                        image = "virtual_card";
                        break;
                    case "VirtualUnique":
                        image = "one_time_virtual_card";
                            break;
                    case "Physical":
                        image = "physical_card";
                            break;
                    default:
                        image = "physical_card";
                        break;
                }
                return image;
			}
		}
        public string BackgroundImageBack
        {
            get
            {
                // The back image name is the front name plus a suffix, so "virtual_card" becomes
                // "virtual_card_back".
                return BackgroundImageFront + "_back";
            }
        }

        public string CurrencySymbol { get; set; }
		public bool AllowInternet { get; set; }
		public bool Has3DSecureAlert { get; set; }

        public bool CanBeConfiguredWithActivation
        {
            get
            {
                // GetValueOrDefault turns a null AuthenticationConfigured into false, so an
                // unknown state counts as not yet configured.
                return !AuthenticationConfigured.GetValueOrDefault() && AllowInternet && Status == "Ordered" && Type == "Physical";
            }
        }
        public bool CanFirstActivate
        {
			get
			{
                // A physical card only needs to be "Ordered". Both virtual types need to be
                // "Created" and also need AllowInternet.
                return (Status == "Ordered" && Type == "Physical") || 
					(Status == "Created" && (Type == "Virtual" || Type == "VirtualUnique") && AllowInternet);
            }
        }

        public bool CanSuspend
        {
			get
			{
                return Status == "Activated";
            }
		}
        public bool IsSuspended
        {
			get
			{
                return Status == "Suspended";
            }
		}

        public bool CanRevealPan
        {
			get
			{
                return Status == "Activated";
            }
		}

        public bool CanRevealPin
        {
            get
            {
                return Status == "Activated" && Type == "Physical";
            }
        }

        private bool hasRevealPan;
        public bool HasRevealPan
        {
            get
            {
                return hasRevealPan;
            }
            set
            {
                if (hasRevealPan != value)
                {
                    hasRevealPan = value;
                    // CardReveal is raised as well, so bindings that show reveal data refresh when
                    // the flag flips.
                    RaisePropertyChanged(() => HasRevealPan);
                    RaisePropertyChanged(() => CardReveal);
                }
            }
        }

        public bool? AuthenticationConfigured { get; set; }
		public bool IsConfigured
		{
			get
			{
                // Comparing with true makes a null AuthenticationConfigured count as not
                // configured.
                return AuthenticationConfigured == true && AllowInternet && (Status == "Activated" || Status == "Suspended");
            }
		}

        public string TextColor
        {
            get
            {
                string color;
                // Only "VirtualUnique" differs here, taking white text. Every other type, known or
                // not, uses the primary color.
                switch (Type)
                {
                    case "Virtual":
                        color = CoreHelper.ColorPrimary;
                        break;
                    case "VirtualUnique":
                        color = CoreHelper.ColorWhite;
                        break;
                    case "Physical":
                        color = CoreHelper.ColorPrimary;
                        break;
                    default:
                        color = CoreHelper.ColorPrimary;
                        break;
                }
                return color;
            }
        }

        public string SecondaryTextColor
        {
            get
            {
                string color;
                // "VirtualUnique" again stands apart with black secondary text. All other types
                // use gray.
                switch (Type)
                {
                    case "Virtual":
                        color = CoreHelper.ColorGray;
                        break;
                    case "VirtualUnique":
                        color = CoreHelper.ColorBlack;
                        break;
                    case "Physical":
                        color = CoreHelper.ColorGray;
                        break;
                    default:
                        color = CoreHelper.ColorGray;
                        break;
                }
                return color;
            }
        }

        public bool AllowChangeLimit { get; set; }

        public bool CanIncreaseLimits
        {
            get
            {
                // Any status other than "Expired" or "Closed", including null, passes this check.
                return AllowChangeLimit && Status != "Expired" && Status != "Closed";
            }
		}

        public bool DisplayLimits
		{
			get
			{
                string type = Type;
                // "VirtualUnique" and any unrecognised type show no limits.
                return type == "Physical" || type == "Virtual";
            }
        }
		public MyCardLimitsViewModel Limits { get; set; }

		public int? PaymentMethodID { get; set; }
		public string PaymentMethodName { get; set; }
	}

	public class MyCardLimit
	{
		public decimal Used { get; set; }
		public string UsedFormat { get; set; }
		public decimal Limit { get; set; }
		public string LimitFormat { get; set; }
		public string Color { get { return getLimitColor(); } }
		/// <summary>
		/// A Limit of zero or less gives 0. Otherwise the result is Used / Limit, for example 150 /
		/// 200 = 0.75. Used above Limit gives a value over 1.
		/// </summary>
		public float Progress { get { return Limit > 0 ? (float)(Used / Limit) : 0; } }
		public string TradCode { get; set; }

		private string getLimitColor()
		{
			// A zero Limit is treated as ratio 1, which lands in the danger band. For Limit 200:
			// Used 140 gives 0.7 (success), Used 150 gives 0.75 (warning), and Used 180 gives 0.9
			// (danger).
			var ratio = Limit != 0 ? Convert.ToDouble(Used / Limit) : 1;
			if (ratio < 0.75)
			{
				return CoreHelper.ColorSuccess;
			}
			else if (ratio < 0.9)
			{
				return CoreHelper.ColorWarning;
			}
			else
			{
				return CoreHelper.ColorDanger;
			}
		}
	}

	public class MyCardLimitsViewModel : BaseViewModel
	{
		[ZendaNoFramework.InjectField]
		private In2fContext context;

		[ZendaNoFramework.InjectField]
		private obsario.Provider.ConnectedUser connectedUser;

        public string LastTransactionLabel { get; set; }
        public decimal? LastTransactionAmount { get; set; }
        public string LastTransactionCurrencySymbol { get; set; }
        public DateTime? LastTransactionDate { get; set; }

        public MyCardLimitsViewModel(IssuedCardLimitsModel limits)
		{
            // The symbol must be stored before any createCardLimit call, because formatAmount
            // reads this field.
            currencySymbol = limits.Sigle;
            LastTransactionLabel = limits.LastTransactionLabel;
            LastTransactionAmount = limits.LastTransactionAmount;
            LastTransactionCurrencySymbol = limits.LastTransactionDeviseSigle;
            LastTransactionDate = limits.LastTransactionDate;

            var limitList = new System.Collections.ObjectModel.ObservableCollection<MyCardLimit>();
            // The monthly row is always added and comes first. Weekly and then daily rows are
            // added only when their limit is greater than zero. A null limit compares false, so
            // reading .Value inside each branch cannot hit null.
            var monthlyLimit = createCardLimit(limits.MonthlyUsed, limits.MonthlyLimit, "MONTHLY_LIMIT");
            limitList.Add(monthlyLimit);
            if (limits.WeeklyLimit > 0)
            {
                var weeklyLimit = createCardLimit(limits.WeeklyUsed, limits.WeeklyLimit.Value, "WEEKLY_LIMIT");
                limitList.Add(weeklyLimit);
            }

            if (limits.DailyLimit > 0)
            {
                var dailyLimit = createCardLimit(limits.DailyUsed, limits.DailyLimit.Value, "DAILY_LIMIT");
                limitList.Add(dailyLimit);
            }

            LimitList = limitList;
		}

		private MyCardLimit createCardLimit(decimal used, decimal limit, string tradCode)
		{
			// A whole used amount such as 120 formats with "F0" as "120". A fractional one such as
			// 120.5 uses "0.00" and shows "120.50". Limits always use "F0", so a fractional limit
			// is shown rounded.
			var usedFormat = used % 1 == 0 ? "F0" : "0.00";
			return new MyCardLimit()
			{
				Used = used,
				UsedFormat = formatAmount(used, usedFormat),
				Limit = limit,
				LimitFormat = formatAmount(limit, "F0"),
				TradCode= tradCode
			};
		}

		string currencySymbol;
		private string formatAmount(decimal? amount, string format = "F0")
		{
			// The constructor reaches this method through createCardLimit, so context and
			// connectedUser must already be populated when the constructor runs. The currency
			// position comes from the connected user, while the symbol comes from the limits
			// model.
			return context.FormatAmount(connectedUser.CurrencyBeforeAmount, amount, currencySymbol, false, "Default", format);
		}

		public System.Collections.ObjectModel.ObservableCollection<MyCardLimit> LimitList { get; set; }
	}
}
