/*
 * Derives from CommandParameters without adding fields; its contract name is
 * resetExchangeStateParameters.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters
{
	[DataContract(Name = "resetExchangeStateParameters")]
	public sealed class ResetExchangeStateParameters : CommandParameters
	{
	}
}
