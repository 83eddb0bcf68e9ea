using System.Runtime.Serialization;

namespace Quarimex.Pos.Contracts.Data.Synchronize.PosToMain
{
	/// <summary>
	/// The POS's answer to a command of Main.
	/// </summary>
	[DataContract(Name = "commandsResponse")]
	public class CommandsResponse
	{
		[DataMember(Name = "isSuccess")]
		public bool IsSuccess { get; private set; }

		public static CommandsResponse Create()
		{
			return new CommandsResponse { IsSuccess = true };
		}
	}
}
