/*
 * Checks the entered replenishment sum against the configured minimum, maximum and optional step.
 * It appends one line to errors for each rule broken.
 */
using Brarovo.Front.Localization.Resources;
using Brarovo.Framework.Common.Currency;

namespace Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators
{
    internal class CardDialogReplenishmentValidator : DialogValidator
    {
        protected internal override void CheckDialogInternal(
            CardDialogModel model,
            ref string errors)
        {
            // A sum below the minimum reports the minimum. Otherwise a zero sum still gets the
            // too-small message with 0, which matters when the minimum is zero or negative.
            if (model.Sum < JettonConfig.Instance.ReplenishmentMin)
            {
                errors = errors + "\n" + string.Format(
                    JettonLocalResources.ErrorDialogSumTooSmallFormat,
                    JettonConfig.Instance.ReplenishmentMin,
                    CurrencyHelper.GuiCurrencyName);
            }
            else if (model.Sum == 0)
            {
                errors = errors + "\n" + string.Format(
                    JettonLocalResources.ErrorDialogSumTooSmallFormat,
                    decimal.Zero,
                    CurrencyHelper.GuiCurrencyName);
            }

            // Checked independently of the lower-bound branch above.
            if (model.Sum > JettonConfig.Instance.ReplenishmentMax)
            {
                errors = errors + "\n" + string.Format(
                    JettonLocalResources.ErrorDialogSumTooBigFormat,
                    JettonConfig.Instance.ReplenishmentMax,
                    CurrencyHelper.GuiCurrencyName);
            }

            // Skipped when no step is set. For example, with step 50 a sum of 120 fails because
            // 120 % 50 is 20, while 150 passes.
            if (JettonConfig.Instance.ReplenishmentStep != null &&
                model.Sum % JettonConfig.Instance.ReplenishmentStep.Value != 0)
            {
                errors = errors + "\n" + string.Format(
                    JettonLocalResources.ErrorDialogSumNotMultipleFormat,
                    JettonConfig.Instance.ReplenishmentStep,
                    CurrencyHelper.GuiCurrencyName);
            }
        }
    }
}
