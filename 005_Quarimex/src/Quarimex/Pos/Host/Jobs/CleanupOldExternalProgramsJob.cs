/*
 * A job that deletes external programs dated before a cutoff inside one transaction, then resets
 * caching repositories when any rows were removed.
 */
using NHibernate;
using System;
using midaRex.Pos.Synchronization.Jobs;
using jalneLio.Common;
using jalneLio.Common.Logging;
using static Quarimex.Pos.Domain.Repositories;

namespace Quarimex.Pos.Host.Jobs
{
    public class CleanupOldExternalProgramsJob : BaseJob
    {
        /// <summary>
        /// Fixed when the job instance is created, not when it runs: an instance made on the 20th
        /// keeps the 6th as its cutoff.
        /// </summary>
        private readonly DateTime DeleteBefore = SystemTime.Now.AddDays(-14);

        protected override void ExecuteInternal(ISlimJobExecutionContext context, IJobExceptionHandler exceptionHandler)
        {
            SessionManager.RunTransacted(session =>
            {
                Log.Debug($"Cleaning up out-dated (to {DeleteBefore.ToShortDateString()} and earlier) external programs has been started");
                var deletedProgramsCount = Program.DeleteExternalProgramsBeforeDate(session, DeleteBefore);
                // Returning early skips the cache reset when no program was deleted.
                if (deletedProgramsCount <= 0)
                    return;

                Log.Debug($"{deletedProgramsCount} program(s) has been deleted");
                // Only runs after at least one deletion, so cached repository data drops the
                // deleted programs.
                ResetCachingRepositories();
            });
        }
    }
}
