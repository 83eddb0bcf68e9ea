using System;
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Monitoring
{
	/// <summary>
	/// One monitoring event of a POS as Main receives it; Event is the event's own JSON.
	/// </summary>
	[DataContract(Name = "posMonitoringEvent")]
	public class PosMonitoringEvent
	{
		[DataMember(Name = "posId")]
		public Guid PosId { get; set; }

		[DataMember(Name = "posLogin")]
		public string PosLogin { get; set; }

		[DataMember(Name = "type")]
		public string Type { get; set; }

		[DataMember(Name = "event")]
		public string Event { get; set; }
	}
}
