/*
 * Kinds of monitoring events; each one selects the type that MonitoringEvent deserializes from
 * JSON.
 */
namespace Quarimex.Pos.Domain.BO.Monitoring
{
	public enum EventType
	{
		PosOfflineStart,
		FailedPayment,
		PosAvailabilityChanged
	}
}
