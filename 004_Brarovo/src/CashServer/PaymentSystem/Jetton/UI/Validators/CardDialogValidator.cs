/*
 * Validator that adds one error line when the dialog model holds no card.
 */
using Brarovo.Front.Localization.Resources;

namespace Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators
{
    internal class CardDialogValidator : DialogValidator
    {
        protected internal override void CheckDialogInternal(CardDialogModel model, ref string errors)
        {
            if (model.Card == null)
                errors = errors + "\n" + JettonLocalResources.ErrorDialogCardNotSlided;
        }
    }
}
