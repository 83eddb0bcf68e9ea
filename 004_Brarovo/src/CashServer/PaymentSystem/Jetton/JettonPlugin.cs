using System.Collections.Generic;
using Brarovo.CashServer.PaymentSystem.Jetton.Cards;
using Brarovo.CashServer.PaymentSystem.Jetton.OrderItems;
using Brarovo.CashServer.PaymentSystem.Jetton.UI;
using Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.CashServer.PaymentSystem.Jetton
{
	/// <summary>
	/// The module's start, which the front calls: Start once, then a Take method when the cashier
	/// adds a card item to an order or a bonus card to its closing.
	/// </summary>
	public static class JettonPlugin
	{
		/// <summary>
		/// Reads the settings file, connects the card server's client and hands the activation and
		/// replenishment processors to the front.
		/// </summary>
		public static void Start(string configPath)
		{
			JettonConfig.Load(configPath);
			JettonPluginContext.Service = new JettonService(JettonConfig.Instance.ServerAddress);
			ServiceFactory.Instance.CashServer.OrderItemProcessors.Add(new JettonActivationProcessor());
			ServiceFactory.Instance.CashServer.OrderItemProcessors.Add(new JettonReplenishmentProcessor());
		}

		/// <summary>
		/// The data of a card activation item for the card taken through the card dialog; null
		/// when the dialog is cancelled.
		/// </summary>
		public static IServiceOrderItemData TakeActivationCard()
		{
			var model = new CardDialogModel(JettonLocalResources.DialogTitleActivation);
			return JettonViewManager.Instance.ShowOkCancelDialog(model, JettonPluginContext.DefaultCardDialogValidator)
				? new JettonActivationData(new JettonCard(model.Card.CardExternalId()))
				: null;
		}

		/// <summary>
		/// The data of a replenishment item for the card and sum taken through the card dialog;
		/// null when the dialog is cancelled.
		/// </summary>
		public static IServiceOrderItemData TakeReplenishmentCard(out decimal sum)
		{
			var model = new CardDialogModel(JettonLocalResources.DialogTitleReplenishment);
			var validator = new CompositeDialogValidator
			{
				Validators = new List<DialogValidator> { JettonPluginContext.DefaultCardDialogValidator, new CardDialogReplenishmentValidator() }
			};
			var taken = JettonViewManager.Instance.ShowOkCancelDialog(model, validator);
			sum = model.Sum;
			return taken ? new JettonReplenishmentData(new JettonCard(model.Card.CardExternalId())) : null;
		}

		/// <summary>
		/// The bonus item for the card taken through the payment dialog; null when it is cancelled.
		/// </summary>
		public static BaseBonusItem TakeBonusCard()
		{
			var card = (BraratroCard)JettonViewManager.Instance.ShowPaymentDialog();
			return card == null ? null : new BraratroCardBonus(JettonConfig.Instance.BonusServiceId, JettonLocalResources.ActionBonus, card, null);
		}
	}
}
