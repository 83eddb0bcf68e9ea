/*
 * A CommandParameters subtype without added fields, serialized as uploadLogsParameters.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters
{
	[DataContract(Name = "uploadLogsParameters")]
	public sealed class UploadLogsParameters : CommandParameters
	{
	}
}
