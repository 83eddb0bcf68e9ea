using Brarovo.CashServer.PaymentSystem.Jetton.UI.Validators;

namespace Brarovo.CashServer.PaymentSystem.Jetton
{
	/// <summary>
	/// What the module's parts share once it has started: the card server's client and the card
	/// dialog's default validator.
	/// </summary>
	public static class JettonPluginContext
	{
		public static JettonService Service { get; internal set; }

		public static DialogValidator DefaultCardDialogValidator { get; } = new CardDialogValidator();
	}
}
