/*
 * Maps vehicle, user, favourite-trip, expense and expense-category data between model classes and
 * the entity classes in DbEntities, and clones several model types into fresh instances. Methods
 * that take a destination overwrite its fields in place and return silently when either argument
 * is null. Methods that return a value build a new object and give null for null input. Nested
 * collections are handed to list mappers that convert item by item, and a null collection stays
 * null instead of becoming empty. Some string fields of an expense are parsed into numbers on the
 * way to a template, so that path can throw where the others only copy.
 */
using System.Collections.Generic;
using System.Linq;
using obsario.Mobile.Provider.DbEntities;
using obsario.Model;
using obsario.Model.Enum;


#nullable disable
namespace obsario.Mobile.Provider.AutoMapper
{
    public partial class SourceMapper
    {
        /// <summary>
        /// Copies every field of one VehiculeModel into another existing instance, so the caller
        /// keeps its own object reference while receiving new values. Scalar and string fields are
        /// assigned directly, while the three collections are rebuilt through list mappers.
        /// </summary>
        public void MapToVehiculeModel(VehiculeModel source, VehiculeModel destination)
        {
            // A null on either side ends the call with no exception and leaves destination exactly
            // as it was, so a caller cannot tell a skipped mapping from a completed one.
            if (source == null || destination == null)
            {
                return;
            }

            // Both branches of the null test yield what source holds, so a null photo stays null
            // on the destination; the same form is used for the other reference fields in this
            // file.
            destination.CarteGrisePhoto = source.CarteGrisePhoto is null ? null : source.CarteGrisePhoto;
            destination.CompanyID = source.CompanyID;
            destination.CreationDate = source.CreationDate;
            destination.CreationUserID = source.CreationUserID;
            destination.Deleted = source.Deleted;
            destination.ID = source.ID;
            destination.Immatriculation = source.Immatriculation is null ? null : source.Immatriculation;
            destination.IndemniteDeviseID = source.IndemniteDeviseID;
            destination.IndemniteKm = source.IndemniteKm;
            destination.IsValidatedAccounting = source.IsValidatedAccounting;
            destination.IsVehiculeLoan = source.IsVehiculeLoan;
            destination.IsVehiculePerso = source.IsVehiculePerso;
            destination.IsVehiculeRental = source.IsVehiculeRental;
            destination.LastModificationDate = source.LastModificationDate;
            destination.Marque = source.Marque is null ? null : source.Marque;
            destination.Modele = source.Modele is null ? null : source.Modele;
            destination.NbChevaux = source.NbChevaux;
            destination.RestreintGrantings = source.RestreintGrantings;
            destination.TypeRemboursement = source.TypeRemboursement is null ? null : source.TypeRemboursement;
            destination.UniqueID = source.UniqueID is null ? null : source.UniqueID;
            destination.VehiculeBaremKmID = source.VehiculeBaremKmID;
            destination.VehiculeClassificationID = source.VehiculeClassificationID;
            destination.VehiculeFuelID = source.VehiculeFuelID;
            destination.VehiculePersoNbKmInit = source.VehiculePersoNbKmInit;
            destination.VehiculePersoPeriodeInit = source.VehiculePersoPeriodeInit;
            destination.VehiculeTypeID = source.VehiculeTypeID;
            // Grantings are rebuilt as new GrantingsModel objects by MapToListOfGrantingsModel, so
            // later edits to an item on destination do not reach the source's items. A null list
            // overwrites destination's list with null rather than an empty list.
            destination.Grantings =
                source.Grantings != null ? MapToListOfGrantingsModel(source.Grantings) : null;
            // Documents and statuses go through their own list mappers; as with Grantings, a null
            // source collection replaces whatever destination held with null.
            destination.VehiculeDocuments =
                source.VehiculeDocuments != null ? MapToListOfVehiculeDocumentModel(source.VehiculeDocuments) : null;
            destination.VehicleStatus =
                source.VehicleStatus != null ? MapToListOfVehiculeStatusModel(source.VehicleStatus) : null;
        }

        /// <summary>
        /// Writes a VehiculeModel onto an existing Vehicule entity. Only scalar and string fields
        /// are set; the model's Grantings, VehiculeDocuments and VehicleStatus collections are not
        /// carried over by this method.
        /// </summary>
        public void MapToVehicule(VehiculeModel source, obsario.Mobile.Provider.DbEntities.Vehicule destination)
        {
            // Null on either side returns with no exception and no fields written.
            if (source == null || destination == null)
            {
                return;
            }

            // The identifiers are overwritten too, so the entity ends up with the model's ID and
            // UniqueID even if it was loaded for a different record.
            destination.ID = source.ID;
            destination.UniqueID = source.UniqueID is null ? null : source.UniqueID;
            destination.Marque = source.Marque is null ? null : source.Marque;
            destination.Modele = source.Modele is null ? null : source.Modele;
            destination.Immatriculation = source.Immatriculation is null ? null : source.Immatriculation;
            destination.NbChevaux = source.NbChevaux;
            destination.IndemniteKm = source.IndemniteKm;
            destination.Deleted = source.Deleted;
            destination.LastModificationDate = source.LastModificationDate;
            destination.CreationDate = source.CreationDate;
            destination.IsValidatedAccounting = source.IsValidatedAccounting;
            destination.CarteGrisePhoto = source.CarteGrisePhoto is null ? null : source.CarteGrisePhoto;
            destination.TypeRemboursement = source.TypeRemboursement is null ? null : source.TypeRemboursement;
            destination.VehiculeBaremKmID = source.VehiculeBaremKmID;
            destination.VehiculePersoNbKmInit = source.VehiculePersoNbKmInit;
            destination.VehiculePersoPeriodeInit = source.VehiculePersoPeriodeInit;
            destination.RestreintGrantings = source.RestreintGrantings;
            destination.IsVehiculePerso = source.IsVehiculePerso;
            destination.IsVehiculeLoan = source.IsVehiculeLoan;
            destination.IsVehiculeRental = source.IsVehiculeRental;
            destination.VehiculeClassificationID = source.VehiculeClassificationID;
            destination.VehiculeTypeID = source.VehiculeTypeID;
            destination.VehiculeFuelID = source.VehiculeFuelID;
            destination.CreationUserID = source.CreationUserID;
            destination.IndemniteDeviseID = source.IndemniteDeviseID;
            destination.CompanyID = source.CompanyID;
        }

        /// <summary>
        /// Fills an existing UserSave entity from a UserModel, field by field. Most fields are
        /// assigned whatever they hold, including null, but three nullable IDs follow a
        /// keep-on-null rule.
        /// </summary>
        public void MapToUserSave(UserModel source, obsario.Mobile.Provider.DbEntities.UserSave destination)
        {
            // Null on either side returns with no exception and leaves the entity unchanged.
            if (source == null || destination == null)
            {
                return;
            }

            destination.AccountID = source.AccountID;
            destination.UniqueID = source.UniqueID is null ? null : source.UniqueID;
            destination.Name = source.Name is null ? null : source.Name;
            destination.Deleted = source.Deleted;
            destination.ID = source.ID;
            // A nullable ID is copied only when it has a value. When source.ManagerID is null the
            // destination keeps its earlier value, so a destination ManagerID of 5 stays 5 rather
            // than being cleared. String fields behave differently: a null source string does
            // overwrite with null.
            if (source.ManagerID.HasValue)
            {
                destination.ManagerID = source.ManagerID.Value;
            }

            // Same keep-on-null rule for CompanyID: a null source company leaves the destination's
            // previous CompanyID in place.
            if (source.CompanyID.HasValue)
            {
                destination.CompanyID = source.CompanyID.Value;
            }

            destination.Password = source.Password is null ? null : source.Password;
            destination.SecuritySalt = source.SecuritySalt is null ? null : source.SecuritySalt;
            destination.RoleID = source.RoleID;
            destination.UserProfileID = source.UserProfileID;
            // DefaultExpenseReportTypeID also keeps its old value when the source has none,
            // whereas DefaultCostCenterID and DateFormatID further down are assigned directly
            // whatever they hold.
            if (source.DefaultExpenseReportTypeID.HasValue)
            {
                destination.DefaultExpenseReportTypeID = source.DefaultExpenseReportTypeID.Value;
            }

            destination.Mail = source.Mail is null ? null : source.Mail;
            destination.FirstName = source.FirstName is null ? null : source.FirstName;
            destination.LastName = source.LastName is null ? null : source.LastName;
            destination.PhoneNumberMobile = source.PhoneNumberMobile is null ? null : source.PhoneNumberMobile;
            destination.PhoneNumberPro = source.PhoneNumberPro is null ? null : source.PhoneNumberPro;
            destination.Culture = source.Culture is null ? null : source.Culture;
            destination.State = source.State is null ? null : source.State;
            destination.LastAccessTime = source.LastAccessTime;
            destination.DeviseID = source.DeviseID;
            destination.VolumeMeasureIsLiter = source.VolumeMeasureIsLiter;
            destination.DistanceMeasureIsKm = source.DistanceMeasureIsKm;
            destination.JobTitle = source.JobTitle is null ? null : source.JobTitle;
            destination.ApprovalExempted = source.ApprovalExempted;
            destination.EmployeeNumber = source.EmployeeNumber is null ? null : source.EmployeeNumber;
            destination.GotTicketRestaurant = source.GotTicketRestaurant;
            destination.GotCompanyCard = source.GotCompanyCard;
            destination.CanCreatePersonnalCar = source.CanCreatePersonnalCar;
            destination.PersonnalCarHaveToBeapproved = source.PersonnalCarHaveToBeapproved;
            destination.RemoveHomeWorkDistance = source.RemoveHomeWorkDistance;
            destination.HomeWorkDistance = source.HomeWorkDistance;
            destination.SwiftOrBic = source.SwiftOrBic is null ? null : source.SwiftOrBic;
            destination.BankName = source.BankName is null ? null : source.BankName;
            destination.RoutingNumber = source.RoutingNumber is null ? null : source.RoutingNumber;
            destination.AccountNumber = source.AccountNumber is null ? null : source.AccountNumber;
            destination.CreationDate = source.CreationDate;
            destination.ActivationDate = source.ActivationDate;
            destination.EmailWhenNDFSubmited = source.EmailWhenNDFSubmited;
            destination.EmailWhenManagerApproves = source.EmailWhenManagerApproves;
            destination.EmailWhenManagerRejects = source.EmailWhenManagerRejects;
            destination.EmailWhenNDFPayed = source.EmailWhenNDFPayed;
            destination.EmailWhenNeedToApproveNDF = source.EmailWhenNeedToApproveNDF;
            destination.EmailWhenNeedToVerifyNDF = source.EmailWhenNeedToVerifyNDF;
            destination.EmailWhenNeedToAccountNDF = source.EmailWhenNeedToAccountNDF;
            destination.PreFillCurrency = source.PreFillCurrency;
            destination.DefaultCostCenterID = source.DefaultCostCenterID;
            destination.DateFormatID = source.DateFormatID;
            destination.CurrencyBeforeAmount = source.CurrencyBeforeAmount;
            destination.DefaultReceiptSize = source.DefaultReceiptSize is null ? null : source.DefaultReceiptSize;
            destination.CanRaiseLimits = source.CanRaiseLimits;
            destination.AvatarID = source.AvatarID is null ? null : source.AvatarID;
            destination.HomeAddress = source.HomeAddress is null ? null : source.HomeAddress;
            destination.HomeLat = source.HomeLat;
            destination.HomeLng = source.HomeLng;
            destination.WorkAddress = source.WorkAddress is null ? null : source.WorkAddress;
            destination.WorkLat = source.WorkLat;
            destination.WorkLng = source.WorkLng;
            destination.AccountingAuxiliaryAccount =
                source.AccountingAuxiliaryAccount is null ? null : source.AccountingAuxiliaryAccount;
            destination.GotProPayment = source.GotProPayment;
            destination.CPAccountForProNonReimbursable = source.CPAccountForProNonReimbursable is null
                ? null
                : source.CPAccountForProNonReimbursable;
            destination.InvalidMail = source.InvalidMail;
            destination.NeedPasswordReset = source.NeedPasswordReset;
            destination.GeneratedMail = source.GeneratedMail;
            destination.Login = source.Login is null ? null : source.Login;
            destination.CanDefineHisAnalytics = source.CanDefineHisAnalytics is null ? null : source.CanDefineHisAnalytics;
            destination.VolumeMeasureUnit = source.VolumeMeasureUnit is null ? null : source.VolumeMeasureUnit;
            destination.GalratixID = source.GalratixID;
            destination.TaxpayerIdentificationNumber = source.TaxpayerIdentificationNumber is null
                ? null
                : source.TaxpayerIdentificationNumber;
            destination.RefundType = source.RefundType is null ? null : source.RefundType;
            destination.HomePlaceID = source.HomePlaceID is null ? null : source.HomePlaceID;
            destination.WorkPlaceID = source.WorkPlaceID is null ? null : source.WorkPlaceID;
            destination.CanRaiseLimitAmountCards = source.CanRaiseLimitAmountCards;
            destination.MaxLimitAmountCards = source.MaxLimitAmountCards;
        }

        /// <summary>
        /// Overwrites an existing FavTrip entity from its model, identifiers and owner UserID
        /// included, so the entity takes on the model's identity.
        /// </summary>
        public void MapToFavTrip(FavTripModel source, FavTrip destination)
        {
            // Null on either side returns with no exception and no fields written.
            if (source == null || destination == null)
            {
                return;
            }

            destination.ID = source.ID;
            destination.Name = source.Name is null ? null : source.Name;
            destination.Departure = source.Departure is null ? null : source.Departure;
            destination.Arrival = source.Arrival is null ? null : source.Arrival;
            destination.Distance = source.Distance;
            destination.CreationDate = source.CreationDate;
            destination.LastModificationDate = source.LastModificationDate;
            destination.Deleted = source.Deleted;
            destination.UniqueID = source.UniqueID is null ? null : source.UniqueID;
            destination.UserID = source.UserID;
            destination.Source = source.Source;
            destination.DocumentID = source.DocumentID is null ? null : source.DocumentID;
        }

        /// <summary>
        /// Pulls only the travel details of an Expense (plane, train, rental car, hotel nights)
        /// into a new analytics model, together with ExpenseReportID so the result can be tied back
        /// to its report. Amounts, dates and other expense fields are not carried.
        /// </summary>
        public ExpenseMissionOrderAnalyticsModel MapToExpenseMissionOrderAnalyticsModel(Expense model)
        {
            // A null expense gives a null result, not an empty model.
            if (model == null)
            {
                return null;
            }

            return new ExpenseMissionOrderAnalyticsModel()
            {
                PlaneArrival = model.PlaneArrival is null ? null : model.PlaneArrival,
                PlaneArrivalTime = model.PlaneArrivalTime is null ? null : model.PlaneArrivalTime,
                PlaneCompany = model.PlaneCompany is null ? null : model.PlaneCompany,
                PlaneDeparture = model.PlaneDeparture is null ? null : model.PlaneDeparture,
                PlaneDepartureTime = model.PlaneDepartureTime is null ? null : model.PlaneDepartureTime,
                PlaneFlightNumber = model.PlaneFlightNumber is null ? null : model.PlaneFlightNumber,
                HotelNights = model.HotelNights is null ? null : model.HotelNights,
                RentalCarArrival = model.RentalCarArrival is null ? null : model.RentalCarArrival,
                RentalCarArrivalTime = model.RentalCarArrivalTime is null ? null : model.RentalCarArrivalTime,
                RentalCarBrand = model.RentalCarBrand is null ? null : model.RentalCarBrand,
                RentalCarCompany = model.RentalCarCompany is null ? null : model.RentalCarCompany,
                RentalCarDeparture = model.RentalCarDeparture is null ? null : model.RentalCarDeparture,
                RentalCarDepartureTime = model.RentalCarDepartureTime is null ? null : model.RentalCarDepartureTime,
                RentalCarModel = model.RentalCarModel is null ? null : model.RentalCarModel,
                TrainArrival = model.TrainArrival is null ? null : model.TrainArrival,
                TrainArrivalTime = model.TrainArrivalTime is null ? null : model.TrainArrivalTime,
                TrainDeparture = model.TrainDeparture is null ? null : model.TrainDeparture,
                TrainDepartureTime = model.TrainDepartureTime is null ? null : model.TrainDepartureTime,
                TrainNumber = model.TrainNumber is null ? null : model.TrainNumber,
                ExpenseReportID = model.ExpenseReportID
            };
        }

        /// <summary>
        /// Turns an ExpenseModel into a new CreateExpenseTemplate. Most fields are copied as they
        /// are, but four text fields are parsed into numbers, so this method can throw on bad
        /// input, and no ID or UniqueID of the source expense is set on the template.
        /// </summary>
        public obsario.Model.Models.CreateExpenseTemplate MapToCreateExpenseTemplate(ExpenseModel source)
        {
            // A null expense gives a null template before any parsing is attempted.
            if (source == null)
            {
                return null;
            }

            var model = new obsario.Model.Models.CreateExpenseTemplate();
            model.AmountTTC = source.AmountTTC;
            model.ExpenseDate = source.ExpenseDate;
            model.DeviseID = source.DeviseID;
            model.Description = source.Description is null ? null : source.Description;
            model.Comment = source.Comment is null ? null : source.Comment;
            model.IsRebillable = source.IsRebillable;
            model.IsReimbursable = source.IsReimbursable;
            model.AccountingAccount = source.AccountingAccount is null ? null : source.AccountingAccount;
            model.PlaneFlightNumber = source.PlaneFlightNumber is null ? null : source.PlaneFlightNumber;
            model.PlaneDeparture = source.PlaneDeparture is null ? null : source.PlaneDeparture;
            model.PlaneArrival = source.PlaneArrival is null ? null : source.PlaneArrival;
            model.PlaneCompany = source.PlaneCompany is null ? null : source.PlaneCompany;
            // decimal.Parse reads the text with the current thread culture. For example, "12.5"
            // gives 12.5 where "." is the decimal separator, while text that is not a number
            // throws FormatException and aborts the whole mapping with no template returned. A
            // null string maps to null.
            model.FuelVolume = source.FuelVolume is not null ? decimal.Parse(source.FuelVolume) : null;
            // FuelMileage is parsed the same way, with the same culture dependence and the same
            // exception on unreadable text.
            model.FuelMileage = source.FuelMileage is not null ? decimal.Parse(source.FuelMileage) : null;
            model.FuelVehiculeID = source.FuelVehiculeID;
            model.MileageVehiculeID = source.MileageVehiculeID;
            model.AxeVehiculeID = source.AxeVehiculeID;
            // AxeVehiculeMileage follows the fuel rules: null gives null, numeric text gives a
            // decimal, and anything else throws.
            model.AxeVehiculeMileage = source.AxeVehiculeMileage is not null ? decimal.Parse(source.AxeVehiculeMileage) : null;
            // int.Parse accepts whole numbers only. "3" gives 3 nights, "3.5" throws
            // FormatException, and a value beyond the int range throws OverflowException.
            model.HotelNights = source.HotelNights is not null ? int.Parse(source.HotelNights) : null;
            model.RentalCarBrand = source.RentalCarBrand is null ? null : source.RentalCarBrand;
            model.RentalCarModel = source.RentalCarModel is null ? null : source.RentalCarModel;
            model.RentalCarCompany = source.RentalCarCompany is null ? null : source.RentalCarCompany;
            model.TrainNumber = source.TrainNumber is null ? null : source.TrainNumber;
            model.TrainDeparture = source.TrainDeparture is null ? null : source.TrainDeparture;
            model.TrainArrival = source.TrainArrival is null ? null : source.TrainArrival;
            model.MileageDistance = source.MileageDistance;
            model.MileageRateImputed = source.MileageRateImputed;
            model.MileageIsStartedFromHome = source.MileageIsStartedFromHome;
            model.MileageIsReturnedToHome = source.MileageIsReturnedToHome;
            model.TimeQuantity = source.TimeQuantity;
            model.TimePeriod = source.TimePeriod is null ? null : source.TimePeriod;
            model.TimeRate = source.TimeRate;
            model.MealType = source.MealType;
            model.ForfeitQty = source.ForfeitQty;
            model.HotelTaxAmount = source.HotelTaxAmount is null ? null : source.HotelTaxAmount;
            model.TipAmount = source.TipAmount is null ? null : source.TipAmount;
            model.PlaneDepartureTime = source.PlaneDepartureTime is null ? null : source.PlaneDepartureTime;
            model.PlaneArrivalTime = source.PlaneArrivalTime is null ? null : source.PlaneArrivalTime;
            model.TrainDepartureTime = source.TrainDepartureTime is null ? null : source.TrainDepartureTime;
            model.TrainArrivalTime = source.TrainArrivalTime is null ? null : source.TrainArrivalTime;
            model.RentalCarDeparture = source.RentalCarDeparture is null ? null : source.RentalCarDeparture;
            model.RentalCarArrival = source.RentalCarArrival is null ? null : source.RentalCarArrival;
            model.RentalCarDepartureTime = source.RentalCarDepartureTime is null ? null : source.RentalCarDepartureTime;
            model.RentalCarArrivalTime = source.RentalCarArrivalTime is null ? null : source.RentalCarArrivalTime;
            // Taxes, analytic axis values and receipts (below) go through their own list mappers;
            // a null list on the expense stays null on the template.
            model.ExpenseTaxes =
                source.ExpenseTaxes != null ? MapToListOfExpenseTaxeModel(source.ExpenseTaxes) : null;
            model.ExpensesAxesValeurs =
                source.ExpensesAxesValeurs != null ? MapToListOfExpensesAxesValeurModel(source.ExpensesAxesValeurs) : null;
            model.IsAbroadExpense = source.IsAbroadExpense;
            model.ExpensePreApprovedByExpenseID = source.ExpensePreApprovedByExpenseID;
            model.IsForeignExpense = source.IsForeignExpense;
            model.Receipts = source.Receipts != null ? MapToListOfReceiptModel(source.Receipts) : null;
            model.ExpenseType = source.ExpenseType is null ? null : source.ExpenseType;
            model.MealExternalGuests = source.MealExternalGuests is null ? null : source.MealExternalGuests;
            model.MealInternalGuests = source.MealInternalGuests is null ? null : source.MealInternalGuests;
            model.MileageGoogleMapsDistanceCalculated = source.MileageGoogleMapsDistanceCalculated;
            model.HotelCheckInDate = source.HotelCheckInDate is null ? null : source.HotelCheckInDate;

            return model;
        }

        /// <summary>
        /// Maps one accounting-account row for an expense category into a new model with the same
        /// values, or null for null.
        /// </summary>
        public ExpenseCategoryAccountingAccountModel MapToExpenseCategoryAccountingAccountModel(ExpenseCategoryAccountingAccount expenseCategoryAccountingAccount)
        {
            if (expenseCategoryAccountingAccount == null)
            {
                return null;
            }

            // All eight fields are copied one-for-one; there are no conversions or defaults here.
            return new ExpenseCategoryAccountingAccountModel()
            {
                Account = expenseCategoryAccountingAccount.Account is null ? null : expenseCategoryAccountingAccount.Account,
                AxeID = expenseCategoryAccountingAccount.AxeID,
                AxeValeurID = expenseCategoryAccountingAccount.AxeValeurID,
                CompanyID = expenseCategoryAccountingAccount.CompanyID,
                Deleted = expenseCategoryAccountingAccount.Deleted,
                ExpenseCategoryID = expenseCategoryAccountingAccount.ExpenseCategoryID,
                ID = expenseCategoryAccountingAccount.ID,
                UniqueID = expenseCategoryAccountingAccount.UniqueID is null ? null : expenseCategoryAccountingAccount.UniqueID
            };
        }

        /// <summary>
        /// Select is lazy. Each item is mapped only when the result is enumerated, and mapped again
        /// on every later enumeration, producing new model objects each time. A null sequence makes
        /// Select throw ArgumentNullException, and null items become null entries.
        /// </summary>
        public IEnumerable<ExpenseCategoryAccountingAccountModel> MapToExpenseCategoryAccountingAccountModel(IEnumerable<ExpenseCategoryAccountingAccount> ExpenseCategoryAccountingAccounts)
        {
            return ExpenseCategoryAccountingAccounts.Select(MapToExpenseCategoryAccountingAccountModel);
        }

        /// <summary>
        /// Maps one payment-method setting of an expense category into a new model, or null for
        /// null. The alert code, payment method type and show-alert flag are copied unchanged.
        /// </summary>
        public obsario.Model.Models.CategoryPaymentMethodSettings.CategoryPaymentMethodSettingModel MapToCategoryPaymentMethodSettingModel(ExpenseCategoryPaymentMethodSetting expenseCategoryPaymentMethodSetting)
        {
            if (expenseCategoryPaymentMethodSetting == null)
            {
                return null;
            }

            return new obsario.Model.Models.CategoryPaymentMethodSettings.CategoryPaymentMethodSettingModel()
            {
                Id = expenseCategoryPaymentMethodSetting.Id,
                AdditionalReceipt = expenseCategoryPaymentMethodSetting.AdditionalReceipt,
                AlertTradCode = expenseCategoryPaymentMethodSetting.AlertTradCode is null ? null : expenseCategoryPaymentMethodSetting.AlertTradCode,
                ExpenseCategoryID = expenseCategoryPaymentMethodSetting.ExpenseCategoryID,
                PaymentMethodType = expenseCategoryPaymentMethodSetting.PaymentMethodType is null ? null : expenseCategoryPaymentMethodSetting.PaymentMethodType,
                ShowAlert = expenseCategoryPaymentMethodSetting.ShowAlert
            };
        }

        /// <summary>
        /// Same lazy projection as the accounting-account overload: nothing is mapped until
        /// enumeration, and each enumeration builds fresh objects. Materialise the result with
        /// ToList if the mapped objects must stay the same across passes.
        /// </summary>
        public IEnumerable<obsario.Model.Models.CategoryPaymentMethodSettings.CategoryPaymentMethodSettingModel> MapToCategoryPaymentMethodSettingModel(IEnumerable<ExpenseCategoryPaymentMethodSetting> ExpenseCategoryPaymentMethodSettings)
        {
            return ExpenseCategoryPaymentMethodSettings.Select(MapToCategoryPaymentMethodSettingModel);
        }

        /// <summary>
        /// Clones a GrantingsModel into a new instance with the same values, giving null for a null
        /// item.
        /// </summary>
        private GrantingsModel MapToGrantingsModel(GrantingsModel source)
        {
            if (source == null)
            {
                return null;
            }

            return new GrantingsModel()
            {
                EntityID = source.EntityID,
                EntityCode = source.EntityCode is null ? null : source.EntityCode,
                Name = source.Name is null ? null : source.Name,
                Mail = source.Mail is null ? null : source.Mail,
                Path = source.Path is null ? null : source.Path,
                UserCount = source.UserCount,
                Type = source.Type is null ? null : source.Type
            };
        }

        /// <summary>
        /// The list is sized to source.Count up front and filled in source order, with one entry
        /// per item; null items become null entries. The source itself must not be null, because
        /// Count is read before anything else, which is why the callers test for null first.
        /// </summary>
        private List<GrantingsModel> MapToListOfGrantingsModel(IReadOnlyCollection<GrantingsModel> source)
        {
            var destinationList = new List<GrantingsModel>(source.Count);

            foreach (var item in source)
            {
                destinationList.Add(MapToGrantingsModel(item));
            }

            return destinationList;
        }

        /// <summary>
        /// Clones an export accounting analytic group, rebuilding Percentages through its list
        /// mapper; a null Percentages list stays null.
        /// </summary>
        private ExportAccountingAnalyticGroupModel MapToExportAccountingAnalyticGroupModel(ExportAccountingAnalyticGroupModel source)
        {
            if (source == null)
            {
                return null;
            }

            var model = new ExportAccountingAnalyticGroupModel();

            model.AxeValeurID = source.AxeValeurID;
            model.CompanyID = source.CompanyID;
            model.ID = source.ID;
            model.Name = source.Name is null ? null : source.Name;
            model.Percentages = source.Percentages != null ? MapToListOfExportAccountingAnalyticGroupPercentageModel(source.Percentages) : null;

            return model;
        }

        /// <summary>
        /// Same shape as the grantings list mapper: capacity taken from Count, order kept, null
        /// items mapped to null, and a null source not accepted.
        /// </summary>
        private List<ExportAccountingAnalyticGroupModel> MapToListOfExportAccountingAnalyticGroupModel(IReadOnlyCollection<ExportAccountingAnalyticGroupModel> source)
        {
            var destinationList = new List<ExportAccountingAnalyticGroupModel>(source.Count);

            foreach (var item in source)
            {
                destinationList.Add(MapToExportAccountingAnalyticGroupModel(item));
            }

            return destinationList;
        }

        /// <summary>
        /// Clones an AxeModel into a new instance. Unlike the other mappers there is no null check,
        /// so a null source throws NullReferenceException on the first property read; callers must
        /// pass a non-null axe.
        /// </summary>
        private AxeModel MapToAxeModel1(AxeModel source)
        {
            var model = new AxeModel();

            model.AddDuringInput = source.AddDuringInput;
            model.ApplyDefaultAxeValueIfStatusHidden = source.ApplyDefaultAxeValueIfStatusHidden;
            model.CategTypeSpecific = source.CategTypeSpecific is null ? null : source.CategTypeSpecific;
            model.CategTypeSpecificCode = source.CategTypeSpecificCode is null ? null : source.CategTypeSpecificCode;
            model.CompanyID = source.CompanyID;
            model.CreatedByUser = source.CreatedByUser;
            model.DefaultCheckboxValue = source.DefaultCheckboxValue;
            model.Deleted = source.Deleted;
            model.ID = source.ID;
            model.ImpactRebillableRankOrder = source.ImpactRebillableRankOrder;
            model.ParentAxeID = source.ParentAxeID;
            model.RankOrder = source.RankOrder;
            model.SpecificCode = source.SpecificCode is null ? null : source.SpecificCode;
            model.TradCode = source.TradCode is null ? null : source.TradCode;
            model.Type = source.Type is null ? null : source.Type;
            model.UniqueID = source.UniqueID is null ? null : source.UniqueID;
            model.UseCustomApprover = source.UseCustomApprover;
            model.Name = source.Name is null ? null : source.Name;
            // Status and AxeValues lists go through their own mappers, and a null list stays null.
            // The counts and settings mode below are copied as they are, not recomputed from the
            // mapped values.
            model.Status = source.Status != null ? MapToListOfAxeStatusInCategModel(source.Status) : null;
            model.AxeValues = source.AxeValues != null ? MapToListOfAxeValeurModel(source.AxeValues) : null;
            model.CanModifyParent = source.CanModifyParent;
            model.ValuesCount = source.ValuesCount;
            model.ValuesCountSettingsMode = source.ValuesCountSettingsMode;

            return model;
        }
    }
}
