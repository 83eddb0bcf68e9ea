/*
 * Holds one wallet sent with the settings: ID, program type, active flag, program ID and an
 * optional custom bonus name. Name and IsInteger are obsolete and marked IgnoreMember, so only
 * DataContract carries them, and MessagePack keys 0 to 4 skip them.
 */
using System;
using System.Runtime.Serialization;
using jalneLio.Common.Enums;

namespace Quarimex.Server.Contracts.Data.Synchronize.Settings
{
	[DataContract(Name = "Wallet")]
	[MessagePack.MessagePackObject(false)]
	public class Wallet
	{
		public Wallet()
		{
		}

		public Wallet(Guid id, string name, ProgramType programType, bool isActive, Guid programId, string customBonusName = null)
		{
			Id = id;
			Name = name;
			ProgramType = programType;
			IsActive = isActive;
			ProgramId = programId;
			// IsInteger is derived, not passed in: ProgramType.Discount gives true, and every
			// other type gives false.
			IsInteger = programType == ProgramType.Discount;
			CustomBonusName = customBonusName;
		}

		[MessagePack.Key(0)]
		[DataMember(Name = "Id")]
		public Guid Id { get; protected set; }

		/// <summary>
		/// Obsolete without the error flag, so the constructor can still assign it with only a
		/// compiler warning.
		/// </summary>
		[DataMember(Name = "Name")]
		[Obsolete]
		[MessagePack.IgnoreMember]
		public string Name { get; protected set; }

		[DataMember(Name = "IsInteger", IsRequired = false)]
		[MessagePack.IgnoreMember]
		[Obsolete("Replaced with ProgramType in v30")]
		public bool IsInteger { get; protected set; }

		[MessagePack.Key(1)]
		[DataMember(Name = "Type", IsRequired = false)]
		public ProgramType ProgramType { get; set; }

		[MessagePack.Key(2)]
		[DataMember(Name = "isActive", IsRequired = false)]
		public bool IsActive { get; set; }

		[MessagePack.Key(3)]
		[DataMember(Name = "programId", IsRequired = false)]
		public Guid ProgramId { get; set; }

		[MessagePack.Key(4)]
		[DataMember(Name = "customBonusName", IsRequired = false)]
		public string CustomBonusName { get; set; }
	}
}
