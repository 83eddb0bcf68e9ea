/*
 * Builds the request for server commands. It identifies the POS, its current and last confirmed
 * sessions, machine name, assembly version, contracts version, and the command revision it already
 * knows. It also reports two PosExchangeInfo values, SyncExchangeInfo and GetCommandsExchangeInfo.
 * The full constructor generates a fresh CorrelationId on every call. CorrelationId is marked
 * IgnoreMember, so MessagePack never writes it.
 */
using System;
using System.Runtime.Serialization;
using Quarimex.Server.Contracts.Versioning;
using MessagePack;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands
{
	[DataContract(Name = "serverCommandsRequest")]
	[MessagePackObject(false)]
	public class ServerCommandsRequest : BaseCorrelationIdRequest
	{
		/// <summary>
		/// Leaves CorrelationId as Guid.Empty and KnownCommandsRevision as 0.
		/// </summary>
		public ServerCommandsRequest()
		{
		}

		/// <summary>
		/// The first argument lands at Key 7, not 0, because key order follows the properties
		/// rather than this argument list.
		/// </summary>
		public ServerCommandsRequest(GlobalContractsVersion contractsVersion, Guid posId, Guid? lastConfirmedSessionId, Guid sessionId, string machineName, string assemblyVersion, PosExchangeInfo syncExchangeInfo, PosExchangeInfo getCommandsExchangeInfo, long knownCommandsRevision)
		{
			ClientContractsVersion = contractsVersion;
			PosId = posId;
			LastConfirmedSessionId = lastConfirmedSessionId;
			SessionId = sessionId;
			MachineName = machineName;
			AssemblyVersion = assemblyVersion;
			SyncExchangeInfo = syncExchangeInfo;
			GetCommandsExchangeInfo = getCommandsExchangeInfo;
			CorrelationId = Guid.NewGuid();
			KnownCommandsRevision = knownCommandsRevision;
		}

		[DataMember(Name = "posId", IsRequired = false)]
		[Key(0)]
		public Guid PosId { get; protected set; }

		[DataMember(Name = "lastConfirmedSessionId", IsRequired = false)]
		[Key(1)]
		public Guid? LastConfirmedSessionId { get; protected set; }

		[DataMember(Name = "sessionId", IsRequired = false)]
		[Key(2)]
		public Guid SessionId { get; protected set; }

		[DataMember(Name = "machineName", IsRequired = true)]
		[Key(3)]
		public string MachineName { get; set; }

		[DataMember(Name = "assemblyVersion", IsRequired = true)]
		[Key(4)]
		public string AssemblyVersion { get; set; }

		[DataMember(Name = "syncExchangeInfo", IsRequired = true)]
		[Key(5)]
		public PosExchangeInfo SyncExchangeInfo { get; set; }

		[DataMember(Name = "getCommandsExchangeInfo", IsRequired = true)]
		[Key(6)]
		public PosExchangeInfo GetCommandsExchangeInfo { get; set; }

		[DataMember(Name = "contractsVersion", IsRequired = true)]
		[Key(7)]
		public GlobalContractsVersion ClientContractsVersion { get; set; }

		/// <summary>
		/// Not required, so a DataContract payload without it yields 0.
		/// </summary>
		[DataMember(Name = "knownCommandsRevision", IsRequired = false)]
		[Key(8)]
		public long KnownCommandsRevision { get; set; }

		[IgnoreMember]
		public override Guid CorrelationId { get; protected set; }
	}
}
