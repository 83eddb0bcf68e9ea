/*
 * Receives the terminals' POS availability reports over WCF and passes each batch, as one array of
 * events, to the POS monitoring service given to the constructor.
 */
using midaRex.Pos.Synchronization.Services;
using Quarimex.Pos.Contracts;
using Quarimex.Pos.Contracts.Data;

namespace Quarimex.Pos.Host
{
	/// <summary>
	/// The WCF service that the terminals report to.
	/// </summary>
	public class QuarimexPosGuestsController : IQuarimexGuestsService
	{
		private readonly PosMonitoringService posMonitoringService;

		public QuarimexPosGuestsController(PosMonitoringService posMonitoringService)
		{
			this.posMonitoringService = posMonitoringService;
		}

		public void LogPosAvailabilityChanged(PosAvailabilityChangedEvent[] events) => posMonitoringService.LogPosAvailabilityChanged(events);
	}
}
