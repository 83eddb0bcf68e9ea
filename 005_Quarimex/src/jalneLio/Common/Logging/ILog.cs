/*
 * The four logging calls the program makes, backed by log4net.
 */
using System;

namespace jalneLio.Common.Logging
{
	public interface ILog
	{
		void Debug(string message);

		void Warn(string message);

		void Error(string message);

		void Error(string message, Exception exception);
	}
}
