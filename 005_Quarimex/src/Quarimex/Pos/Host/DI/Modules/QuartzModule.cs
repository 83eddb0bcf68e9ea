/*
 * Registers one Quartz job template for each interval job and each cron job that
 * JobSettingsProvider lists, copying each job's settings into the template.
 */
using System;
using Autofac;
using Quarimex.Pos.Host.Config.QuartzJobSettings;
using midaRex.Pos.Common.DI;
using midaRex.Pos.Common.DI.Modules;
using jalneLio.Base.Configuration.Quartz;

namespace Quarimex.Pos.Host.DI.Modules
{
    public class QuartzModule : AbstractModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            foreach (var job in JobSettingsProvider.Instance.IntervalJobs)
            {
                // Since C# 5, each foreach pass gets its own job variable, so each lambda builds
                // its template from its own job and not from the last one.
                builder.RegisterJobTemplate(c => new IntervalJobTemplate(job.JobType, job.Name,
                                                                         job.Interval, job.RefireCount, job.RepeatCount));
            }

            foreach (var job in JobSettingsProvider.Instance.CronJobs)
            {
                // Each cron template gets TimeSpan.Zero and 0 for its last two arguments, whatever
                // the job settings hold.
                builder.RegisterJobTemplate(c => new CronJobTemplate(job.JobType, job.Name, job.Cron, job.DataItems, job.HangfireCron, TimeSpan.Zero, 0));
            }
        }
    }
}
