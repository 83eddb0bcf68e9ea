using System;

namespace Quarimex.Pos.Domain.BO.Transaction
{
	/// <summary>
	/// A loyalty transaction made on this POS; ExchangeDate is when it was last sent to Main.
	/// </summary>
	public class Transaction
	{
		public Guid Id { get; set; }

		public DateTime? ExchangeDate { get; set; }
	}
}
