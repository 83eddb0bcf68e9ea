/*
 * Abstract root of every command parameter payload; its KnownType list lets DataContractSerializer
 * accept each listed subclass wherever a CommandParameters is declared, as in
 * ServerCommand.CommandParameters.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters
{
	[DataContract]
	[KnownType(typeof(EmptyParameters))]
	[KnownType(typeof(UploadLogsParameters))]
	[KnownType(typeof(ConfigureSentryParameters))]
	[KnownType(typeof(UpdateVersionParameters))]
	[KnownType(typeof(ResetExchangeStateParameters))]
	[KnownType(typeof(UploadDatabaseParameters))]
	[KnownType(typeof(PosSettingsParameters))]
	public abstract class CommandParameters
	{
		protected CommandParameters()
		{
		}
	}
}
