/*
 * Times an operation for the length of a using block: the stopwatch starts when LogExecutionTime
 * is called, and Dispose logs the elapsed milliseconds at Debug.
 */
using System;
using System.Diagnostics;
using jalneLio.Common.Logging;

namespace jalneLio.Common
{
	public static class Util
	{
		/// <summary>
		/// Logs how long the operation took when the result is disposed.
		/// </summary>
		public static IDisposable LogExecutionTime(ILog log, string operationName)
		{
			return new ExecutionTimer(log, operationName);
		}

		private sealed class ExecutionTimer : IDisposable
		{
			private readonly ILog log;
			private readonly string operationName;
			private readonly Stopwatch stopwatch = Stopwatch.StartNew();

			public ExecutionTimer(ILog log, string operationName)
			{
				this.log = log;
				this.operationName = operationName;
			}

			public void Dispose()
			{
				// Each Dispose logs again, for example "Save took 42 ms".
				log.Debug($"{operationName} took {stopwatch.ElapsedMilliseconds} ms");
			}
		}
	}
}
