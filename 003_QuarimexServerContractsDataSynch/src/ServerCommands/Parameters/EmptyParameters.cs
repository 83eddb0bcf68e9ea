/*
 * Parameter type with no data members, which ServerCommand's two-argument constructor assigns.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters
{
	[DataContract(Name = "emptyParameters")]
	public class EmptyParameters : CommandParameters
	{
	}
}
