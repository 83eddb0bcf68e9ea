/*
 * Empty contract type, serialized under the name guestCategory, also a MessagePack object.
 */
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Entities.Settings
{
	[DataContract(Name = "guestCategory")]
	[MessagePackObject(false)]
	public class GuestCategory
	{
	}
}
