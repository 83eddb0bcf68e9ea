using System;
using System.Runtime.Serialization;

namespace Quarimex.Pos.Contracts.Data
{
	/// <summary>
	/// A terminal's report that it became available or unavailable.
	/// </summary>
	[DataContract]
	public class PosAvailabilityChangedEvent
	{
		[DataMember]
		public DateTime? DateTime { get; set; }

		[DataMember]
		public string CrmId { get; set; }

		[DataMember]
		public Guid TerminalId { get; set; }

		[DataMember]
		public Guid AgentId { get; set; }

		[DataMember]
		public bool Value { get; set; }
	}
}
