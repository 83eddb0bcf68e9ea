// Stand-in for the front application's cash-server data: printable documents and bonus events.
using System;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Framework.Data;

namespace Brarovo.CashServer.Data
{
	/// <summary>
	/// A printable document that processing an order item gives back.
	/// </summary>
	public interface ICheque
	{
	}

	/// <summary>
	/// A loyalty bonus credited on an order's close, sent to the server through the update queue.
	/// </summary>
	public class OrderBonusEvent
	{
		public OrderBonusEvent(DateTime closeTime, decimal amount, string cardId, string loyaltyAppType)
		{
			Amount = amount;
			CardId = cardId;
		}

		public decimal Amount { get; }

		public string CardId { get; }

		public bool IsCancelled { get; private set; }

		public void Cancel()
		{
			IsCancelled = true;
		}

		/// <summary>
		/// The event as it stands now, for the update queue.
		/// </summary>
		public QueueEntity ConvertTo(IBaseOrder order)
		{
			return new QueueEntity(order.Id, MemberwiseClone());
		}
	}
}
