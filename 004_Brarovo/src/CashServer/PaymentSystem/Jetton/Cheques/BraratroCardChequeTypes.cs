namespace Brarovo.CashServer.PaymentSystem.Jetton.Cheques
{
	/// <summary>
	/// The card operation a receipt is for.
	/// </summary>
	public enum BraratroCardChequeTypes
	{
		Bonus,
		Activation,
		Check,
		Deactivation,
		Payment,
		Replenishment,
		Void
	}
}
