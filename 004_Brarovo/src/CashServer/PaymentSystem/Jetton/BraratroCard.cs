using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.CashServer.PaymentSystem.Jetton
{
	/// <summary>
	/// A loyalty card as swiped: its track, whose external id the card masks give.
	/// </summary>
	public class BraratroCard : ICardInfo
	{
		public BraratroCard(string track)
		{
			Track = track;
		}

		public string Track { get; }
	}
}
