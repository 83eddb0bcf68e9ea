/*
 * Base for requests with an optional correlation id; DataContract serializes it as correlationId,
 * while MessagePack leaves it out.
 */
using System;
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Data
{
	[DataContract]
	public abstract class BaseCorrelationIdRequest
	{
		[DataMember(Name = "correlationId", IsRequired = false)]
		[IgnoreMember]
		public virtual Guid CorrelationId { get; protected set; }
	}
}
