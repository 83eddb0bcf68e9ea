/*
 * Carries a settings payload: arrays of marketing campaigns, wallets, campaign to wallet bindings,
 * guest and combo categories, programs, API clients, loyalty counters and custom counter settings,
 * plus OrganizationSettings and MaxRevision. Any array may be null. The NotNull properties turn
 * six of them into empty sequences, and IsNotEmpty uses those to test for content. Members with
 * Key go through MessagePack and members with DataMember go through DataContract, while the helper
 * properties are in neither.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quarimex.Server.Contracts.Entities.Settings;
using MessagePack;

namespace Quarimex.Server.Contracts.Data.Synchronize.Settings
{
	[DataContract(Name = "synchronizeSettingsResponse")]
	[MessagePackObject(false)]
	public class SynchronizeSettingsResponse
	{
		/// <summary>
		/// IsRequired = true does not stop the array itself from being null, for example when null
		/// is passed to the constructor; MarketingCampaignsNotNull covers that case.
		/// </summary>
		[DataMember(Name = "marketingCampaigns", IsRequired = true)]
		[Key(0)]
		public MarketingCampaign[] MarketingCampaigns { get; internal set; }

		/// <summary>
		/// Sent under the DataContract name "common", not "organization", so peers must use that
		/// member name.
		/// </summary>
		[DataMember(Name = "common", IsRequired = false)]
		[Key(1)]
		public OrganizationSettings Organization { get; internal set; }

		[DataMember(Name = "wallets", IsRequired = false)]
		[Key(2)]
		public Wallet[] Wallets { get; internal set; }

		[DataMember(Name = "marketingCampaignToWalletBindings", IsRequired = false)]
		[Key(3)]
		public MarketingCampaignToWalletBinding[] MarketingCampaignToWalletBindings { get; internal set; }

		[DataMember(Name = "guestCategories", IsRequired = false)]
		[Key(4)]
		public GuestCategory[] GuestCategories { get; internal set; }

		[DataMember(Name = "comboCategories", IsRequired = false)]
		[Key(5)]
		public ComboCategory[] ComboCategories { get; internal set; }
		
		[DataMember(Name = "programs", IsRequired = false)]
		[Key(6)]
		public Program[] Programs { get; set; }

		[DataMember(Name = "apiClients", IsRequired = false)]
		[Key(7)]
		public ApiClientLoginEntry[] ApiClients { get; set; }

		[DataMember(Name = "loyaltyCounters", IsRequired = false)]
		[Key(8)]
		public LoyaltyCounter[] LoyaltyCounters { get; set; }
		
		/// <summary>
		/// Required in DataContract payloads, and set only by the constructor, a subclass or a
		/// serializer.
		/// </summary>
		[DataMember(Name = "maxRevision", IsRequired = true)]
		[Key(9)]
		public long MaxRevision { get; protected set; }

		[DataMember(Name = "customCounterSettings", IsRequired = false)]
		[Key(10)]
		public CustomCounterSettings[] CustomCounterSettings { get; set; }

		/// <summary>
		/// Null arrays become empty sequences, so callers can enumerate without null checks;
		/// ApiClients, LoyaltyCounters and CustomCounterSettings have no such wrapper.
		/// </summary>
		[IgnoreMember]
		public IEnumerable<MarketingCampaign> MarketingCampaignsNotNull => MarketingCampaigns ?? Enumerable.Empty<MarketingCampaign>();

		[IgnoreMember]
		public IEnumerable<Wallet> WalletsNotNull => Wallets ?? Enumerable.Empty<Wallet>();

		[IgnoreMember]
		public IEnumerable<MarketingCampaignToWalletBinding> MarketingCampaignToWalletBindingsNotNull => MarketingCampaignToWalletBindings ?? Enumerable.Empty<MarketingCampaignToWalletBinding>();

		[IgnoreMember]
		public IEnumerable<GuestCategory> GuestCategoriesNotNull => GuestCategories ?? Enumerable.Empty<GuestCategory>();

		[IgnoreMember]
		public IEnumerable<ComboCategory> ComboCategoriesNotNull => ComboCategories ?? Enumerable.Empty<ComboCategory>();

		[IgnoreMember]
		public IEnumerable<Program> ProgramsNotNull => Programs ?? Enumerable.Empty<Program>();

		/// <summary>
		/// Only six collections count here. A response carrying only Organization, ApiClients,
		/// LoyaltyCounters or CustomCounterSettings is reported as empty.
		/// </summary>
		[IgnoreMember]
		public bool IsNotEmpty => MarketingCampaignsNotNull.Any() || GuestCategoriesNotNull.Any() || WalletsNotNull.Any() || MarketingCampaignToWalletBindingsNotNull.Any() || ComboCategoriesNotNull.Any() || ProgramsNotNull.Any();

		public SynchronizeSettingsResponse()
		{
		}

		/// <summary>
		/// Arrays are stored by reference, not copied, so later changes by the caller show through
		/// this response.
		/// </summary>
		public SynchronizeSettingsResponse(MarketingCampaign[] marketingCampaigns, OrganizationSettings organization, Wallet[] wallets, MarketingCampaignToWalletBinding[] marketingCampaignToWalletBindings, GuestCategory[] guestCategories, ComboCategory[] comboCategories, Program[] programs, ApiClientLoginEntry[] apiClients, LoyaltyCounter[] loyaltyCounters,  CustomCounterSettings[] customCounterSettings, long maxRevision)
		{
			MarketingCampaigns = marketingCampaigns;
			Organization = organization;
			Wallets = wallets;
			MarketingCampaignToWalletBindings = marketingCampaignToWalletBindings;
			GuestCategories = guestCategories;
			ComboCategories = comboCategories;
			Programs = programs;
			ApiClients = apiClients;
			LoyaltyCounters = loyaltyCounters;
			this.CustomCounterSettings = customCounterSettings;
			MaxRevision = maxRevision;
		}
	}
}
