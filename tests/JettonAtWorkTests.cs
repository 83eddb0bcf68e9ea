/*
 * Exercises the Jetton payment module end to end. A card server listens on a free loopback port,
 * the plugin starts from a copy of JettonConfig.xml pointed at that port, and a scripted front
 * plays the cashier. The tests take cards through the plugin's dialogs and run them through
 * order-item processors or the bonus flow. They then check amounts, recorded transactions, queued
 * events and the server's balances.
 */
using System;
using System.IO;
using System.Linq;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.PaymentSystem.Jetton;
using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.CashServer.PaymentSystem.Jetton.OrderItems;
using Brarovo.CashServer.PaymentSystem.Jetton.UI;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.PriceList;
using Brarovo.Data;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Main.MVC;
using Brarovo.Front.Views.Cheques;
using CardServer;
using Xunit;
using BraratroCard = Brarovo.CashServer.PaymentSystem.Jetton.BraratroCard;

namespace Loyalty.Tests
{
	/// <summary>
	/// The Jetton module started as the front starts it, against the card server stand-in.
	/// </summary>
	public class JettonAtWorkTests : IDisposable
	{
		private readonly CardProcessingServer server;
		private readonly string config = Path.GetTempFileName();
		private readonly ViewManager front = new ViewManager();

		public JettonAtWorkTests()
		{
			// Each test instance gets its own server on a port that is free at that moment.
			var port = MainExchangeTests.FreePort();
			server = new CardProcessingServer(port, 5);
			server.Start();
			// Replaces the text 8090 in the template so the plugin reaches this server.
			File.WriteAllText(config, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JettonConfig.xml")).Replace("8090", port.ToString()));
			JettonPlugin.Start(config);
			// Dialogs that the plugin opens read their input from this front.
			Controller.ViewManager = front;
		}

		public void Dispose()
		{
			server.Dispose();
			File.Delete(config);
		}

		/// <summary>
		/// Each input line is one cashier action, and the dialogs consume the lines in order across
		/// calls.
		/// </summary>
		private void Type(string input) => front.Input = new StringReader(input);

		[Fact]
		public void CardItemsRecordTheirTransactionsAndCancelAsVoids()
		{
			var order = new Order();
			var item = new ServiceOrderItem { Dish = new Product(), PaymentSystem = new PaymentSystem { ReplenishProduct = new Product() } };
			var topUp = new ServiceOrderItem { PaymentSystem = item.PaymentSystem };
			var prices = new OrderPrices { [item] = new ItemPrice { Cost = 300 }, [topUp] = new ItemPrice { Cost = 150 } };
			// The first dialog takes the card and confirms; the second takes the same card and a
			// sum of 150, then confirms.
			Type("card red-0042\nok\ncard red-0042\nsum 150\nok\n");
			var activation = JettonPlugin.TakeActivationCard();
			var replenishment = JettonPlugin.TakeReplenishmentCard(out var sum);
			var processors = ServiceFactory.Instance.CashServer.OrderItemProcessors;

			// Last picks the last processor in the list that accepts the card.
			var activated = (JettonCheque)processors.Last(p => p.CanProcess(activation)).Process(item, activation, order, prices, null);
			var replenisher = (JettonReplenishmentProcessor)processors.Last(p => p.CanProcess(replenishment));
			var replenished = (JettonCheque)replenisher.Process(topUp, replenishment, order, prices, null);

			// The activation is charged at the item's 300 and the top-up at 150, and the card row
			// holds 450, which is 300 + 150.
			Assert.Equal((300m, 150m, 150m), (activated.GetAmount(), sum, replenished.GetAmount()));
			Assert.Equal(450, replenished.Rows.Single().Value);
			Assert.Equal(2, replenished.GetReceipts(new ChequeCommonData()).Count());
			var recorded = replenisher.Transactions.Single();
			// The recorded card's external id is "red", not the whole "red-0042".
			Assert.Equal((CardTransactionType.Replenish, 150m, "red"), (recorded.Type, recorded.Amount, recorded.Card.ExternalId));

			// Cancel records a Void of the same 150 on the same card, and the server balance
			// returns to the 300 from the activation.
			replenisher.Cancel(topUp, replenishment, order.Id, prices, null);

			var voided = replenisher.Transactions.Last();
			Assert.Equal((CardTransactionType.Void, 150m, recorded.Card), (voided.Type, voided.Amount, voided.Card));
			Assert.Equal(300, server.Balance("red"));
		}

		[Fact]
		public void BonusIsCreditedOnCloseAndReversedOnCancel()
		{
			var queue = ServiceFactory.Instance.CashServer.UpdateTasksQueueManager.Queue;
			// Activates "blue" with 100 on the server directly, without a dialog.
			JettonPluginContext.Service.Activate("card", Guid.NewGuid(), "blue", 100, null, new JettonCheque(Guid.NewGuid(), 1, false, BraratroCardChequeTypes.Activation, null), null);
			// Two card dialogs, one for each TakeBonusCard call below.
			Type("card blue-1\nok\ncard blue-1\nok\n");
			var bonus = JettonPlugin.TakeBonusCard();
			// 600 is paid with a type the config lists as applicable, and 400 with an unknown
			// type.
			var order = new Order { Payments = { new OrderPayment { Type = JettonConfig.Instance.ApplicablePaymentTypes.First(), Sum = 600 }, new OrderPayment { Type = Guid.NewGuid(), Sum = 400 } } };
			var queued = queue.Count;

			// Closing with 100 change credits 25 to blue, which raises its balance from 100 to
			// 125, and queues one bonus event that is not cancelled.
			bonus.Process(order, new OrderCloseParameters { ChangeSum = 100 });

			var credited = (OrderBonusEvent)queue.Last().Data;
			Assert.Equal((25m, "blue", false), (credited.Amount, credited.CardId, credited.IsCancelled));
			Assert.Equal(125, server.Balance("blue"));

			// Cancel queues a second event marked cancelled and takes the 25 back.
			bonus.Cancel(order);

			Assert.True(((OrderBonusEvent)queue.Last().Data).IsCancelled);
			Assert.Equal((100m, queued + 2), (server.Balance("blue").Value, queue.Count));

			// With no applicable payment, neither Process nor a later Cancel changes the balance
			// or the queue.
			var nothing = JettonPlugin.TakeBonusCard();
			nothing.Process(new Order { Payments = { new OrderPayment { Type = Guid.NewGuid(), Sum = 300 } } }, new OrderCloseParameters());
			nothing.Cancel(order);
			Assert.Equal((100m, queued + 2), (server.Balance("blue").Value, queue.Count));
		}

		[Fact]
		public void PaymentDialogStaysOpenWhileTheValidatorFails()
		{
			// Confirming before a card is read fails the validator, so the dialog shows one error
			// and stays open for the next lines.
			Type("ok\ncard red-1\nok\n");
			Assert.Equal("red-1", ((BraratroCard)JettonViewManager.Instance.ShowPaymentDialog()).Track);
			Assert.Equal("Карта не была проведена.", front.MessageBox.Errors.Single());

			Type("card red-1\ncancel\n");
			// Cancelling returns null instead of a card.
			Assert.Null(JettonViewManager.Instance.ShowPaymentDialog());
		}
	}
}
