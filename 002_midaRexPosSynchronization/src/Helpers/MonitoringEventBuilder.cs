using System;
using Quarimex.Pos.Domain.BO.Monitoring;
using Quarimex.Server.Contracts.Data.Monitoring;

namespace midaRex.Pos.Synchronization.Helpers
{
	public class MonitoringEventBuilder
	{
		/// <summary>
		/// The stored event as Main receives it; an offline period that has not ended yet gives
		/// null.
		/// </summary>
		public PosMonitoringEvent Build(MonitoringEvent monitoringEvent, string posLogin, Guid posId)
		{
			if (monitoringEvent.DeserializedEvent is PosOfflineEvent offlineEvent && offlineEvent.End == null)
				return null;

			return new PosMonitoringEvent
			{
				PosId = posId,
				PosLogin = posLogin,
				Type = monitoringEvent.Type.ToString(),
				Event = monitoringEvent.Event
			};
		}
	}
}
