/*
 * Accumulates execution times in two buckets, one for cached and one for uncached requests,
 * guarded by one lock. Add updates a bucket's count, total and maximum. GetMetrics returns a
 * snapshot copy, and Clear replaces both buckets with zeroed ones, so a snapshot taken earlier is
 * left unchanged.
 */
using System;

namespace midaRex.Pos.Synchronization.Metrics
{
	public class ExecTimeMetricService : IExecTimeMetricService
	{
		private readonly object sync = new object();
		private ExecTimeMetrics byCache = new ExecTimeMetrics();
		private ExecTimeMetrics noCache = new ExecTimeMetrics();

		public void Add(bool isCache, TimeSpan execTime)
		{
			lock (sync)
			{
				var metrics = isCache ? byCache : noCache;
				metrics.Count++;
				metrics.TotalMilliseconds += execTime.TotalMilliseconds;
				// Times of 30 ms and then 12 ms leave count 2, total 42 and maximum 30.
				metrics.MaxMilliseconds = Math.Max(metrics.MaxMilliseconds, execTime.TotalMilliseconds);
			}
		}

		/// <summary>
		/// A copy of the metrics gathered since the last Clear.
		/// </summary>
		public ExecTimeMetrics GetMetrics(bool isCache)
		{
			lock (sync)
			{
				var metrics = isCache ? byCache : noCache;
				return new ExecTimeMetrics { Count = metrics.Count, TotalMilliseconds = metrics.TotalMilliseconds, MaxMilliseconds = metrics.MaxMilliseconds };
			}
		}

		public void Clear()
		{
			lock (sync)
			{
				byCache = new ExecTimeMetrics();
				noCache = new ExecTimeMetrics();
			}
		}
	}
}
