/*
 * Runs several validators in list order over one model, collecting all their messages into one
 * error string.
 */
using System.Collections.Generic;

namespace Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators
{
    internal class CompositeDialogValidator : DialogValidator
    {
        public List<DialogValidator> Validators { get; set; }

        protected internal override void CheckDialogInternal(
            CardDialogModel model,
            ref string errors)
        {
            // Validators must be set before use; a null list throws here.
            foreach (var validator in Validators)
            {
                validator.CheckDialogInternal(model, ref errors);
            }
        }
    }
}
