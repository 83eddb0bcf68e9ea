using System;
using System.Globalization;

namespace Quarimex.Pos.Domain.BO.Transaction
{
	/// <summary>
	/// A terminal client of this POS; ExchangeDate is when its info was last sent to Main.
	/// </summary>
	public class PosClientInfo
	{
		public Guid TerminalId { get; set; }

		public DateTimeOffset? ExchangeDate
		{
			get => ExchangeDateText == null ? (DateTimeOffset?)null : DateTimeOffset.Parse(ExchangeDateText, CultureInfo.InvariantCulture);
			set => ExchangeDateText = ToStoredDate(value);
		}

		/// <summary>
		/// The stored form of ExchangeDate, which keeps its offset: SQLite has no such date type.
		/// </summary>
		protected internal string ExchangeDateText { get; set; }

		internal static string ToStoredDate(DateTimeOffset? date)
		{
			return date?.ToString("o", CultureInfo.InvariantCulture);
		}
	}
}
