/*
 * Logs, at Debug, the running program's name and version and the local time zone.
 */
using System;
using System.Reflection;
using jalneLio.Common.Logging;

namespace jalneLio.Common.PC.Config
{
	public static class ConfigurationHelper
	{
		private static readonly ILog Log = BraratroBizLogManager.GetLogger(typeof(ConfigurationHelper));

		public static void LogVersionAndTimeZone()
		{
			var program = Assembly.GetEntryAssembly() ?? typeof(ConfigurationHelper).Assembly;
			var zone = TimeZoneInfo.Local;
			// The c format writes a +3 h offset as 03:00:00, giving UTC03:00:00; the offset
			// includes daylight saving.
			Log.Debug($"{program.GetName().Name} version {program.GetName().Version}, time zone {zone.Id} (UTC{zone.GetUtcOffset(DateTime.Now):c})");
		}
	}
}
