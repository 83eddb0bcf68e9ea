/*
 * Contract without members, named loyaltyCounter for DataContract and marked for MessagePack.
 */
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Entities.Settings
{
	[DataContract(Name = "loyaltyCounter")]
	[MessagePackObject(false)]
	public class LoyaltyCounter
	{
	}
}
