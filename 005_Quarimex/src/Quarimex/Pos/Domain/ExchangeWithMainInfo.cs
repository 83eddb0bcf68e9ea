using System;

namespace Quarimex.Pos.Domain
{
	/// <summary>
	/// When an exchange with Main last ran, last succeeded and last failed, and why.
	/// </summary>
	public class ExchangeWithMainInfo
	{
		public DateTime? LastExchangeTime { get; private set; }

		public DateTime? LastSuccessExchangeTime { get; private set; }

		public DateTime? LastErrorExchangeTime { get; private set; }

		public string LastErrorExchangeMessage { get; private set; }

		public void ApplySuccessExchange(DateTime time)
		{
			LastExchangeTime = time;
			LastSuccessExchangeTime = time;
		}

		public void ApplyErrorExchange(DateTime time, string message)
		{
			LastExchangeTime = time;
			LastErrorExchangeTime = time;
			LastErrorExchangeMessage = message;
		}
	}
}
