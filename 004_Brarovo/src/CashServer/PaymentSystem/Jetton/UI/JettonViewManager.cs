/*
 * Singleton, created on first use, that shows the card dialog as a popup and returns what the user
 * confirmed.
 */
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Main.MVC;
using Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators;

namespace Brarovo.CashServer.PaymentSystem.Jetton.UI
{
    public sealed class JettonViewManager
    {
        private static JettonViewManager instance;
        
        public static JettonViewManager Instance
        {
            // Created on first access and reused afterwards.
            get { return instance ?? (instance = new JettonViewManager()); }
        }
        
        public static ViewManager ViewManager
        {
            get { return (ViewManager) Controller.ViewManager; }
        }

        public bool ShowOkCancelDialog(
            CardDialogModel model,
            DialogValidator validator)
        {
            var screenState = new CardDialogScreenState(model, validator);
            // The validator travels inside the screen state, and the popup's boolean result is
            // returned as is.
            return ViewManager.ShowPopupWithResult(screenState);
        }

        public ICardInfo ShowPaymentDialog()
        {
            var model = new CardDialogModel(JettonLocalResources.DialogTitlePayment);
            // Returns the card from the model only when the dialog ends with true; otherwise it
            // returns null.
            return ShowOkCancelDialog(model, 
                JettonPluginContext.DefaultCardDialogValidator) ? 
                model.Card : null;
        }
    }
}
