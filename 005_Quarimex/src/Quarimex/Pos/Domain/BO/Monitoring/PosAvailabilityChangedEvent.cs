/*
 * Monitoring payload for a terminal's change in availability, which MonitoringEvent reads back
 * from stored JSON. Unlike the contract type of the same name, its date is a DateTimeOffset, and
 * its properties have private setters that take their values from the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Quarimex.Pos.Domain.BO.Monitoring
{
	/// <summary>
	/// A terminal of the organization became available or unavailable.
	/// </summary>
	[DataContract]
	public class PosAvailabilityChangedEvent
	{
		public PosAvailabilityChangedEvent(DateTimeOffset? dateTime, string crmId, Guid terminalId, Guid agentId, bool value)
		{
			DateTime = dateTime;
			CrmId = crmId;
			TerminalId = terminalId;
			AgentId = agentId;
			Value = value;
		}

		[DataMember]
		public DateTimeOffset? DateTime { get; private set; }

		[DataMember]
		public string CrmId { get; private set; }

		[DataMember]
		public Guid TerminalId { get; private set; }

		[DataMember]
		public Guid AgentId { get; private set; }

		[DataMember]
		public bool Value { get; private set; }
	}
}
