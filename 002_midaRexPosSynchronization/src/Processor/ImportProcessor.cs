/*
 * Upserts programs and marketing campaigns from contract objects into the POS database, inside a
 * session that the caller supplies. Each method loads the entity by id, or creates one with that
 * id, copies the incoming fields over it and saves it. Importing the same id again therefore
 * updates that entity instead of adding another.
 */
using NHibernate;
using Quarimex.Pos.Domain;
using Quarimex.Server.Contracts.Data.Synchronize.Settings;
using DomainMarketingCampaign = Quarimex.Pos.Domain.BO.Programs.MarketingCampaign;
using DomainProgram = Quarimex.Pos.Domain.BO.Programs.Program;
using MarketingCampaign = Quarimex.Server.Contracts.Entities.Settings.MarketingCampaign;

namespace midaRex.Pos.Synchronization.Processor
{
	/// <summary>
	/// Stores programs and marketing campaigns received from Main or the POS API, updating what
	/// exists.
	/// </summary>
	public static class ImportProcessor
	{
		public static void ProcessProgram(ISession session, Program program, bool isExternal, long revision)
		{
			// An existing program is overwritten field by field; isExternal and revision come from
			// the caller, not from the contract.
			var stored = session.Get<DomainProgram>(program.Id) ?? new DomainProgram { Id = program.Id };
			stored.Name = program.Name;
			stored.IsActive = program.IsActive;
			stored.ServiceFrom = program.ServiceFrom;
			stored.ServiceTo = program.ServiceTo;
			stored.IsExternal = isExternal;
			stored.Revision = revision;
			Repositories.Program.Save(session, stored);
		}

		public static void ProcessMarketingCampaign(ISession session, MarketingCampaign marketingCampaign)
		{
			var stored = session.Get<DomainMarketingCampaign>(marketingCampaign.Id) ?? new DomainMarketingCampaign { Id = marketingCampaign.Id };
			stored.ProgramId = marketingCampaign.ProgramId;
			session.SaveOrUpdate(stored);
		}
	}
}
