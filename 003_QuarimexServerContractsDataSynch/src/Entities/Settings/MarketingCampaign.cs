using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Entities.Settings
{
	[DataContract(Name = "marketingCampaign")]
	[MessagePackObject(false)]
	public class MarketingCampaign
	{
	}
}
