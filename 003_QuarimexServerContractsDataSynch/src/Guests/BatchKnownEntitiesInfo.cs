using System;
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.Guests
{
	/// <summary>
	/// How far one entity type has been exchanged: its revision and the last entity sent or read.
	/// </summary>
	[DataContract(Name = "batchKnownEntitiesInfo")]
	public class BatchKnownEntitiesInfo
	{
		public BatchKnownEntitiesInfo(BatchedEntityType entityType, long knownRevision, Guid? entityId)
		{
			EntityType = entityType;
			KnownRevision = knownRevision;
			EntityId = entityId;
		}

		[DataMember(Name = "entityType")]
		public BatchedEntityType EntityType { get; set; }

		[DataMember(Name = "knownRevision")]
		public long KnownRevision { get; set; }

		[DataMember(Name = "entityId")]
		public Guid? EntityId { get; set; }
	}
}
