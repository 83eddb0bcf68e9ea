/*
 * Holds four optional status values for one exchange: the last attempt time, last success time,
 * last error time and error message; ServerCommandsRequest carries two of these.
 */
using System;
using System.Runtime.Serialization;
using MessagePack;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands
{
	[DataContract(Name = "posExhangeInfo")]
	[MessagePackObject(false)]
	public class PosExchangeInfo
	{
		/// <summary>
		/// Leaves all four values null, which IsRequired = false permits on the wire.
		/// </summary>
		public PosExchangeInfo()
		{
		}

		public PosExchangeInfo(DateTime? lastExchangeTime, DateTime? lastSuccessExchangeTime, DateTime? lastErrorExchangeTime, string lastErrorExchangeMessage)
		{
			LastExchangeTime = lastExchangeTime;
			LastSuccessExchangeTime = lastSuccessExchangeTime;
			LastErrorExchangeTime = lastErrorExchangeTime;
			LastErrorExchangeMessage = lastErrorExchangeMessage;
		}

		/// <summary>
		/// Key indexes 0 to 3 fix the MessagePack array positions, so reordering them breaks
		/// compatibility with peers that use the existing order.
		/// </summary>
		[DataMember(Name = "lastExchangeTime", IsRequired = false)]
		[Key(0)]
		public DateTime? LastExchangeTime { get; protected set; }

		[DataMember(Name = "lastSuccessExchangeTime", IsRequired = false)]
		[Key(1)]
		public DateTime? LastSuccessExchangeTime { get; protected set; }

		[DataMember(Name = "lastErrorExchangeTime", IsRequired = false)]
		[Key(2)]
		public DateTime? LastErrorExchangeTime { get; protected set; }

		[DataMember(Name = "lastErrorExchangeMessage", IsRequired = false)]
		[Key(3)]
		public string LastErrorExchangeMessage { get; protected set; }
	}
}
