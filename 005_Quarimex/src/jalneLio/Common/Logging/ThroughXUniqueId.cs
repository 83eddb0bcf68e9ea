using System;
using System.Threading;

namespace jalneLio.Common.Logging
{
	/// <summary>
	/// The unique id of the current call flow, made on first read.
	/// </summary>
	public static class ThroughXUniqueId
	{
		private static readonly AsyncLocal<string> xUniqueId = new AsyncLocal<string>();

		public static string XUniqueId => xUniqueId.Value ?? (xUniqueId.Value = Guid.NewGuid().ToString("N"));
	}
}
