using System;
using Brarovo.CashServer.PaymentSystem.Jetton.Cards;
using Brarovo.Data;

namespace Brarovo.CashServer.PaymentSystem.Jetton
{
	/// <summary>
	/// A card operation of an order item: its kind, amount, card and session.
	/// </summary>
	public class JettonCardTransaction
	{
		public JettonCardTransaction(DateTime timestamp, Services.Data.Orders.PaymentSystem paymentSystem, CardTransactionType type, Guid? sessionId, decimal amount, JettonCard card)
		{
			Timestamp = timestamp;
			Type = type;
			SessionId = sessionId;
			Amount = amount;
			Card = card;
		}

		public Guid Id { get; } = Guid.NewGuid();

		public DateTime Timestamp { get; }

		public CardTransactionType Type { get; }

		public Guid? SessionId { get; }

		public decimal Amount { get; }

		public JettonCard Card { get; }
	}
}
