using System.Globalization;
using Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators;
using Brarovo.Front.Main.MVC;

namespace Brarovo.CashServer.PaymentSystem.Jetton.UI
{
	/// <summary>
	/// The card dialog as a popup: it takes "card TRACK", "code CODE" and "sum SUM" as input, and
	/// closes on OK only when the validator passes.
	/// </summary>
	public class CardDialogScreenState : PopupScreenStateBase
	{
		private readonly CardDialogModel model;
		private readonly DialogValidator validator;

		public CardDialogScreenState(CardDialogModel model, DialogValidator validator)
		{
			this.model = model;
			this.validator = validator;
		}

		public override void Input(string line)
		{
			var parts = line.Split(new[] { ' ' }, 2);
			var value = parts.Length > 1 ? parts[1].Trim() : "";
			switch (parts[0])
			{
				case "card":
					model.Card = new BraratroCard(value);
					break;
				case "code":
					model.OperationCode = value;
					break;
				case "sum":
					model.Sum = decimal.Parse(value, CultureInfo.InvariantCulture);
					break;
			}
		}

		public override bool Ok()
		{
			return validator.CheckDialog(model);
		}
	}
}
