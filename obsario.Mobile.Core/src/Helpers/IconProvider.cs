/*
 * Maps model values to icon name strings: an axe by its type and specific code, a payment method
 * type by name, and a vehicle type by its id. Each method is a plain switch with no state.
 * Unmatched input yields either an empty string or a fallback icon, depending on the method.
 */
using obsario.Model;

namespace obsario.Mobile.Core.Helpers
{
    public static class IconProvider
    {
        /// <summary>
        /// Reads TradCode and SpecificCode before switching, so a null axe throws here. Types with
        /// a fixed icon return at once. Dropdown uses the task icon only when TradCode is
        /// "AxeGen2Task". Any type not listed returns an empty string.
        /// </summary>
        public static string GetAxeIcon(AxeModel axe)
        {
            var tradCode = axe.TradCode;
            var specificCode = axe.SpecificCode;
            switch (axe.Type)
            {
                case "Checkbox": return "fal-check-square";
                case "DecimalInput": return "n2fi-decimal";
                case "IntegerInput": return "n2fi-integer";
                case "StringInput": return "fal-font";
                case "Dropdown": if (tradCode == "AxeGen2Task") return "fal-tasks"; return "fal-list-ul";
                case "Specific":
                    switch (specificCode)
                    {
                        case "Receipt": return "fa-camera";
                    }
                    // Only a Specific axe other than Receipt gets past the first switch, so the
                    // second switch applies to Specific axes alone: SpecificCode "Tax" gives
                    // "fal-gavel", and an unknown code gives "fal-star".
                    break;
                default:
                    return string.Empty;
            }
            switch (specificCode)
            {
                case "Tax": return "fal-gavel";
                case "Comment": return "fal-comment";
                case "Client": return "fal-users";
                case "PaymentMethod": return "fal-credit-card";
                case "Project": return "fal-file-text";
                default: return "fal-star";
            }
        }
        
        public static string GetPaymentMethodTypeIcon(string paymentMethodType)
        {
            // Several card kinds share the credit card icon; a null or unlisted type matches no
            // case and falls through to the empty string below.
            switch (paymentMethodType)
            {
                case "BankTransfer": return "fa-exchange";
                case "Cash": return "fa-money";
                case "DirectDebit": return "n2fi-direct-debit";
                case "ElectronicTolling": return "n2fi-electronic-tolling";
                case "Other": return "fa-question";
                case "Paypal": return "fa-paypal";
                case "Check": return "n2fi-check";
                case "CreditCard":
                case "CardOBSARIO":
                case "VirtualCardOBSARIO":
                case "VirtualUniqueCardOBSARIO":
                    return "fa-credit-card";
            }
            return "";
        }

        public static string GetVehicleTypeIcon(int vehicleTypeId)
        {
            // Both truck sizes share one icon, and Other returns the same question icon as any id
            // not listed.
            switch (vehicleTypeId)
            {
                case (int)ModelConstants.GeneralVehicleType.Other:
                    return "fa-question";
                case (int)ModelConstants.GeneralVehicleType.Plane:
                    return "fa-plane";
                case (int)ModelConstants.GeneralVehicleType.Ship:
                    return "fa-ship";
                case (int)ModelConstants.GeneralVehicleType.Truck_Medium:
                    return "fa-truck";
                case (int)ModelConstants.GeneralVehicleType.Truck_Heavy:
                    return "fa-truck";
                case (int)ModelConstants.GeneralVehicleType.Bike:
                    return "fa-bicycle";
                case (int)ModelConstants.GeneralVehicleType.Motorbike:
                    return "fa-motorcycle";
                case (int)ModelConstants.GeneralVehicleType.Car:
                    return "fa-car";
                default:
                    return "fa-question";
            }
        }
    }
}
