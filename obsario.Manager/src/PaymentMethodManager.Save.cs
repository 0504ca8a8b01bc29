/*
 * Checks a payment method model and stores it through the axe provider. Save throws a translated
 * error if the provider reports a payment method matching the card number and additional matching
 * info. Otherwise it gives an unsaved model a new unique ID, clears company debiting for non-pro
 * models and rejects an over-long account. It then traces, saves and returns the same instance.
 */
using System;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager
{
    public class PaymentMethodManager : IPaymentMethodManager, In2fManager
    {
        private readonly IAxeProvider axeProvider;
        private readonly ITranslationProvider translationProvider;
        private readonly ConnectedUser connectedUser;
        private readonly In2fContext obsaRioContext;
        private readonly ITraceService traceService;

        public PaymentMethodManager(IAxeProvider axeProvider, ITranslationProvider translationProvider, ConnectedUser connectedUser, In2fContext obsaRioContext, ITraceService traceService)
        {
            this.axeProvider = axeProvider;
            this.translationProvider = translationProvider;
            this.connectedUser = connectedUser;
            this.obsaRioContext = obsaRioContext;
            this.traceService = traceService;
        }

        public PaymentMethodModel Save(PaymentMethodModel model)
        {
            var existingPaymentMethod = axeProvider.GetPaymentMethodWithCardNumber(model.AxeID, model.ID, model.CardNumber, model.AdditionalMatchingInfo);
            if (existingPaymentMethod != null)
            {
                // The message's {0}, {1} and {2} become the found method's code, its user
                // translation and its axe company.
                var errorMessage = translationProvider.GetAppTranslation("AXE_VALUE_ERROR_CARD_NUMBER_NOT_UNIQUE", connectedUser.Culture)
                    .Replace("{0}", existingPaymentMethod.Code)
                    .Replace("{1}", translationProvider.GetUserTranslation(existingPaymentMethod.TradCode, connectedUser.Culture, connectedUser.AccountID))
                    .Replace("{2}", axeProvider.GetAxeCompany(existingPaymentMethod.AxeID));
                throw new obsarioException(obsarioErrorCode.PaymentMethodSaveCardNo_NotUnique, errorMessage) { AppTradCode = false };
            }

            // An ID below 1, such as 0, gets a fresh UniqueID; an ID of 1 or more keeps its own.
            if(model.ID < 1)
            {
                model.UniqueID = obsaRioContext.NewGuid();
            }

            if (!model.IsPro)
            {
                model.IsDebitingCompany = false;
            }

            // A null account passes, because ?.Length gives null and the comparison is false. A
            // 51-character value throws, but UniqueID and IsDebitingCompany may already be changed
            // on the caller's model.
            if(model.AccountToChargedWhenUnauthorizedExpense?.Length > 50)
            {
                throw new obsarioException(obsarioErrorCode.PaymentMethodAccountWhenUnauthorizedtLengthGreaterThan50, "ACCOUNT_WHEN_UNAUTHORIZED_EXPENSE_LENGTH_GREATER_THAN_50") { AppTradCode = true };
            }

            traceService.Info("Sauvegarde d'un AxeValue " + model.UniqueID + " ...", (object)null, "", (TraceAccount)null);
            axeProvider.Save(model, true, false);
            traceService.Info("Sauvegarde d'un AxeValue " + model.UniqueID + " effectuée.", (object)null, "", (TraceAccount)null);

            return model;
        }

    }
}
