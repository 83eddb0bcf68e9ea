using jalneLio.Common;
using midaRex.Pos.Synchronization.Services;

namespace midaRex.Pos.Synchronization.Jobs
{
	/// <summary>
	/// Asks Main for its commands, then tells it of a finished update.
	/// </summary>
	public sealed class ServerCommandsJob : BaseJob
	{
		public ServerCommandsService ServerCommandsService { get; set; }

		protected override void ExecuteInternal(ISlimJobExecutionContext context, IJobExceptionHandler exceptionHandler)
		{
			ServerCommandsService.ProcessServerCommands();
			ServerCommandsService.SendUpdateResponseIfNeeded();
		}
	}
}
