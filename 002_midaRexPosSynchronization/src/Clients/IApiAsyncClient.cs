using System;
using Quarimex.Pos.Contracts.Data.Synchronize.PosToMain;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands;

namespace midaRex.Pos.Synchronization.Clients
{
	/// <summary>
	/// The POS's calls to Main. Each waits for the answer; a timeout throws an AggregateException
	/// holding an OperationCanceledException.
	/// </summary>
	public interface IApiAsyncClient
	{
		void SendData<T>(T data, string methodName);

		ServerCommandsResponse GetServerCommands(ServerCommandsRequest request);

		void SendCommandsResponse(CommandsResponse response, string version, string xUniqueId, Guid commandId);
	}
}
