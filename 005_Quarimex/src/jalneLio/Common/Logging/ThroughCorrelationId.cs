using System;
using System.Threading;

namespace jalneLio.Common.Logging
{
	/// <summary>
	/// The correlation id of the current request, carried along its call flow.
	/// </summary>
	public static class ThroughCorrelationId
	{
		private static readonly AsyncLocal<Guid> correlationId = new AsyncLocal<Guid>();

		public static Guid CorrelationId
		{
			get => correlationId.Value;
			set => correlationId.Value = value;
		}

		public static void GenerateCorrelationIdIfEmpty()
		{
			if (CorrelationId == Guid.Empty)
				CorrelationId = Guid.NewGuid();
		}
	}
}
