/*
 * Contract with no members, named customCounterSettings, marked for DataContract and MessagePack
 * serialization.
 */
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Entities.Settings
{
	[DataContract(Name = "customCounterSettings")]
	[MessagePackObject(false)]
	public class CustomCounterSettings
	{
	}
}
