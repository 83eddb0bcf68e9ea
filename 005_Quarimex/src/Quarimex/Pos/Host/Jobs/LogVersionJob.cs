/*
 * A periodic job that writes the application version and time zone to the log each time it runs.
 */
using jalneLio.Common.Hibernate.PeriodicalTasks;
using jalneLio.Common;
using jalneLio.Common.PC.Config;

namespace Quarimex.Pos.Host.Jobs
{
    public sealed class LogVersionJob : BaseJob
    {
        protected override void ExecuteInternal(ISlimJobExecutionContext context, IJobExceptionHandler exceptionHandler)
        {
            ConfigurationHelper.LogVersionAndTimeZone();
        }
    }
}
