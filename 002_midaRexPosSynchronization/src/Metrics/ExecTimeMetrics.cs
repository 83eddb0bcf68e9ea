/*
 * Holds the mutable counters that ExecTimeMetricService accumulates; ToDto copies its three
 * values, field for field, into the ExecTimeMetricsData contract.
 */
using Quarimex.Server.Contracts.Data.Monitoring;

namespace midaRex.Pos.Synchronization.Metrics
{
	public class ExecTimeMetrics
	{
		public long Count { get; set; }

		public double TotalMilliseconds { get; set; }

		public double MaxMilliseconds { get; set; }
	}

	public static class ExecTimeMetricsExtensions
	{
		public static ExecTimeMetricsData ToDto(this ExecTimeMetrics metrics)
		{
			return new ExecTimeMetricsData
			{
				Count = metrics.Count,
				TotalMilliseconds = metrics.TotalMilliseconds,
				MaxMilliseconds = metrics.MaxMilliseconds
			};
		}
	}
}
