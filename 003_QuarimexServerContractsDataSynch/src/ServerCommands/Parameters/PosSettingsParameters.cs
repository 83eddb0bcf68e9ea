/*
 * Adds no fields to CommandParameters; its DataContract name is posSettingsParameters.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters
{
	[DataContract(Name = "posSettingsParameters")]
	public sealed class PosSettingsParameters : CommandParameters
	{
	}
}
