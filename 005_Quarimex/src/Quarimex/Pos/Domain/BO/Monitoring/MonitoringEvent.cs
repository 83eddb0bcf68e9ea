using System;
using jalneLio.Common;

namespace Quarimex.Pos.Domain.BO.Monitoring
{
	/// <summary>
	/// A stored monitoring event: its type and the JSON of the typed event.
	/// </summary>
	public class MonitoringEvent
	{
		protected MonitoringEvent()
		{
		}

		public MonitoringEvent(EventType type, string eventJson)
		{
			Type = type;
			Event = eventJson;
		}

		public Guid Id { get; protected set; }

		public EventType Type { get; protected set; }

		public string Event { get; set; }

		/// <summary>
		/// The typed event read back from Event; each read gives a new instance.
		/// </summary>
		public object DeserializedEvent
		{
			get
			{
				switch (Type)
				{
					case EventType.PosOfflineStart:
						return Event.FromJson<PosOfflineEvent>();
					case EventType.FailedPayment:
						return Event.FromJson<FailedPaymentEvent>();
					case EventType.PosAvailabilityChanged:
						return Event.FromJson<PosAvailabilityChangedEvent>();
					default:
						throw new ArgumentOutOfRangeException(nameof(Type), Type, null);
				}
			}
		}
	}
}
