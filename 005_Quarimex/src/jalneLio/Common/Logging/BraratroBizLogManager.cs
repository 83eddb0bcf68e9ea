/*
 * Adapts log4net loggers to the program's ILog, one method per level, adding no filtering or
 * formatting of its own.
 */
using System;

namespace jalneLio.Common.Logging
{
	/// <summary>
	/// Hands out loggers that write through log4net.
	/// </summary>
	public static class BraratroBizLogManager
	{
		/// <summary>
		/// Builds a new adapter on each call; BaseJob's Log property calls this on every read.
		/// </summary>
		public static ILog GetLogger(Type type)
		{
			return new Log4NetLog(log4net.LogManager.GetLogger(type));
		}

		private sealed class Log4NetLog : ILog
		{
			private readonly log4net.ILog log;

			public Log4NetLog(log4net.ILog log)
			{
				this.log = log;
			}

			public void Debug(string message) => log.Debug(message);

			public void Warn(string message) => log.Warn(message);

			public void Error(string message) => log.Error(message);

			public void Error(string message, Exception exception) => log.Error(message, exception);
		}
	}
}
