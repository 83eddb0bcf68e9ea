// Stand-in for the front application's orders, order items and their processing base, prices,
// bonus items and card parsers.
using System;
using System.Collections.Generic;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.PriceList;
using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.CashServer.Services.Data
{
	/// <summary>
	/// A bonus applied when an order closes, and cancelled when the order is cancelled.
	/// </summary>
	public abstract class BaseBonusItem
	{
		public abstract string Name { get; }

		public abstract void Process(IBaseOrder order, IOrderCloseParameters closeParameters);

		public abstract void Cancel(IBaseOrder order);

		public abstract bool Validate(decimal sum);
	}
}

namespace Brarovo.CashServer.Services.Data.Orders
{
	public interface IBaseOrder
	{
		Guid Id { get; }

		IEnumerable<OrderPayment> Payments { get; }

		OrderCloseInfo CloseInfo { get; }
	}

	public class Order : IBaseOrder
	{
		public Guid Id { get; } = Guid.NewGuid();

		public List<OrderPayment> Payments { get; } = new List<OrderPayment>();

		IEnumerable<OrderPayment> IBaseOrder.Payments => Payments;

		public OrderCloseInfo CloseInfo { get; } = new OrderCloseInfo();
	}

	public class OrderPayment
	{
		public Guid Type { get; set; }

		public decimal Sum { get; set; }
	}

	public class OrderCloseInfo
	{
		public DateTime CloseTime { get; set; }
	}

	public interface IOrderCloseParameters
	{
		decimal ChangeSum { get; }
	}

	public class OrderCloseParameters : IOrderCloseParameters
	{
		public decimal ChangeSum { get; set; }
	}

	public interface IServiceOrderItem
	{
		PaymentSystem PaymentSystem { get; }

		Product Dish { get; }
	}

	/// <summary>
	/// An order item that is a service of a payment system, such as a card activation.
	/// </summary>
	public class ServiceOrderItem : IServiceOrderItem
	{
		public PaymentSystem PaymentSystem { get; set; }

		public Product Dish { get; set; }
	}

	public class PaymentSystem
	{
		public Product ReplenishProduct { get; set; }
	}

	public class Product
	{
		public Guid Id { get; set; } = Guid.NewGuid();
	}

	public interface IServiceOrderItemData
	{
		IServiceOrderItemData Clone();
	}

	public interface IServiceOrderItemProcessor
	{
		bool CanProcess(IServiceOrderItemData data);

		ICheque Process(IServiceOrderItem orderItem, IServiceOrderItemData data, IBaseOrder order, IOrderPrices orderPrices, Guid? sessionId);

		void Cancel(IServiceOrderItem orderItem, IServiceOrderItemData data, Guid orderId, IOrderPrices orderPrices, Guid? sessionId);
	}

	/// <summary>
	/// Processes service order items of one data type: records a transaction and performs it, and
	/// on cancel records and performs the cancelling one.
	/// </summary>
	public abstract class ServiceOrderItemProcessor<TData, TTransaction> : IServiceOrderItemProcessor
		where TData : class, IServiceOrderItemData
	{
		private readonly Dictionary<IServiceOrderItem, TTransaction> processed = new Dictionary<IServiceOrderItem, TTransaction>();

		/// <summary>
		/// The transactions recorded, in order.
		/// </summary>
		public List<TTransaction> Transactions { get; } = new List<TTransaction>();

		public bool CanProcess(IServiceOrderItemData data) => data is TData;

		public ICheque Process(IServiceOrderItem orderItem, IServiceOrderItemData data, IBaseOrder order, IOrderPrices orderPrices, Guid? sessionId)
		{
			var transaction = CreateTransaction(orderItem, (TData)data, orderPrices, sessionId);
			Transactions.Add(transaction);
			processed[orderItem] = transaction;
			return PerformTransaction(orderItem, transaction, (TData)data, order, orderPrices);
		}

		public void Cancel(IServiceOrderItem orderItem, IServiceOrderItemData data, Guid orderId, IOrderPrices orderPrices, Guid? sessionId)
		{
			var cancelTransaction = CreateCancelTransaction(orderItem, (TData)data, orderPrices, sessionId);
			Transactions.Add(cancelTransaction);
			PerformCancelTransaction(processed[orderItem], (TData)data, orderId, cancelTransaction);
		}

		protected abstract TTransaction CreateTransaction(IServiceOrderItem orderItem, TData data, IOrderPrices orderPrices, Guid? sessionId);

		protected abstract ICheque PerformTransaction(IServiceOrderItem orderItem, TTransaction transaction, TData data, IBaseOrder order, IOrderPrices orderPrices);

		protected abstract TTransaction CreateCancelTransaction(IServiceOrderItem orderItem, TData data, IOrderPrices orderPrices, Guid? sessionId);

		protected abstract void PerformCancelTransaction(TTransaction transaction, TData data, Guid orderId, TTransaction cancelTransaction);
	}
}

namespace Brarovo.CashServer.Services.Data.PriceList
{
	public interface IOrderPrices
	{
		ItemPrice this[IServiceOrderItem item] { get; }
	}

	/// <summary>
	/// The computed price of each item of an order.
	/// </summary>
	public class OrderPrices : Dictionary<IServiceOrderItem, ItemPrice>, IOrderPrices
	{
	}

	public class ItemPrice
	{
		public decimal Cost { get; set; }
	}
}

namespace Brarovo.CashServer.Services.Data.CardParsers
{
	/// <summary>
	/// A card that authenticates a staff user.
	/// </summary>
	public class AuthCard : ICardInfo
	{
		public User User { get; set; }
	}
}
