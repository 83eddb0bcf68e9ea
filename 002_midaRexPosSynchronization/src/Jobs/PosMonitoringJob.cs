using jalneLio.Common;
using midaRex.Pos.Synchronization.Services;

namespace midaRex.Pos.Synchronization.Jobs
{
	/// <summary>
	/// Sends the stored monitoring events, then the exec-time metrics, to Main.
	/// </summary>
	public sealed class PosMonitoringJob : BaseJob
	{
		public PosMonitoringService PosMonitoringService { get; set; }

		protected override void ExecuteInternal(ISlimJobExecutionContext context, IJobExceptionHandler exceptionHandler)
		{
			PosMonitoringService.SendStatsData();
			PosMonitoringService.SendMetricsData();
		}
	}
}
