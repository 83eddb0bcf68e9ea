/*
 * Validator requiring the dialog's operation code to be present and to be a well-formed Guid.
 */
using Brarovo.Front.Localization.Resources;

namespace Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators
{
    internal class CardDialogOperationGuidValidator: DialogValidator
    {
        protected internal override void CheckDialogInternal(CardDialogModel model, ref string errors)
        {
            // Adds at most one error: an empty code is reported as missing and never also as
            // malformed.
            if (string.IsNullOrEmpty(model.OperationCode))
                errors = errors + "\n" + JettonLocalResources.ErrorDialogOperationNameNull;
            else if (!GuidHelper.IsCorrectGuid(model.OperationCode))
                errors = errors + "\n" + JettonLocalResources.ErrorDialogOperationNameNotGuid;
        }
    }
}
