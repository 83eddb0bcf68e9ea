/*
 * Defines one program sent with the settings: its identity, active flag, name, service period,
 * comment and type, plus SMS, push, exchange rate, refill and wallet notification options. Two
 * welcome bonus members are marked obsolete as errors, so no code can compile against them. They
 * still hold MessagePack keys 8 and 9, which keeps later members at indexes 10 to 14.
 */
using System;
using System.Runtime.Serialization;
using jalneLio.Common.Enums;
using MessagePack;

namespace Quarimex.Server.Contracts.Data.Synchronize.Settings
{
	[MessagePackObject(false)]
	[DataContract(Name = "program")]
	public sealed class Program
	{
		private const string WelcomeBonusObsoleteMessage = "Welcome bonus now is the part of marketing campaigns.";

		/// <summary>
		/// Omits the two obsolete members, since any reference to them is a compile error; they
		/// stay false and 0.
		/// </summary>
		public Program(
			Guid id,
			bool isActive,
			bool isSendSms,
			string name,
			DateTime serviceFrom,
			DateTime? serviceTo,
			string comment,
			ProgramType programType,
			bool isExchangeRateEnabled,
			bool isSendPush,
			Guid? pushEndpointId,
			RefillType refillType,
			WalletNotificationType walletNotificationType)
		{
			Id = id;
			IsActive = isActive;
			IsSendSms = isSendSms;
			IsSendPush = isSendPush;
			PushEndpointId = pushEndpointId;
			Name = name;
			ServiceFrom = serviceFrom;
			ServiceTo = serviceTo;
			Comment = comment;
			ProgramType = programType;
			IsExchangeRateEnabled = isExchangeRateEnabled;
			RefillType = refillType;
			WalletNotificationType = walletNotificationType;
		}


		public Program()
		{
		}

		[MessagePack.Key(0)]
		[DataMember(Name = "id")]
		public Guid Id { get; protected set; }

		[MessagePack.Key(1)]
		[DataMember(Name = "isActive")]
		public bool IsActive { get; protected set; }

		[MessagePack.Key(2)]
		[DataMember(Name = "isSendSms")]
		public bool IsSendSms { get; protected set; }

		[MessagePack.Key(3)]
		[DataMember(Name = "name")]
		public string Name { get; protected set; }

		[MessagePack.Key(4)]
		[DataMember(Name = "serviceFrom")]
		public DateTime ServiceFrom { get; protected set; }

		/// <summary>
		/// ServiceTo is nullable while ServiceFrom is not, so a program always has a start but may
		/// have no end.
		/// </summary>
		[MessagePack.Key(5)]
		[DataMember(Name = "serviceTo")]
		public DateTime? ServiceTo { get; protected set; }

		[MessagePack.Key(6)]
		[DataMember(Name = "comment")]
		public string Comment { get; protected set; }

		[MessagePack.Key(7)]
		[DataMember(Name = "programType")]
		public ProgramType ProgramType { get; protected set; }

		[MessagePack.Key(8)]
		[DataMember(Name = "hasWelcomeBonus")]
		[Obsolete(WelcomeBonusObsoleteMessage, true)]
		public bool HasWelcomeBonus { get; protected set; }

		[MessagePack.Key(9)]
		[DataMember(Name = "welcomeBonusSum")]
		[Obsolete(WelcomeBonusObsoleteMessage, true)]
		public decimal WelcomeBonusSum { get; protected set; }

		[MessagePack.Key(10)]
		[DataMember(Name = "isExchangeRateEnabled")]
		public bool IsExchangeRateEnabled { get; protected set; }

		[MessagePack.Key(11)]
		[DataMember(Name = "isSendPush")]
		public bool IsSendPush { get; protected set; }

		[MessagePack.Key(12)]
		[DataMember(Name = "pushEndpointId")]
		public Guid? PushEndpointId { get; protected set; }

		[MessagePack.Key(13)]
		[DataMember(Name = "refillType")]
		public RefillType RefillType { get; protected set; }

		/// <summary>
		/// The property is nullable while the constructor takes a non-nullable value, so only the
		/// parameterless constructor or a serializer can leave it null.
		/// </summary>
		[MessagePack.Key(14)]
		[DataMember(Name = "WalletNotificationType", IsRequired = false)]
		public WalletNotificationType? WalletNotificationType { get; protected set; }
	}
}
