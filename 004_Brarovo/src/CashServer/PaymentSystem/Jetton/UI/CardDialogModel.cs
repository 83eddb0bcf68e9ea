using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.CashServer.PaymentSystem.Jetton.UI
{
	/// <summary>
	/// The card dialog's state: its title, the swiped card, the operation code and the sum.
	/// </summary>
	public class CardDialogModel
	{
		public CardDialogModel(string title)
		{
			Title = title;
		}

		public string Title { get; }

		public ICardInfo Card { get; set; }

		public string OperationCode { get; set; }

		public decimal Sum { get; set; }
	}
}
