using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Cards
{
	/// <summary>
	/// A card as the card server knows it, by its external id.
	/// </summary>
	public class JettonCard : ICardInfo
	{
		public JettonCard(string externalId)
		{
			ExternalId = externalId;
		}

		public string ExternalId { get; }
	}
}
