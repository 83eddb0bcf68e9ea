/*
 * Describes one command from the server: a type name, a message, optional parameters and an
 * optional revision. DataContract serialisation writes the CommandParameters object directly.
 * MessagePack skips that object and writes CommandParametersJson instead. That string is either
 * the one stored by its setter, for example during deserialisation, or one produced from
 * CommandParameters when read.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters;
using jalneLio.Common;
using MessagePack;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands
{
	[DataContract(Name = "serverCommand")]
	[DebuggerDisplay("{Type}")]
	[MessagePackObject(false)]
	public class ServerCommand
	{
		public ServerCommand()
		{
		}

		public ServerCommand(ServerCommandType type, string message)
		{
			// The enum is kept by its name, so the wire carries text rather than a number.
			Type = type.ToString();
			Message = message;
			CommandParameters = new EmptyParameters();
		}

		public ServerCommand(ServerCommandType type, string message, CommandParameters commandParameters, long? revision = null)
		{
			Type = type.ToString();
			Message = message;
			CommandParameters = commandParameters;
			Revision = revision;
		}

		[DataMember(Name = "type", IsRequired = true)]
		[Key(0)]
		public string Type { get; set; }

		[DataMember(Name = "message", IsRequired = true)]
		[Key(1)]
		public string Message { get; set; }

		[DataMember(Name = "commandParameters", IsRequired = false)]
		[IgnoreMember]
		public CommandParameters CommandParameters { get; set; }

		[Key(2)]
		public string CommandParametersJson
		{
			get
			{
				// A stored string wins even if CommandParameters changes later, and the setter
				// never rebuilds CommandParameters from the string.
				if (commandParametersJson != null)
				{
					return commandParametersJson;
				}
				return CommandParameters.ToJson();
			}
			set
			{
				commandParametersJson = value;
			}
		}

		[Key(3)]
		[DataMember(Name = "revision")]
		public long? Revision { get; set; }

		[IgnoreMember]
		private string commandParametersJson;
	}
}
