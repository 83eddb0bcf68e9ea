/*
 * Empty contract type named comboCategory for DataContract, also marked as a MessagePack object.
 */
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Entities.Settings
{
	[DataContract(Name = "comboCategory")]
	[MessagePackObject(false)]
	public class ComboCategory
	{
	}
}
