/*
 * Empty contract, serialized as apiClientLoginEntry by DataContract and as a MessagePack object.
 */
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Entities.Settings
{
	[DataContract(Name = "apiClientLoginEntry")]
	[MessagePackObject(false)]
	public class ApiClientLoginEntry
	{
	}
}
