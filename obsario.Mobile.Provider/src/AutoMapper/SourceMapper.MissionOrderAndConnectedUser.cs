/*
 * Copies data between model types for the mobile provider. One method builds a new ExpenseModel
 * from an ExpenseMissionOrderAnalyticsModel, and two overloads fill an existing ConnectedUser,
 * either from a UserModel or from another ConnectedUser. Scalar properties are assigned directly,
 * while nested objects and lists go through other MapTo methods of this partial SourceMapper
 * class. Wherever the source holds a null child object or list, the target property is set to null
 * instead of keeping its old value. The ConnectedUser-to-ConnectedUser overload first copies its
 * own partner, mission-order, account and database fields, then runs the same user-field sequence
 * as the UserModel overload.
 */
using obsario.Model;
using obsario.Mobile.Provider;
using obsario.Provider;
using System.Linq;

namespace obsario.Mobile.Provider.AutoMapper
{
    public partial class SourceMapper
    {
        #region ExpenseMissionOrderAnalyticsModel => ExpenseModel
        
        /// <summary>
        /// Returns a new ExpenseModel built from the travel and hotel fields of the given model, or
        /// null when the model is null. Fields of ExpenseModel that have no counterpart here keep
        /// whatever the ExpenseModel constructor gives them.
        /// </summary>
        public ExpenseModel MapToExpenseModel ( ExpenseMissionOrderAnalyticsModel model )
        {
            // A null input gives a null result instead of an exception, so callers that chain this
            // mapper must check the result themselves.
            if ( model == null ) {
                return null;
            }

            // A fresh instance is created on every call, so the result never shares its identity
            // with an earlier result.
            var expenseModel = new ExpenseModel ( ) ;

            // Hotel, plane, rental car and train fields are copied one to one with no conversion.
            // A reference-typed value among them ends up shared by the source and the result.
            expenseModel.ExpenseReportID = model.ExpenseReportID;
            expenseModel.HotelNights = model.HotelNights;
            expenseModel.PlaneArrival = model.PlaneArrival;
            expenseModel.PlaneArrivalTime = model.PlaneArrivalTime;
            expenseModel.PlaneCompany = model.PlaneCompany;
            expenseModel.PlaneDeparture = model.PlaneDeparture;
            expenseModel.PlaneDepartureTime = model.PlaneDepartureTime;
            expenseModel.PlaneFlightNumber = model.PlaneFlightNumber;
            expenseModel.RentalCarArrival = model.RentalCarArrival;
            expenseModel.RentalCarArrivalTime = model.RentalCarArrivalTime;
            expenseModel.RentalCarBrand = model.RentalCarBrand;
            expenseModel.RentalCarCompany = model.RentalCarCompany;
            expenseModel.RentalCarDeparture = model.RentalCarDeparture;
            expenseModel.RentalCarDepartureTime = model.RentalCarDepartureTime;
            expenseModel.RentalCarModel = model.RentalCarModel;
            expenseModel.TrainArrival = model.TrainArrival;
            expenseModel.TrainArrivalTime = model.TrainArrivalTime;
            expenseModel.TrainDeparture = model.TrainDeparture;
            expenseModel.TrainDepartureTime = model.TrainDepartureTime;
            expenseModel.TrainNumber = model.TrainNumber;
            // The analytics axis values go through the list helper of this partial class, so the
            // result gets a list built by that helper rather than the source's own list reference.
            if ( model.ExpensesAxesValeurs != null ) {
                expenseModel.ExpensesAxesValeurs = this.MapToListOfExpensesAxesValeurModel ( model.ExpensesAxesValeurs ) ;
            }
            else {
                // The else branch writes the null explicitly. On a new object this matches a
                // default null, but it keeps the pattern the same as in the in-place mappers
                // below.
                expenseModel.ExpensesAxesValeurs = null;
            }
            return expenseModel ;
        }

        #endregion ExpenseMissionOrderAnalyticsModel => ExpenseModel

        #region UserModel => obsario.Provider.ConnectedUser

        /// <summary>
        /// Fills an existing ConnectedUser from a UserModel in place and returns nothing. The
        /// caller owns the destination and sees the changes through its own reference. Only the
        /// properties listed here are touched, and any other property on the destination keeps its
        /// value.
        /// </summary>
        public  void  MapToConnectedUser ( UserModel  source, ConnectedUser  destination )
        {
            // If either argument is null, the call returns without doing anything and without
            // signalling it. A null source therefore leaves the destination unchanged instead of
            // clearing it.
            if ( source == null || destination == null ) {
                return;
            }

            // Identity, company, bank, notification, preference and location fields are assigned
            // directly, each overwriting the destination's current value, including with null or
            // default values from the source.
            destination.AccountingAuxiliaryAccount = source.AccountingAuxiliaryAccount ;
            destination.AccountNumber = source.AccountNumber ;
            destination.ActivationDate = source.ActivationDate ;
            destination.ApprovalExempted = source.ApprovalExempted ;
            destination.AvatarID = source.AvatarID ;
            destination.BankName = source.BankName ;
            destination.CanCreatePersonnalCar = source.CanCreatePersonnalCar ;
            destination.CanDefineHisAnalytics = source.CanDefineHisAnalytics ;
            destination.CanRaiseLimitAmountCards = source.CanRaiseLimitAmountCards ;
            destination.CanRaiseLimits = source.CanRaiseLimits ;
            destination.CompanyID = source.CompanyID ;
            destination.CPAccountForProNonReimbursable = source.CPAccountForProNonReimbursable ;
            destination.CreationDate = source.CreationDate ;
            destination.Culture = source.Culture ;
            destination.CurrencyBeforeAmount = source.CurrencyBeforeAmount ;
            destination.DateFormatID = source.DateFormatID ;
            destination.DefaultCostCenterID = source.DefaultCostCenterID ;
            destination.DefaultExpenseReportTypeID = source.DefaultExpenseReportTypeID ;
            destination.DefaultReceiptSize = source.DefaultReceiptSize ;
            destination.DeviseID = source.DeviseID ;
            destination.DistanceMeasureIsKm = source.DistanceMeasureIsKm ;
            destination.EmailWhenManagerApproves = source.EmailWhenManagerApproves ;
            destination.EmailWhenManagerRejects = source.EmailWhenManagerRejects ;
            destination.EmailWhenNDFPayed = source.EmailWhenNDFPayed ;
            destination.EmailWhenNDFSubmited = source.EmailWhenNDFSubmited ;
            destination.EmailWhenNeedToAccountNDF = source.EmailWhenNeedToAccountNDF ;
            destination.EmailWhenNeedToApproveNDF = source.EmailWhenNeedToApproveNDF ;
            destination.EmailWhenNeedToVerifyNDF = source.EmailWhenNeedToVerifyNDF ;
            destination.EmployeeNumber = source.EmployeeNumber ;
            destination.FirstName = source.FirstName ;
            destination.GeneratedMail = source.GeneratedMail ;
            destination.GotCompanyCard = source.GotCompanyCard ;
            destination.GotProPayment = source.GotProPayment ;
            destination.GotTicketRestaurant = source.GotTicketRestaurant ;
            destination.HomeAddress = source.HomeAddress ;
            destination.HomeLat = source.HomeLat ;
            destination.HomeLng = source.HomeLng ;
            destination.HomePlaceID = source.HomePlaceID ;
            destination.HomeWorkDistance = source.HomeWorkDistance ;
            destination.InvalidMail = source.InvalidMail ;
            destination.JobTitle = source.JobTitle ;
            destination.GalratixID = source.GalratixID ;
            destination.LastAccessTime = source.LastAccessTime ;
            destination.LastName = source.LastName ;
            destination.Login = source.Login ;
            destination.Mail = source.Mail ;
            destination.ManagerID = source.ManagerID ;
            destination.MaxLimitAmountCards = source.MaxLimitAmountCards ;
            destination.NeedPasswordReset = source.NeedPasswordReset ;
            // Password and SecuritySalt are copied as they stand, with no hashing or
            // transformation in this method.
            destination.Password = source.Password ;
            destination.PersonnalCarHaveToBeapproved = source.PersonnalCarHaveToBeapproved ;
            destination.PhoneNumberMobile = source.PhoneNumberMobile ;
            destination.PhoneNumberPro = source.PhoneNumberPro ;
            destination.PreFillCurrency = source.PreFillCurrency ;
            destination.RefundType = source.RefundType ;
            destination.RemoveHomeWorkDistance = source.RemoveHomeWorkDistance ;
            destination.RoleID = source.RoleID ;
            destination.RoutingNumber = source.RoutingNumber ;
            destination.SecuritySalt = source.SecuritySalt ;
            destination.State = source.State ;
            destination.SwiftOrBic = source.SwiftOrBic ;
            destination.TaxpayerIdentificationNumber = source.TaxpayerIdentificationNumber ;
            destination.UserProfileID = source.UserProfileID ;
            destination.VolumeMeasureIsLiter = source.VolumeMeasureIsLiter ;
            destination.VolumeMeasureUnit = source.VolumeMeasureUnit ;
            destination.WorkAddress = source.WorkAddress ;
            destination.WorkLat = source.WorkLat ;
            destination.WorkLng = source.WorkLng ;
            destination.WorkPlaceID = source.WorkPlaceID ;
            destination.ID = source.ID ;
            destination.Name = source.Name ;
            destination.UniqueID = source.UniqueID ;
            destination.AccountID = source.AccountID ;
            destination.Deleted = source.Deleted ;
            // The role goes through MapToRoleModel1, so the destination gets the object that
            // helper returns. A null role clears the destination's role instead of keeping a stale
            // one.
            if ( source.UserRole != null) {
                destination.UserRole = this.MapToRoleModel1 ( source.UserRole) ;
            }
            else {
                destination.UserRole = null;
            }
            // ToList always builds a new List from the source sequence, so adding to or removing
            // from one list later does not change the other. The elements themselves are the same
            // references in both.
            if ( source.ParentEntities != null) {
                destination.ParentEntities = source.ParentEntities.ToList ( ) ;
            }
            else {
                destination.ParentEntities = null;
            }
            // The entity codes use MapToListOfString, while AddToPayload and ExcludeFromJsonResult
            // further down use MapToListOfString1. Keep each property on the helper it already
            // uses when editing.
            if ( source.ParentEntitiesCode != null) {
                destination.ParentEntitiesCode = this.MapToListOfString ( source.ParentEntitiesCode) ;
            }
            else {
                destination.ParentEntitiesCode = null;
            }
            // ManagerMail is a plain assignment sitting between the list mappings, so it takes the
            // source value even when the surrounding lists are null.
            destination.ManagerMail = source.ManagerMail ;
            // Axis prefills and user parameters each go through their own list helper. A null
            // source list sets the destination list to null, never to an empty list.
            if ( source.AxesPreFill != null) {
                destination.AxesPreFill = this.MapToListOfAxePreFillModel ( source.AxesPreFill) ;
            }
            else {
                destination.AxesPreFill = null;
            }
            if ( source.UserParameters != null) {
                destination.UserParameters = this.MapToListOfUserParameterModel ( source.UserParameters) ;
            }
            else {
                destination.UserParameters = null;
            }
            // These three flags are copied directly, like the scalar block above.
            destination.CanManageAllCompanies = source.CanManageAllCompanies ;
            destination.AuditActiveUser = source.AuditActiveUser ;
            destination.AuditUserActions = source.AuditUserActions ;
            // AddToPayload and ExcludeFromJsonResult both go through the same helper,
            // MapToListOfString1, and each null case is handled on its own, so one list can be
            // null while the other is filled.
            if ( source.AddToPayload != null) {
                destination.AddToPayload = this.MapToListOfString1 ( source.AddToPayload) ;
            }
            else {
                destination.AddToPayload = null;
            }
            if ( source.ExcludeFromJsonResult != null) {
                destination.ExcludeFromJsonResult = this.MapToListOfString1 ( source.ExcludeFromJsonResult) ;
            }
            else {
                destination.ExcludeFromJsonResult = null;
            }
            // Payload is assigned directly and not rebuilt, unlike the two string lists above it.
            destination.Payload = source.Payload ;
            destination.UseSsoAuthMode = source.UseSsoAuthMode ;
            destination.HasAdvancePaymentManualAffected = source.HasAdvancePaymentManualAffected ;
            destination.HasAdvancePaymentManualHybridTimeout = source.HasAdvancePaymentManualHybridTimeout ;
            // The scheduled company change is mapped through MapToUserCompanyChangeModel1 when
            // present and cleared otherwise, so a destination reused from an earlier user cannot
            // keep a pending change that the source does not have.
            if ( source.ScheduledCompanyChange != null) {
                destination.ScheduledCompanyChange = this.MapToUserCompanyChangeModel1 ( source.ScheduledCompanyChange) ;
            }
            else {
                destination.ScheduledCompanyChange = null;
            }
            destination.HasCompanyChanged = source.HasCompanyChanged ;
            // The scheduled profile change follows the same rule as the company change. It is the
            // last step, and nothing here depends on the order of these assignments.
            if ( source.ScheduledProfileChange != null) {
                destination.ScheduledProfileChange = this.MapToUserProfileChangeModel1 ( source.ScheduledProfileChange) ;
            }
            else {
                destination.ScheduledProfileChange = null;
            }
        }

        #endregion UserModel => obsario.Provider.ConnectedUser

        #region obsario.Provider.ConnectedUser => obsario.Provider.ConnectedUser

        /// <summary>
        /// Copies one ConnectedUser into another existing ConnectedUser in place. A call whose
        /// source is statically typed as ConnectedUser binds to this overload, because the exact
        /// parameter type is the better match. Besides the user fields shared with the UserModel
        /// overload, it also carries the partner, mission-order, real-user, feature-flag, account
        /// and database fields.
        /// </summary>
        public  void  MapToConnectedUser ( ConnectedUser  source, ConnectedUser  destination )
        {
            // As in the other overload, a null source or destination makes the call a silent
            // no-op, and the destination keeps all its current values.
            if ( source == null || destination == null ) {
                return;
            }

            // These fields are copied only by this overload. Filling a ConnectedUser from a
            // UserModel leaves them as they were on the destination.
            destination.PartnerID = source.PartnerID ;
            destination.PartnerCode = source.PartnerCode ;
            destination.MissionOrderSingularNameTradCode = source.MissionOrderSingularNameTradCode ;
            destination.MissionOrderPluralNameTradCode = source.MissionOrderPluralNameTradCode ;
            destination.MissionOrderActivated = source.MissionOrderActivated ;
            destination.RealUserMail = source.RealUserMail ;
            destination.IsRealUserAdmin = source.IsRealUserAdmin ;
            destination.InternalMailActivated = source.InternalMailActivated ;
            destination.PythonLayerActivated = source.PythonLayerActivated ;
            destination.SmartScanExcludedTermActivated = source.SmartScanExcludedTermActivated ;
            // Account parameters are mapped through MapToListOfAccountParamModel when present. A
            // null source list clears the destination's list.
            if ( source.AccountParams != null) {
                destination.AccountParams = this.MapToListOfAccountParamModel ( source.AccountParams) ;
            }
            else {
                destination.AccountParams = null;
            }
            // GalratixAccountID and DbName are copied directly, so both users point at the same
            // account identifier and database name afterwards.
            destination.GalratixAccountID = source.GalratixAccountID ;
            destination.DbName = source.DbName ;
            // From here on, the sequence repeats the UserModel overload field for field. A
            // property added to the shared user fields must be added in both places, or one
            // mapping path will silently drop it.
            destination.AccountingAuxiliaryAccount = source.AccountingAuxiliaryAccount ;
            destination.AccountNumber = source.AccountNumber ;
            destination.ActivationDate = source.ActivationDate ;
            destination.ApprovalExempted = source.ApprovalExempted ;
            destination.AvatarID = source.AvatarID ;
            destination.BankName = source.BankName ;
            destination.CanCreatePersonnalCar = source.CanCreatePersonnalCar ;
            destination.CanDefineHisAnalytics = source.CanDefineHisAnalytics ;
            destination.CanRaiseLimitAmountCards = source.CanRaiseLimitAmountCards ;
            destination.CanRaiseLimits = source.CanRaiseLimits ;
            destination.CompanyID = source.CompanyID ;
            destination.CPAccountForProNonReimbursable = source.CPAccountForProNonReimbursable ;
            destination.CreationDate = source.CreationDate ;
            destination.Culture = source.Culture ;
            destination.CurrencyBeforeAmount = source.CurrencyBeforeAmount ;
            destination.DateFormatID = source.DateFormatID ;
            destination.DefaultCostCenterID = source.DefaultCostCenterID ;
            destination.DefaultExpenseReportTypeID = source.DefaultExpenseReportTypeID ;
            destination.DefaultReceiptSize = source.DefaultReceiptSize ;
            destination.DeviseID = source.DeviseID ;
            destination.DistanceMeasureIsKm = source.DistanceMeasureIsKm ;
            destination.EmailWhenManagerApproves = source.EmailWhenManagerApproves ;
            destination.EmailWhenManagerRejects = source.EmailWhenManagerRejects ;
            destination.EmailWhenNDFPayed = source.EmailWhenNDFPayed ;
            destination.EmailWhenNDFSubmited = source.EmailWhenNDFSubmited ;
            destination.EmailWhenNeedToAccountNDF = source.EmailWhenNeedToAccountNDF ;
            destination.EmailWhenNeedToApproveNDF = source.EmailWhenNeedToApproveNDF ;
            destination.EmailWhenNeedToVerifyNDF = source.EmailWhenNeedToVerifyNDF ;
            destination.EmployeeNumber = source.EmployeeNumber ;
            destination.FirstName = source.FirstName ;
            destination.GeneratedMail = source.GeneratedMail ;
            destination.GotCompanyCard = source.GotCompanyCard ;
            destination.GotProPayment = source.GotProPayment ;
            destination.GotTicketRestaurant = source.GotTicketRestaurant ;
            destination.HomeAddress = source.HomeAddress ;
            destination.HomeLat = source.HomeLat ;
            destination.HomeLng = source.HomeLng ;
            destination.HomePlaceID = source.HomePlaceID ;
            destination.HomeWorkDistance = source.HomeWorkDistance ;
            destination.InvalidMail = source.InvalidMail ;
            destination.JobTitle = source.JobTitle ;
            destination.GalratixID = source.GalratixID ;
            destination.LastAccessTime = source.LastAccessTime ;
            destination.LastName = source.LastName ;
            destination.Login = source.Login ;
            destination.Mail = source.Mail ;
            destination.ManagerID = source.ManagerID ;
            destination.MaxLimitAmountCards = source.MaxLimitAmountCards ;
            destination.NeedPasswordReset = source.NeedPasswordReset ;
            // As above, the password and salt pass through unchanged from the source
            // ConnectedUser.
            destination.Password = source.Password ;
            destination.PersonnalCarHaveToBeapproved = source.PersonnalCarHaveToBeapproved ;
            destination.PhoneNumberMobile = source.PhoneNumberMobile ;
            destination.PhoneNumberPro = source.PhoneNumberPro ;
            destination.PreFillCurrency = source.PreFillCurrency ;
            destination.RefundType = source.RefundType ;
            destination.RemoveHomeWorkDistance = source.RemoveHomeWorkDistance ;
            destination.RoleID = source.RoleID ;
            destination.RoutingNumber = source.RoutingNumber ;
            destination.SecuritySalt = source.SecuritySalt ;
            destination.State = source.State ;
            destination.SwiftOrBic = source.SwiftOrBic ;
            destination.TaxpayerIdentificationNumber = source.TaxpayerIdentificationNumber ;
            destination.UserProfileID = source.UserProfileID ;
            destination.VolumeMeasureIsLiter = source.VolumeMeasureIsLiter ;
            destination.VolumeMeasureUnit = source.VolumeMeasureUnit ;
            destination.WorkAddress = source.WorkAddress ;
            destination.WorkLat = source.WorkLat ;
            destination.WorkLng = source.WorkLng ;
            destination.WorkPlaceID = source.WorkPlaceID ;
            destination.ID = source.ID ;
            destination.Name = source.Name ;
            destination.UniqueID = source.UniqueID ;
            destination.AccountID = source.AccountID ;
            destination.Deleted = source.Deleted ;
            // The role goes through MapToRoleModel1 here as well, or is cleared when the source
            // has none.
            if ( source.UserRole != null) {
                destination.UserRole = this.MapToRoleModel1 ( source.UserRole) ;
            }
            else {
                destination.UserRole = null;
            }
            // ToList gives the destination its own list instance even when the source is another
            // ConnectedUser, so the two users do not share one ParentEntities list.
            if ( source.ParentEntities != null) {
                destination.ParentEntities = source.ParentEntities.ToList ( ) ;
            }
            else {
                destination.ParentEntities = null;
            }
            // Entity codes, axis prefills and user parameters follow the same helper-or-null rule
            // as in the UserModel overload.
            if ( source.ParentEntitiesCode != null) {
                destination.ParentEntitiesCode = this.MapToListOfString ( source.ParentEntitiesCode) ;
            }
            else {
                destination.ParentEntitiesCode = null;
            }
            destination.ManagerMail = source.ManagerMail ;
            if ( source.AxesPreFill != null) {
                destination.AxesPreFill = this.MapToListOfAxePreFillModel ( source.AxesPreFill) ;
            }
            else {
                destination.AxesPreFill = null;
            }
            if ( source.UserParameters != null) {
                destination.UserParameters = this.MapToListOfUserParameterModel ( source.UserParameters) ;
            }
            else {
                destination.UserParameters = null;
            }
            destination.CanManageAllCompanies = source.CanManageAllCompanies ;
            destination.AuditActiveUser = source.AuditActiveUser ;
            destination.AuditUserActions = source.AuditUserActions ;
            // Both payload-related string lists use MapToListOfString1, each with its own null
            // handling.
            if ( source.AddToPayload != null) {
                destination.AddToPayload = this.MapToListOfString1 ( source.AddToPayload) ;
            }
            else {
                destination.AddToPayload = null;
            }
            if ( source.ExcludeFromJsonResult != null) {
                destination.ExcludeFromJsonResult = this.MapToListOfString1 ( source.ExcludeFromJsonResult) ;
            }
            else {
                destination.ExcludeFromJsonResult = null;
            }
            // Payload is assigned directly, so both ConnectedUser objects refer to the same value.
            destination.Payload = source.Payload ;
            destination.UseSsoAuthMode = source.UseSsoAuthMode ;
            destination.HasAdvancePaymentManualAffected = source.HasAdvancePaymentManualAffected ;
            destination.HasAdvancePaymentManualHybridTimeout = source.HasAdvancePaymentManualHybridTimeout ;
            // Pending company and profile changes are mapped through their helpers or cleared.
            // After the call, the destination reflects exactly the source's scheduled changes.
            if ( source.ScheduledCompanyChange != null) {
                destination.ScheduledCompanyChange = this.MapToUserCompanyChangeModel1 ( source.ScheduledCompanyChange) ;
            }
            else {
                destination.ScheduledCompanyChange = null;
            }
            destination.HasCompanyChanged = source.HasCompanyChanged ;
            if ( source.ScheduledProfileChange != null) {
                destination.ScheduledProfileChange = this.MapToUserProfileChangeModel1 ( source.ScheduledProfileChange) ;
            }
            else {
                destination.ScheduledProfileChange = null;
            }
        }

        #endregion obsario.Provider.ConnectedUser => obsario.Provider.ConnectedUser
    }
}
