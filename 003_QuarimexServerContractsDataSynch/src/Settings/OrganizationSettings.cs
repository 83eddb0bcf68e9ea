/*
 * Holds organization-wide settings: ID and name, minimum denomination, decimal part length,
 * currency ISO name, guest check-in and category mask modes, encryption, POS sync mode, external
 * pay desk use and two time zone IDs. MessagePack reads them by Key index 0 to 11, and
 * DataContract reads them by member name. The DataContract attribute has no Name, so the contract
 * name is the class name.
 */
using System;
using System.Runtime.Serialization;
using jalneLio.Common.Enums;
using MessagePack;

namespace Quarimex.Server.Contracts.Data.Synchronize.Settings
{
	[DataContract]
	[MessagePackObject(false)]
	public class OrganizationSettings
	{
		/// <summary>
		/// Arguments are stored without validation; for example, the time zone IDs stay raw strings
		/// and are never resolved to TimeZoneInfo here.
		/// </summary>
		public OrganizationSettings(Guid id, string name, decimal minimumDenomination, int decimalPartLength, string currencyIsoName,
			GuestsCheckinMode guestsCheckinMode, bool encryptionEnabled, PosSyncMode posSyncMode,
			bool useExternalPayDesk, GuestCategoryMasksMode guestCategoryMasksMode, string organizationTimeZoneId, string patternOrganizationTimeZoneId)
		{
			Id = id;
			Name = name;
			MinimumDenomination = minimumDenomination;
			CurrencyIsoName = currencyIsoName;
			GuestsCheckinMode = guestsCheckinMode;
			EncryptionEnabled = encryptionEnabled;
			PosSyncMode = posSyncMode;
			UseExternalPayDesk = useExternalPayDesk;
			GuestCategoryMasksMode = guestCategoryMasksMode;
			DecimalPartLength = decimalPartLength;
			OrganizationTimeZoneId = organizationTimeZoneId;
			PatternOrganizationTimeZoneId = patternOrganizationTimeZoneId;
		}

		/// <summary>
		/// Leaves every member at its default; a DataContract payload must still supply the members
		/// marked IsRequired = true, since DataContractSerializer rejects one that lacks them.
		/// </summary>
		public OrganizationSettings()
		{
		}

		[DataMember(Name = "id", IsRequired = false)]
		[Key(0)]
		public Guid Id { get; protected set; }

		[DataMember(Name = "name", IsRequired = true)]
		[Key(1)]
		public string Name { get; protected set; }

		[DataMember(Name = "minimumDenomination", IsRequired = true)]
		[Key(2)]
		public decimal MinimumDenomination { get; protected set; }

		[DataMember(Name = "currencyIsoName", IsRequired = true)]
		[Key(3)]
		public string CurrencyIsoName { get; protected set; }

		[DataMember(Name = "guestsCheckinMode", IsRequired = true)]
		[Key(4)]
		public GuestsCheckinMode GuestsCheckinMode { get; protected set; }

		[DataMember(Name = "posSyncMode", IsRequired = true)]
		[Key(5)]
		public PosSyncMode PosSyncMode { get; protected set; }

		[DataMember(Name = "encryptionEnabled", IsRequired = true)]
		[Key(6)]
		public bool EncryptionEnabled { get; set; }

		[DataMember(Name = "useExternalPayDesk", IsRequired = true)]
		[Key(7)]
		public bool UseExternalPayDesk { get; set; }
        
		/// <summary>
		/// GuestCategoryMasksMode and DecimalPartLength have internal setters, so outside this
		/// assembly only the constructor or a serializer sets them.
		/// </summary>
		[DataMember(Name="guestCategoryMasksMode", IsRequired = false)]
		[Key(8)]
		public GuestCategoryMasksMode GuestCategoryMasksMode { get; internal set; }

		[DataMember(Name = "decimalPartLength", IsRequired = false)]
		[Key(9)]
		public int DecimalPartLength { get; internal set; }
        
		[DataMember(Name = "organizationTimeZoneId", IsRequired = false)]
		[Key(10)]
		public string OrganizationTimeZoneId { get; set; }

		[DataMember(Name = "patternOrganizationTimeZoneId", IsRequired = false)]
		[Key(11)]
		public string PatternOrganizationTimeZoneId { get; set; }
	}
}
