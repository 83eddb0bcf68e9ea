/*
 * Carries one required number, MaxKnownRevision; unlike SynchronizeSettingsResponse it has only
 * DataContract attributes, with no MessagePack keys and no parameterless constructor.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.Settings
{
	[DataContract(Name = "synchronizeSettingsRequest")]
	public class SynchronizeSettingsRequest
	{
		[DataMember(Name = "maxKnownRevision", IsRequired = true)]
		public long MaxKnownRevision { get; set; }
		public SynchronizeSettingsRequest(long maxKnownRevision)
		{
			MaxKnownRevision = maxKnownRevision;
		}
	}
}
