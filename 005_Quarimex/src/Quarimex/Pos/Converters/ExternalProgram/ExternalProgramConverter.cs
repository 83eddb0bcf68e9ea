/*
 * Extension methods that turn the POS API's programs and campaigns into the settings objects that
 * Main's sync carries. A campaign keeps its own id and takes its program's id from the program
 * passed in.
 */
using jalneLio.Common.Enums;
using SyncMarketingCampaign = Quarimex.Server.Contracts.Entities.Settings.MarketingCampaign;
using SyncProgram = Quarimex.Server.Contracts.Data.Synchronize.Settings.Program;

namespace Quarimex.Pos.Converters.ExternalProgram
{
	/// <summary>
	/// External programs of the POS API to the settings that Main's sync carries.
	/// </summary>
	public static class ExternalProgramConverter
	{
		public static SyncProgram ToSyncDto(this Contracts.Data.Program program)
		{
			// Only the id, name and service dates come from the program; every other argument is a
			// fixed literal or an enum default, so every converted program gets the same values
			// for them.
			return new SyncProgram(program.Id, true, false, program.Name, program.ServiceFromDate, program.ServiceToDate,
				null, default(ProgramType), false, false, null, default(RefillType), default(WalletNotificationType));
		}

		public static SyncMarketingCampaign ToSyncDto(this Contracts.Data.MarketingCampaign marketingCampaign, Contracts.Data.Program program)
		{
			return new SyncMarketingCampaign(marketingCampaign.Id, program.Id);
		}
	}
}
