/*
 * Extension method that turns a card cheque type into the localized operation name that
 * BraratroCardInfo stores for the receipt.
 */
using System;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Cheques
{
    internal static class BraratroCardChequeTypesHelper
    {
        public static string GetOperationName(
            this BraratroCardChequeTypes type)
        {
            // Each of the seven handled types returns its own resource string, and Void maps to
            // the void-transaction text.
            switch (type)
            {
                case BraratroCardChequeTypes.Bonus:
                    return JettonLocalResources.ActionBonus;
                case BraratroCardChequeTypes.Activation:
                    return JettonLocalResources.ActionActivation;
                case BraratroCardChequeTypes.Check:
                    return JettonLocalResources.ActionCheck;
                case BraratroCardChequeTypes.Deactivation:
                    return JettonLocalResources.ActionDeactivation;
                case BraratroCardChequeTypes.Payment:
                    return JettonLocalResources.ActionPayment;
                case BraratroCardChequeTypes.Replenishment:
                    return JettonLocalResources.ActionReplenishment;
                case BraratroCardChequeTypes.Void:
                    return JettonLocalResources.ActionVoidTransaction;
            }
            
            // A value with no case above ends here with NotSupportedException, so building a
            // BraratroCardInfo with such a type fails.
            throw new NotSupportedException();
        }
    }
}
