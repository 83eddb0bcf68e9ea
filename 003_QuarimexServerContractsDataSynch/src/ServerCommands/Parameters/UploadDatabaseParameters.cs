/*
 * Adds nothing to CommandParameters; it is serialized under the name uploadDatabaseParameters.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters
{
	[DataContract(Name = "uploadDatabaseParameters")]
	public sealed class UploadDatabaseParameters : CommandParameters
	{
	}
}
