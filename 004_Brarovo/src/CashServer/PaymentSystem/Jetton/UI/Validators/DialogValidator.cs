/*
 * Base for dialog validators. Subclasses append newline-prefixed messages, and CheckDialog shows
 * them in one error box.
 */
using System;

namespace Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators
{
    public abstract class DialogValidator
    {
        protected internal abstract void CheckDialogInternal(CardDialogModel model, ref string errors);

        public bool CheckDialog(CardDialogModel model)
        {
            var errors = String.Empty;
            CheckDialogInternal(model, ref errors);

            if (errors != String.Empty)
            {
                // Trims the leading newline that every message adds, so "\nA\nB" shows as two
                // lines, A and B.
                JettonViewManager.ViewManager.MessageBox.ShowError(errors.TrimStart('\n'));
            }

            return errors == String.Empty;
        }
    }
}
