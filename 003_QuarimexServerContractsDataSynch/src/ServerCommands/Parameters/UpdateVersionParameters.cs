/*
 * A CommandParameters subtype with no fields of its own, named updateVersionParameters.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters
{
	[DataContract(Name = "updateVersionParameters")]
	public sealed class UpdateVersionParameters : CommandParameters
	{
	}
}
