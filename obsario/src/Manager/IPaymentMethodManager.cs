/*
 * Declares saving a payment method, which returns a PaymentMethodModel, on top of the In2fManager
 * members.
 */
using obsario.Model;

namespace obsario.Manager
{
    public interface IPaymentMethodManager : In2fManager
    {
        PaymentMethodModel Save(PaymentMethodModel model);
    }
}
