using System;
using System.Collections.Generic;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Views.Cheques;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Cheques
{
	/// <summary>
	/// The cheque of one card operation, which the card server's client fills from the server's
	/// answer.
	/// </summary>
	public class JettonCheque : ICheque
	{
		private readonly int chequeAmount;
		private readonly bool printErrors;
		private readonly IBaseOrder order;

		public JettonCheque(Guid id, int chequeAmount, bool printErrors, BraratroCardChequeTypes type, IBaseOrder order)
		{
			Id = id;
			this.chequeAmount = chequeAmount;
			this.printErrors = printErrors;
			Type = type;
			this.order = order;
		}

		public Guid Id { get; }

		public BraratroCardChequeTypes Type { get; }

		public decimal Amount { get; internal set; }

		public string OperationId { get; internal set; }

		public string CardNumber { get; internal set; }

		public string CardOwner { get; internal set; }

		public DateTime HostTime { get; internal set; }

		public List<BraratroCardRow> Rows { get; } = new List<BraratroCardRow>();

		/// <summary>
		/// Why the server refused the operation; null when it was done.
		/// </summary>
		public string Error { get; internal set; }

		public bool IsSuccessful => Error == null;

		/// <summary>
		/// The amount the server reports for the operation.
		/// </summary>
		public decimal GetAmount()
		{
			return Amount;
		}

		/// <summary>
		/// The receipts to print: the full receipt, then a short copy for each further one; none for
		/// a refused operation unless errors are printed.
		/// </summary>
		public IEnumerable<object> GetReceipts(ChequeCommonData data)
		{
			if (!IsSuccessful && !printErrors)
				yield break;

			var receipt = new BraratroCard(data, Id, Type, order, CardOwner, CardNumber, Error, OperationId, Amount, IsSuccessful, Rows, HostTime);
			yield return receipt;
			for (var copy = 1; copy < chequeAmount; copy++)
				yield return new BraratroCardShort((BraratroCardInfo)receipt.CardInfo, data);
		}
	}
}
