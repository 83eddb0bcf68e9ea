using System;

namespace jalneLio.Common
{
	/// <summary>
	/// The clock that the code reads; tests replace it through NowProvider.
	/// </summary>
	public static class SystemTime
	{
		public static Func<DateTimeOffset> NowProvider { get; set; } = () => DateTimeOffset.Now;

		public static DateTime Now => NowProvider().DateTime;

		public static DateTimeOffset NowOffset => NowProvider();
	}
}
