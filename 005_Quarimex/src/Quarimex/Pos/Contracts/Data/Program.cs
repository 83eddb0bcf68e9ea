using System;
using System.Runtime.Serialization;

namespace Quarimex.Pos.Contracts.Data
{
	/// <summary>
	/// An external program as the POS API receives it.
	/// </summary>
	[DataContract]
	public class Program
	{
		[DataMember]
		public Guid Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public DateTime ServiceFromDate { get; set; }

		[DataMember]
		public DateTime? ServiceToDate { get; set; }

		[DataMember]
		public long Revision { get; set; }

		[DataMember]
		public MarketingCampaign[] MarketingCampaigns { get; set; }
	}
}
