/*
 * Runs the commands Main sends and advances the known command revision in the PosServerState that
 * the caller passes in. Only ResetExchangeState is acted on: it resets the guest import exchange
 * state in a transaction of its own. Any other type, or one that doesn't parse, is logged and
 * skipped, and the highest revision present is stored after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalneLio.Common.Domain.DAL;
using jalneLio.Common.Logging;
using Quarimex.Pos.Domain;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands;

namespace midaRex.Pos.Synchronization.Processor
{
	/// <summary>
	/// Carries out the commands that Main sends to this POS.
	/// </summary>
	public class CommandsProcessor
	{
		private static readonly ILog Log = BraratroBizLogManager.GetLogger(typeof(CommandsProcessor));
		private readonly ISessionManager sessionManager;

		public CommandsProcessor(ISessionManager sessionManager)
		{
			this.sessionManager = sessionManager;
		}

		/// <summary>
		/// Runs each command in turn, then records the highest revision among them as known.
		/// </summary>
		public void ProcessServerCommands(IList<ServerCommand> commands, PosServerState posServerState)
		{
			foreach (var command in commands)
			{
				if (Enum.TryParse(command.Type, out ServerCommandType type) && type == ServerCommandType.ResetExchangeState)
				{
					Log.Debug($"Command {command.Type}: {command.Message}");
					sessionManager.RunTransacted(ExchangeStateHelper.ResetGuestImportExchangeState);
				}
				else
				{
					Log.Warn($"Command {command.Type} is not supported on this POS, skipped: {command.Message}");
				}
			}

			var revisions = commands.Where(c => c.Revision != null).Select(c => c.Revision.Value).ToList();
			// Revisions 4, 7 and 5 against a known 6 raise it to 7. A batch whose highest revision
			// is 6 or less leaves it as it is, so it never decreases here.
			if (revisions.Any() && revisions.Max() > posServerState.KnownCommandsRevision)
				posServerState.KnownCommandsRevision = revisions.Max();
		}
	}
}
