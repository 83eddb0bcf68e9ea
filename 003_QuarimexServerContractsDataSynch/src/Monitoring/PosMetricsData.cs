/*
 * Contracts that carry a POS's execution-time figures. PosMetricsData pairs a crmId string with a
 * PosExecTimeMetrics, and each ExecTimeMetricsData gives a count, a total and a maximum in
 * milliseconds, so an average is the total over the count.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Monitoring
{
	[DataContract(Name = "posMetricsData")]
	public class PosMetricsData
	{
		[DataMember(Name = "crmId")]
		public string CrmId { get; set; }

		[DataMember(Name = "execTimeMetrics")]
		public PosExecTimeMetrics ExecTimeMetrics { get; set; }
	}

	/// <summary>
	/// Execution times of the POS API, for requests served from the cache and for the others.
	/// </summary>
	[DataContract(Name = "posExecTimeMetrics")]
	public class PosExecTimeMetrics
	{
		[DataMember(Name = "execTimeByCache")]
		public ExecTimeMetricsData ExecTimeByCache { get; set; }

		[DataMember(Name = "execTimeNoCache")]
		public ExecTimeMetricsData ExecTimeNoCache { get; set; }
	}

	[DataContract(Name = "execTimeMetricsData")]
	public class ExecTimeMetricsData
	{
		[DataMember(Name = "count")]
		public long Count { get; set; }

		[DataMember(Name = "totalMilliseconds")]
		public double TotalMilliseconds { get; set; }

		/// <summary>
		/// The single longest time, not a sum: times of 30 ms and 12 ms give 30 here and 42 in the
		/// total.
		/// </summary>
		[DataMember(Name = "maxMilliseconds")]
		public double MaxMilliseconds { get; set; }
	}
}
