/*
 * Links a campaign id to its program id. DataContract uses the names, MessagePack uses keys 0 and
 * 1, and the protected setters leave the values to the constructor or to deserializers.
 */
using System;
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Entities.Settings
{
	[DataContract(Name = "marketingCampaign")]
	[MessagePackObject(false)]
	public class MarketingCampaign
	{
		public MarketingCampaign()
		{
		}

		public MarketingCampaign(Guid id, Guid programId)
		{
			Id = id;
			ProgramId = programId;
		}

		[DataMember(Name = "id")]
		[Key(0)]
		public Guid Id { get; protected set; }

		[DataMember(Name = "programId")]
		[Key(1)]
		public Guid ProgramId { get; protected set; }
	}
}
