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
        /// Builds a new ExpenseModel from the travel details of a mission-order analytics model. A
        /// null input gives a null result instead of an empty model, so callers must handle null.
        /// </summary>
        public ExpenseModel MapToExpenseModel ( ExpenseMissionOrderAnalyticsModel model )
        {
            // Returning early means a missing source never produces a half-filled ExpenseModel.
            if ( model == null ) {
                return null;
            }

            // A fresh instance is created on every call, so later edits to the result never reach
            // the model it came from.
            var expenseModel = new ExpenseModel ( ) ;

            // Flight, train, rental car and hotel fields are copied one by one by direct
            // assignment. A property added to either model is not carried over until a line is
            // added here.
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
            // A null analytics list stays null in the result rather than becoming an empty list.
            // Code that reads ExpensesAxesValeurs on the result has to tell "no list" apart from
            // "empty list".
            if ( model.ExpensesAxesValeurs != null ) {
                // The list goes through its own mapping helper instead of being assigned directly,
                // so the result does not hold the source's list object.
                expenseModel.ExpensesAxesValeurs = this.MapToListOfExpensesAxesValeurModel ( model.ExpensesAxesValeurs ) ;
            }
            else {
                // This is set explicitly so the null case is clear, even though a new ExpenseModel
                // is being filled.
                expenseModel.ExpensesAxesValeurs = null;
            }
            return expenseModel ;
        }

        #endregion ExpenseMissionOrderAnalyticsModel => ExpenseModel

        #region UserModel => obsario.Provider.ConnectedUser

        /// <summary>
        /// Copies the UserModel part of a user into an existing ConnectedUser in place. Every write
        /// goes through a cast to UserModel, so only members declared on UserModel change. Members
        /// that exist only on ConnectedUser, such as PartnerID, AccountParams or DbName, keep the
        /// values they already had.
        /// </summary>
        public  void  MapToConnectedUser ( UserModel  source, ConnectedUser  destination )
        {
            // If either argument is null, nothing is written and no error is raised, so the caller
            // cannot tell that no copy happened.
            if ( source == null || destination == null ) {
                return;
            }

            (( UserModel ) destination).AccountingAuxiliaryAccount = source.AccountingAuxiliaryAccount ;
            (( UserModel ) destination).AccountNumber = source.AccountNumber ;
            (( UserModel ) destination).ActivationDate = source.ActivationDate ;
            (( UserModel ) destination).ApprovalExempted = source.ApprovalExempted ;
            (( UserModel ) destination).AvatarID = source.AvatarID ;
            (( UserModel ) destination).BankName = source.BankName ;
            (( UserModel ) destination).CanCreatePersonnalCar = source.CanCreatePersonnalCar ;
            (( UserModel ) destination).CanDefineHisAnalytics = source.CanDefineHisAnalytics ;
            (( UserModel ) destination).CanRaiseLimitAmountCards = source.CanRaiseLimitAmountCards ;
            (( UserModel ) destination).CanRaiseLimits = source.CanRaiseLimits ;
            (( UserModel ) destination).CompanyID = source.CompanyID ;
            (( UserModel ) destination).CPAccountForProNonReimbursable = source.CPAccountForProNonReimbursable ;
            (( UserModel ) destination).CreationDate = source.CreationDate ;
            (( UserModel ) destination).Culture = source.Culture ;
            (( UserModel ) destination).CurrencyBeforeAmount = source.CurrencyBeforeAmount ;
            (( UserModel ) destination).DateFormatID = source.DateFormatID ;
            (( UserModel ) destination).DefaultCostCenterID = source.DefaultCostCenterID ;
            (( UserModel ) destination).DefaultExpenseReportTypeID = source.DefaultExpenseReportTypeID ;
            (( UserModel ) destination).DefaultReceiptSize = source.DefaultReceiptSize ;
            (( UserModel ) destination).DeviseID = source.DeviseID ;
            (( UserModel ) destination).DistanceMeasureIsKm = source.DistanceMeasureIsKm ;
            (( UserModel ) destination).EmailWhenManagerApproves = source.EmailWhenManagerApproves ;
            (( UserModel ) destination).EmailWhenManagerRejects = source.EmailWhenManagerRejects ;
            (( UserModel ) destination).EmailWhenNDFPayed = source.EmailWhenNDFPayed ;
            (( UserModel ) destination).EmailWhenNDFSubmited = source.EmailWhenNDFSubmited ;
            (( UserModel ) destination).EmailWhenNeedToAccountNDF = source.EmailWhenNeedToAccountNDF ;
            (( UserModel ) destination).EmailWhenNeedToApproveNDF = source.EmailWhenNeedToApproveNDF ;
            (( UserModel ) destination).EmailWhenNeedToVerifyNDF = source.EmailWhenNeedToVerifyNDF ;
            (( UserModel ) destination).EmployeeNumber = source.EmployeeNumber ;
            (( UserModel ) destination).FirstName = source.FirstName ;
            (( UserModel ) destination).GeneratedMail = source.GeneratedMail ;
            (( UserModel ) destination).GotCompanyCard = source.GotCompanyCard ;
            (( UserModel ) destination).GotProPayment = source.GotProPayment ;
            (( UserModel ) destination).GotTicketRestaurant = source.GotTicketRestaurant ;
            (( UserModel ) destination).HomeAddress = source.HomeAddress ;
            (( UserModel ) destination).HomeLat = source.HomeLat ;
            (( UserModel ) destination).HomeLng = source.HomeLng ;
            (( UserModel ) destination).HomePlaceID = source.HomePlaceID ;
            (( UserModel ) destination).HomeWorkDistance = source.HomeWorkDistance ;
            (( UserModel ) destination).InvalidMail = source.InvalidMail ;
            (( UserModel ) destination).JobTitle = source.JobTitle ;
            (( UserModel ) destination).GalratixID = source.GalratixID ;
            (( UserModel ) destination).LastAccessTime = source.LastAccessTime ;
            (( UserModel ) destination).LastName = source.LastName ;
            (( UserModel ) destination).Login = source.Login ;
            (( UserModel ) destination).Mail = source.Mail ;
            (( UserModel ) destination).ManagerID = source.ManagerID ;
            (( UserModel ) destination).MaxLimitAmountCards = source.MaxLimitAmountCards ;
            (( UserModel ) destination).NeedPasswordReset = source.NeedPasswordReset ;
            (( UserModel ) destination).Password = source.Password ;
            (( UserModel ) destination).PersonnalCarHaveToBeapproved = source.PersonnalCarHaveToBeapproved ;
            (( UserModel ) destination).PhoneNumberMobile = source.PhoneNumberMobile ;
            (( UserModel ) destination).PhoneNumberPro = source.PhoneNumberPro ;
            (( UserModel ) destination).PreFillCurrency = source.PreFillCurrency ;
            (( UserModel ) destination).RefundType = source.RefundType ;
            (( UserModel ) destination).RemoveHomeWorkDistance = source.RemoveHomeWorkDistance ;
            (( UserModel ) destination).RoleID = source.RoleID ;
            (( UserModel ) destination).RoutingNumber = source.RoutingNumber ;
            (( UserModel ) destination).SecuritySalt = source.SecuritySalt ;
            (( UserModel ) destination).State = source.State ;
            (( UserModel ) destination).SwiftOrBic = source.SwiftOrBic ;
            (( UserModel ) destination).TaxpayerIdentificationNumber = source.TaxpayerIdentificationNumber ;
            (( UserModel ) destination).UserProfileID = source.UserProfileID ;
            (( UserModel ) destination).VolumeMeasureIsLiter = source.VolumeMeasureIsLiter ;
            (( UserModel ) destination).VolumeMeasureUnit = source.VolumeMeasureUnit ;
            (( UserModel ) destination).WorkAddress = source.WorkAddress ;
            (( UserModel ) destination).WorkLat = source.WorkLat ;
            (( UserModel ) destination).WorkLng = source.WorkLng ;
            (( UserModel ) destination).WorkPlaceID = source.WorkPlaceID ;
            (( UserModel ) destination).ID = source.ID ;
            (( UserModel ) destination).Name = source.Name ;
            (( UserModel ) destination).UniqueID = source.UniqueID ;
            (( UserModel ) destination).AccountID = source.AccountID ;
            (( UserModel ) destination).Deleted = source.Deleted ;
            // When the source has no role, the destination's role is cleared, not kept. This holds
            // for every nested member below: a null in the source always overwrites the
            // destination with null.
            if ( source.UserRole != null) {
                (( UserModel ) destination).UserRole = this.MapToRoleModel1 ( source.UserRole) ;
            }
            else {
                (( UserModel ) destination).UserRole = null;
            }
            // ToList makes a new list, so later changes to the source's ParentEntities do not show
            // up in the destination, and changes to the destination do not affect the source.
            if ( source.ParentEntities != null) {
                (( UserModel ) destination).ParentEntities = source.ParentEntities.ToList ( ) ;
            }
            else {
                (( UserModel ) destination).ParentEntities = null;
            }
            // Each string list goes through a helper instead of being assigned directly, so the
            // destination gets its own list, not the source's list object.
            if ( source.ParentEntitiesCode != null) {
                (( UserModel ) destination).ParentEntitiesCode = this.MapToListOfString ( source.ParentEntitiesCode) ;
            }
            else {
                (( UserModel ) destination).ParentEntitiesCode = null;
            }
            (( UserModel ) destination).ManagerMail = source.ManagerMail ;
            // Pre-fill axes are mapped element by element through their own helper, so the
            // destination holds mapped copies, not the source's list.
            if ( source.AxesPreFill != null) {
                (( UserModel ) destination).AxesPreFill = this.MapToListOfAxePreFillModel ( source.AxesPreFill) ;
            }
            else {
                (( UserModel ) destination).AxesPreFill = null;
            }
            // User parameters follow the same rule: they are mapped through a helper when present
            // and cleared to null when absent.
            if ( source.UserParameters != null) {
                (( UserModel ) destination).UserParameters = this.MapToListOfUserParameterModel ( source.UserParameters) ;
            }
            else {
                (( UserModel ) destination).UserParameters = null;
            }
            (( UserModel ) destination).CanManageAllCompanies = source.CanManageAllCompanies ;
            (( UserModel ) destination).AuditActiveUser = source.AuditActiveUser ;
            (( UserModel ) destination).AuditUserActions = source.AuditUserActions ;
            // AddToPayload and ExcludeFromJsonResult share one string-list helper, which is a
            // different helper from the one used for ParentEntitiesCode.
            if ( source.AddToPayload != null) {
                (( UserModel ) destination).AddToPayload = this.MapToListOfString1 ( source.AddToPayload) ;
            }
            else {
                (( UserModel ) destination).AddToPayload = null;
            }
            // A null exclusion list in the source clears whatever exclusion list the destination
            // had before.
            if ( source.ExcludeFromJsonResult != null) {
                (( UserModel ) destination).ExcludeFromJsonResult = this.MapToListOfString1 ( source.ExcludeFromJsonResult) ;
            }
            else {
                (( UserModel ) destination).ExcludeFromJsonResult = null;
            }
            (( UserModel ) destination).Payload = source.Payload ;
            (( UserModel ) destination).UseSsoAuthMode = source.UseSsoAuthMode ;
            (( UserModel ) destination).HasAdvancePaymentManualAffected = source.HasAdvancePaymentManualAffected ;
            (( UserModel ) destination).HasAdvancePaymentManualHybridTimeout = source.HasAdvancePaymentManualHybridTimeout ;
            // A scheduled company change is mapped into a new object when present. When there is
            // none, any pending change already on the destination is removed.
            if ( source.ScheduledCompanyChange != null) {
                (( UserModel ) destination).ScheduledCompanyChange = this.MapToUserCompanyChangeModel1 ( source.ScheduledCompanyChange) ;
            }
            else {
                (( UserModel ) destination).ScheduledCompanyChange = null;
            }
            (( UserModel ) destination).HasCompanyChanged = source.HasCompanyChanged ;
            // A scheduled profile change follows the same rule, so after this call the
            // destination's pending profile change always matches the source's.
            if ( source.ScheduledProfileChange != null) {
                (( UserModel ) destination).ScheduledProfileChange = this.MapToUserProfileChangeModel1 ( source.ScheduledProfileChange) ;
            }
            else {
                (( UserModel ) destination).ScheduledProfileChange = null;
            }
        }

        #endregion UserModel => obsario.Provider.ConnectedUser

        #region obsario.Provider.ConnectedUser => obsario.Provider.ConnectedUser

        /// <summary>
        /// Copies one ConnectedUser into another existing ConnectedUser. It first copies the
        /// members declared on ConnectedUser, then the same UserModel members as the overload
        /// above. The result is a full copy of both layers.
        /// </summary>
        public  void  MapToConnectedUser ( ConnectedUser  source, ConnectedUser  destination )
        {
            // If either argument is null, the method returns without writing anything, just like
            // the UserModel overload.
            if ( source == null || destination == null ) {
                return;
            }

            // These are the members declared only on ConnectedUser. They are the part the
            // UserModel overload never touches, which is why they are copied here first.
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
            // A null account-parameter list in the source clears the destination's list. A
            // non-null one is mapped into a separate list.
            if ( source.AccountParams != null) {
                destination.AccountParams = this.MapToListOfAccountParamModel ( source.AccountParams) ;
            }
            else {
                destination.AccountParams = null;
            }
            destination.GalratixAccountID = source.GalratixAccountID ;
            // After this line the copy continues with the members declared on UserModel. It
            // repeats the UserModel overload field for field, so a member added to UserModel has
            // to be added in both places.
            destination.DbName = source.DbName ;
            (( UserModel ) destination).AccountingAuxiliaryAccount = (( UserModel ) source).AccountingAuxiliaryAccount ;
            (( UserModel ) destination).AccountNumber = (( UserModel ) source).AccountNumber ;
            (( UserModel ) destination).ActivationDate = (( UserModel ) source).ActivationDate ;
            (( UserModel ) destination).ApprovalExempted = (( UserModel ) source).ApprovalExempted ;
            (( UserModel ) destination).AvatarID = (( UserModel ) source).AvatarID ;
            (( UserModel ) destination).BankName = (( UserModel ) source).BankName ;
            (( UserModel ) destination).CanCreatePersonnalCar = (( UserModel ) source).CanCreatePersonnalCar ;
            (( UserModel ) destination).CanDefineHisAnalytics = (( UserModel ) source).CanDefineHisAnalytics ;
            (( UserModel ) destination).CanRaiseLimitAmountCards = (( UserModel ) source).CanRaiseLimitAmountCards ;
            (( UserModel ) destination).CanRaiseLimits = (( UserModel ) source).CanRaiseLimits ;
            (( UserModel ) destination).CompanyID = (( UserModel ) source).CompanyID ;
            (( UserModel ) destination).CPAccountForProNonReimbursable = (( UserModel ) source).CPAccountForProNonReimbursable ;
            (( UserModel ) destination).CreationDate = (( UserModel ) source).CreationDate ;
            (( UserModel ) destination).Culture = (( UserModel ) source).Culture ;
            (( UserModel ) destination).CurrencyBeforeAmount = (( UserModel ) source).CurrencyBeforeAmount ;
            (( UserModel ) destination).DateFormatID = (( UserModel ) source).DateFormatID ;
            (( UserModel ) destination).DefaultCostCenterID = (( UserModel ) source).DefaultCostCenterID ;
            (( UserModel ) destination).DefaultExpenseReportTypeID = (( UserModel ) source).DefaultExpenseReportTypeID ;
            (( UserModel ) destination).DefaultReceiptSize = (( UserModel ) source).DefaultReceiptSize ;
            (( UserModel ) destination).DeviseID = (( UserModel ) source).DeviseID ;
            (( UserModel ) destination).DistanceMeasureIsKm = (( UserModel ) source).DistanceMeasureIsKm ;
            (( UserModel ) destination).EmailWhenManagerApproves = (( UserModel ) source).EmailWhenManagerApproves ;
            (( UserModel ) destination).EmailWhenManagerRejects = (( UserModel ) source).EmailWhenManagerRejects ;
            (( UserModel ) destination).EmailWhenNDFPayed = (( UserModel ) source).EmailWhenNDFPayed ;
            (( UserModel ) destination).EmailWhenNDFSubmited = (( UserModel ) source).EmailWhenNDFSubmited ;
            (( UserModel ) destination).EmailWhenNeedToAccountNDF = (( UserModel ) source).EmailWhenNeedToAccountNDF ;
            (( UserModel ) destination).EmailWhenNeedToApproveNDF = (( UserModel ) source).EmailWhenNeedToApproveNDF ;
            (( UserModel ) destination).EmailWhenNeedToVerifyNDF = (( UserModel ) source).EmailWhenNeedToVerifyNDF ;
            (( UserModel ) destination).EmployeeNumber = (( UserModel ) source).EmployeeNumber ;
            (( UserModel ) destination).FirstName = (( UserModel ) source).FirstName ;
            (( UserModel ) destination).GeneratedMail = (( UserModel ) source).GeneratedMail ;
            (( UserModel ) destination).GotCompanyCard = (( UserModel ) source).GotCompanyCard ;
            (( UserModel ) destination).GotProPayment = (( UserModel ) source).GotProPayment ;
            (( UserModel ) destination).GotTicketRestaurant = (( UserModel ) source).GotTicketRestaurant ;
            (( UserModel ) destination).HomeAddress = (( UserModel ) source).HomeAddress ;
            (( UserModel ) destination).HomeLat = (( UserModel ) source).HomeLat ;
            (( UserModel ) destination).HomeLng = (( UserModel ) source).HomeLng ;
            (( UserModel ) destination).HomePlaceID = (( UserModel ) source).HomePlaceID ;
            (( UserModel ) destination).HomeWorkDistance = (( UserModel ) source).HomeWorkDistance ;
            (( UserModel ) destination).InvalidMail = (( UserModel ) source).InvalidMail ;
            (( UserModel ) destination).JobTitle = (( UserModel ) source).JobTitle ;
            (( UserModel ) destination).GalratixID = (( UserModel ) source).GalratixID ;
            (( UserModel ) destination).LastAccessTime = (( UserModel ) source).LastAccessTime ;
            (( UserModel ) destination).LastName = (( UserModel ) source).LastName ;
            (( UserModel ) destination).Login = (( UserModel ) source).Login ;
            (( UserModel ) destination).Mail = (( UserModel ) source).Mail ;
            (( UserModel ) destination).ManagerID = (( UserModel ) source).ManagerID ;
            (( UserModel ) destination).MaxLimitAmountCards = (( UserModel ) source).MaxLimitAmountCards ;
            (( UserModel ) destination).NeedPasswordReset = (( UserModel ) source).NeedPasswordReset ;
            (( UserModel ) destination).Password = (( UserModel ) source).Password ;
            (( UserModel ) destination).PersonnalCarHaveToBeapproved = (( UserModel ) source).PersonnalCarHaveToBeapproved ;
            (( UserModel ) destination).PhoneNumberMobile = (( UserModel ) source).PhoneNumberMobile ;
            (( UserModel ) destination).PhoneNumberPro = (( UserModel ) source).PhoneNumberPro ;
            (( UserModel ) destination).PreFillCurrency = (( UserModel ) source).PreFillCurrency ;
            (( UserModel ) destination).RefundType = (( UserModel ) source).RefundType ;
            (( UserModel ) destination).RemoveHomeWorkDistance = (( UserModel ) source).RemoveHomeWorkDistance ;
            (( UserModel ) destination).RoleID = (( UserModel ) source).RoleID ;
            (( UserModel ) destination).RoutingNumber = (( UserModel ) source).RoutingNumber ;
            (( UserModel ) destination).SecuritySalt = (( UserModel ) source).SecuritySalt ;
            (( UserModel ) destination).State = (( UserModel ) source).State ;
            (( UserModel ) destination).SwiftOrBic = (( UserModel ) source).SwiftOrBic ;
            (( UserModel ) destination).TaxpayerIdentificationNumber = (( UserModel ) source).TaxpayerIdentificationNumber ;
            (( UserModel ) destination).UserProfileID = (( UserModel ) source).UserProfileID ;
            (( UserModel ) destination).VolumeMeasureIsLiter = (( UserModel ) source).VolumeMeasureIsLiter ;
            (( UserModel ) destination).VolumeMeasureUnit = (( UserModel ) source).VolumeMeasureUnit ;
            (( UserModel ) destination).WorkAddress = (( UserModel ) source).WorkAddress ;
            (( UserModel ) destination).WorkLat = (( UserModel ) source).WorkLat ;
            (( UserModel ) destination).WorkLng = (( UserModel ) source).WorkLng ;
            (( UserModel ) destination).WorkPlaceID = (( UserModel ) source).WorkPlaceID ;
            (( UserModel ) destination).ID = (( UserModel ) source).ID ;
            (( UserModel ) destination).Name = (( UserModel ) source).Name ;
            (( UserModel ) destination).UniqueID = (( UserModel ) source).UniqueID ;
            (( UserModel ) destination).AccountID = (( UserModel ) source).AccountID ;
            (( UserModel ) destination).Deleted = (( UserModel ) source).Deleted ;
            // The nested members below follow the same rules as in the UserModel overload: a value
            // is mapped into a new object or list when present, and a null in the source
            // overwrites the destination with null.
            if ( (( UserModel ) source).UserRole != null) {
                (( UserModel ) destination).UserRole = this.MapToRoleModel1 ( (( UserModel ) source).UserRole) ;
            }
            else {
                (( UserModel ) destination).UserRole = null;
            }
            // ToList gives the destination its own list, so two ConnectedUser instances never
            // share one ParentEntities list after this copy.
            if ( (( UserModel ) source).ParentEntities != null) {
                (( UserModel ) destination).ParentEntities = (( UserModel ) source).ParentEntities.ToList ( ) ;
            }
            else {
                (( UserModel ) destination).ParentEntities = null;
            }
            // Entity codes are copied through the same string-list helper as in the other
            // overload, so both paths give the same shape of result.
            if ( (( UserModel ) source).ParentEntitiesCode != null) {
                (( UserModel ) destination).ParentEntitiesCode = this.MapToListOfString ( (( UserModel ) source).ParentEntitiesCode) ;
            }
            else {
                (( UserModel ) destination).ParentEntitiesCode = null;
            }
            (( UserModel ) destination).ManagerMail = (( UserModel ) source).ManagerMail ;
            // Pre-fill axes are mapped element by element, not shared with the source.
            if ( (( UserModel ) source).AxesPreFill != null) {
                (( UserModel ) destination).AxesPreFill = this.MapToListOfAxePreFillModel ( (( UserModel ) source).AxesPreFill) ;
            }
            else {
                (( UserModel ) destination).AxesPreFill = null;
            }
            // User parameters are mapped when present and cleared when the source has none.
            if ( (( UserModel ) source).UserParameters != null) {
                (( UserModel ) destination).UserParameters = this.MapToListOfUserParameterModel ( (( UserModel ) source).UserParameters) ;
            }
            else {
                (( UserModel ) destination).UserParameters = null;
            }
            (( UserModel ) destination).CanManageAllCompanies = (( UserModel ) source).CanManageAllCompanies ;
            (( UserModel ) destination).AuditActiveUser = (( UserModel ) source).AuditActiveUser ;
            (( UserModel ) destination).AuditUserActions = (( UserModel ) source).AuditUserActions ;
            // Both payload-related string lists go through the second string-list helper, as in
            // the other overload.
            if ( (( UserModel ) source).AddToPayload != null) {
                (( UserModel ) destination).AddToPayload = this.MapToListOfString1 ( (( UserModel ) source).AddToPayload) ;
            }
            else {
                (( UserModel ) destination).AddToPayload = null;
            }
            // A null exclusion list clears any exclusions the destination had before this call.
            if ( (( UserModel ) source).ExcludeFromJsonResult != null) {
                (( UserModel ) destination).ExcludeFromJsonResult = this.MapToListOfString1 ( (( UserModel ) source).ExcludeFromJsonResult) ;
            }
            else {
                (( UserModel ) destination).ExcludeFromJsonResult = null;
            }
            (( UserModel ) destination).Payload = (( UserModel ) source).Payload ;
            (( UserModel ) destination).UseSsoAuthMode = (( UserModel ) source).UseSsoAuthMode ;
            (( UserModel ) destination).HasAdvancePaymentManualAffected = (( UserModel ) source).HasAdvancePaymentManualAffected ;
            (( UserModel ) destination).HasAdvancePaymentManualHybridTimeout = (( UserModel ) source).HasAdvancePaymentManualHybridTimeout ;
            // A pending company change on the destination is replaced or removed so it matches the
            // source.
            if ( (( UserModel ) source).ScheduledCompanyChange != null) {
                (( UserModel ) destination).ScheduledCompanyChange = this.MapToUserCompanyChangeModel1 ( (( UserModel ) source).ScheduledCompanyChange) ;
            }
            else {
                (( UserModel ) destination).ScheduledCompanyChange = null;
            }
            (( UserModel ) destination).HasCompanyChanged = (( UserModel ) source).HasCompanyChanged ;
            // A pending profile change is handled the same way, so after this method the
            // destination's scheduled changes always match the source's.
            if ( (( UserModel ) source).ScheduledProfileChange != null) {
                (( UserModel ) destination).ScheduledProfileChange = this.MapToUserProfileChangeModel1 ( (( UserModel ) source).ScheduledProfileChange) ;
            }
            else {
                (( UserModel ) destination).ScheduledProfileChange = null;
            }
        }

        #endregion obsario.Provider.ConnectedUser => obsario.Provider.ConnectedUser
    }
}
