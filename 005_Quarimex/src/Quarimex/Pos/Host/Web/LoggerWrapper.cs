using System;
using jalneLio.Common.Logging;
using Microsoft.Extensions.Logging;

namespace Quarimex.Pos.Host.Web
{
	/// <summary>
	/// An ILogger of T that writes to the program's log for T: debug and below as Debug, warnings
	/// as Warn, errors and above as Error.
	/// </summary>
	public class LoggerWrapper<T> : ILogger<T>
	{
		private readonly ILog log = BraratroBizLogManager.GetLogger(typeof(T));

		public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
		{
			var message = formatter(state, exception);
			if (logLevel >= LogLevel.Error)
				log.Error(message, exception);
			else if (logLevel == LogLevel.Warning)
				log.Warn(message);
			else if (logLevel != LogLevel.None)
				log.Debug(message);
		}

		public bool IsEnabled(LogLevel logLevel)
		{
			return logLevel != LogLevel.None;
		}

		public IDisposable BeginScope<TState>(TState state)
		{
			return null;
		}
	}
}
