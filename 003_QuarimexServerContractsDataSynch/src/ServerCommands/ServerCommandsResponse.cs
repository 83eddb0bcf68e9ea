/*
 * Holds the server's reply with the list of commands, an IsLastVersion flag, the domain and port
 * to sync with, whether HTTP sync is permitted, and a resync interval.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands
{
	[DataContract(Name = "serverCommandsResponse")]
	[MessagePackObject(false)]
	public class ServerCommandsResponse
	{
		public ServerCommandsResponse()
		{
		}

		/// <summary>
		/// ResyncIntervalInSeconds is not a constructor argument; it stays 0 unless set afterwards
		/// through its public setter.
		/// </summary>
		public ServerCommandsResponse(IList<ServerCommand> commands, bool isLastVersion,
			string bizDomainToSync, int bizPortToSync, bool isHttpSyncPermitted)
		{
			Commands = commands;
			IsLastVersion = isLastVersion;
			BizDomainToSync = bizDomainToSync;
			BizPortToSync = bizPortToSync;
			IsHttpSyncPermitted = isHttpSyncPermitted;
		}

		/// <summary>
		/// Keys follow property order, not constructor order: IsLastVersion is 0 and Commands is 1.
		/// </summary>
		[DataMember(Name = "isLastVersion", IsRequired = true)]
		[Key(0)]
		public bool IsLastVersion { get; protected set; }

		[DataMember(Name = "commands", IsRequired = true)]
		[Key(1)]
		public IList<ServerCommand> Commands { get; set; }

		[DataMember(Name = "bizPortToSync", IsRequired = false)]
		[Key(2)]
		public int BizPortToSync { get; protected set; }

		[DataMember(Name = "bizDomainToSync", IsRequired = false)]
		[Key(3)]
		public string BizDomainToSync { get; protected set; }

		[DataMember(Name = "isHttpSyncPermitted", IsRequired = false)]
		[Key(4)]
		public bool IsHttpSyncPermitted { get; protected set; }

		[DataMember(Name = "resyncIntervalInSeconds", IsRequired = false)]
		[Key(5)]
		public int ResyncIntervalInSeconds { get; set; }
	}
}
