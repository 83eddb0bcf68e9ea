using System;

namespace midaRex.Pos.Synchronization.Metrics
{
	/// <summary>
	/// Execution times of the POS API, kept apart for requests served from the cache.
	/// </summary>
	public interface IExecTimeMetricService
	{
		void Add(bool isCache, TimeSpan execTime);

		ExecTimeMetrics GetMetrics(bool isCache);

		void Clear();
	}
}
