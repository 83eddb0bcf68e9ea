using System;
using System.Runtime.Serialization;

namespace Quarimex.Pos.Contracts.Data
{
	[DataContract]
	public class MarketingCampaign
	{
		[DataMember]
		public Guid Id { get; set; }

		[DataMember]
		public MarketingCampaignBinding[] Bindings { get; set; }
	}

	[DataContract]
	public class MarketingCampaignBinding
	{
		[DataMember]
		public MarketingCampaignAction[] Actions { get; set; }
	}

	/// <summary>
	/// An action of the loyalty engine: TypeName is its class's full name, Settings its JSON.
	/// </summary>
	[DataContract]
	public class MarketingCampaignAction
	{
		[DataMember]
		public Guid Id { get; set; }

		[DataMember]
		public string TypeName { get; set; }

		[DataMember]
		public string Settings { get; set; }
	}
}
