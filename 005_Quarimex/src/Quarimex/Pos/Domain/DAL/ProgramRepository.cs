using System;
using System.Linq;
using NHibernate;
using Quarimex.Pos.Domain.BO.Programs;

namespace Quarimex.Pos.Domain.DAL
{
	/// <summary>
	/// Programs and their marketing campaigns. It caches the external programs' max revision,
	/// updated by Save and dropped by ResetCache.
	/// </summary>
	public class ProgramRepository : Repository<Program>
	{
		private long? cachedMaxRevision;

		public long GetExternalProgramsMaxRevision(ISession session)
		{
			return cachedMaxRevision ?? (cachedMaxRevision = session.Query<Program>()
				.Where(p => p.IsExternal)
				.Max(p => (long?)p.Revision) ?? 0).Value;
		}

		public void Save(ISession session, Program program)
		{
			session.SaveOrUpdate(program);
			if (program.IsExternal && cachedMaxRevision < program.Revision)
				cachedMaxRevision = program.Revision;
		}

		public void DeleteAllExternalPrograms(ISession session)
		{
			DeleteExternalPrograms(session, "p.IsExternal = true", null);
		}

		/// <summary>
		/// Deletes the external programs that ended before the date, and returns how many.
		/// </summary>
		public int DeleteExternalProgramsBeforeDate(ISession session, DateTime date)
		{
			return DeleteExternalPrograms(session, "p.IsExternal = true and p.ServiceTo < :date", date);
		}

		public void ResetCache()
		{
			cachedMaxRevision = null;
		}

		private static int DeleteExternalPrograms(ISession session, string condition, DateTime? date)
		{
			var campaigns = session.CreateQuery($"delete MarketingCampaign where ProgramId in (select p.Id from Program p where {condition})");
			var programs = session.CreateQuery($"delete Program p where {condition}");
			if (date != null)
			{
				campaigns.SetParameter("date", date.Value);
				programs.SetParameter("date", date.Value);
			}

			campaigns.ExecuteUpdate();
			return programs.ExecuteUpdate();
		}
	}
}
