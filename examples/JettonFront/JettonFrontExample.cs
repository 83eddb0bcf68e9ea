/*
 * Drives the Jetton module the way the front would. It sets the till and user on the shared
 * ServiceFactory and starts the plugin with its config file. It then processes an activation and a
 * replenishment as service order items, printing each receipt. Finally it closes an order with the
 * guest's bonus card and cancels it, printing the update queue's size after each step; the queue
 * only grows, because the stub's queue manager just appends.
 */
using System;
using System.IO;
using System.Linq;
using Brarovo.CashServer.PaymentSystem.Jetton;
using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.PriceList;
using Brarovo.Front.PrintTemplates.Cheques.Xslt.TemplateModels;
using Brarovo.Front.Views.Cheques;

namespace Brarovo.Front.Examples
{
	/// <summary>
	/// Plays the front's part with the Jetton module: the card dialogs take their input from the
	/// console (see the README).
	/// </summary>
	public static class JettonFrontExample
	{
		public static void Main()
		{
			ServiceFactory.Instance.LocalDevices.LocalTerminal.FriendlyName = "Till 1";
			ServiceFactory.Instance.Users.ActiveSession.User.Name = "Anna";
			// The config path is built from the application's base directory, so it does not
			// depend on the working directory.
			JettonPlugin.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JettonConfig.xml"));

			var order = new Order();
			var prices = new OrderPrices();
			Console.WriteLine("Activation: swipe a card.");
			// Activation is priced at 300; the replenishment below uses the sum typed into its
			// dialog.
			ProcessItem(order, prices, JettonPlugin.TakeActivationCard(), 300);
			Console.WriteLine("Replenishment: swipe a card and give the sum.");
			var replenishment = JettonPlugin.TakeReplenishmentCard(out var sum);
			ProcessItem(order, prices, replenishment, sum);

			Console.WriteLine("Closing the order: swipe the guest's card.");
			var bonus = JettonPlugin.TakeBonusCard();
			// The order is paid 1000 with the first payment type the Jetton config accepts; First
			// throws if that list is empty.
			order.Payments.Add(new OrderPayment { Type = JettonConfig.Instance.ApplicablePaymentTypes.First(), Sum = 1000 });
			order.CloseInfo.CloseTime = DateTime.Now;
			bonus.Process(order, new OrderCloseParameters { ChangeSum = 50 });
			Console.WriteLine($"{bonus.Name}: queued {ServiceFactory.Instance.CashServer.UpdateTasksQueueManager.Queue.Count} bonus event(s)");
			bonus.Cancel(order);
			Console.WriteLine($"Order cancelled: queued {ServiceFactory.Instance.CashServer.UpdateTasksQueueManager.Queue.Count} bonus event(s)");
		}

		private static void ProcessItem(Order order, OrderPrices prices, IServiceOrderItemData data, decimal cost)
		{
			var item = new ServiceOrderItem { Dish = new Product(), PaymentSystem = new PaymentSystem { ReplenishProduct = new Product() } };
			prices[item] = new ItemPrice { Cost = cost };
			// First throws when no registered processor accepts this data type.
			var processor = ServiceFactory.Instance.CashServer.OrderItemProcessors.First(p => p.CanProcess(data));
			var cheque = (JettonCheque)processor.Process(item, data, order, prices, Guid.NewGuid());
			foreach (var receipt in cheque.GetReceipts(new ChequeCommonData()))
			{
				var info = (receipt as IBraratroCard)?.CardInfo ?? ((IBraratroCardShort)receipt).CardInfo;
				Console.WriteLine($"[{receipt.GetType().Name}] {info.OperationName}, card {info.CardNumber}, {info.Amount}; {info.ErrorString}" +
					$" {string.Join(", ", info.ChequeRows.Select(r => r.Name + " " + r.Value))}; cashier {info.CashierName}, {info.Terminal}");
			}
		}
	}
}
