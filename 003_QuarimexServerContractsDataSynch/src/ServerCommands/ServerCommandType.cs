namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands
{
	/// <summary>
	/// The member names travel on the wire as ServerCommand.Type.
	/// </summary>
	public enum ServerCommandType
	{
		UploadLogs,
		ConfigureSentry,
		UpdateVersion,
		ResetExchangeState,
		UploadDatabase,
		PosSettings
	}
}
