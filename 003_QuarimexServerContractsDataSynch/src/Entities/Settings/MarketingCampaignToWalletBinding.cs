/*
 * Empty contract type named marketingCampaignToWalletBinding for DataContract, also marked for
 * MessagePack.
 */
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Entities.Settings
{
	[DataContract(Name = "marketingCampaignToWalletBinding")]
	[MessagePackObject(false)]
	public class MarketingCampaignToWalletBinding
	{
	}
}
