/*
 * A periodic job that compresses log files by calling LogsCompressor each time it runs.
 */
using jalneLio.Common.Hibernate.PeriodicalTasks;
using jalneLio.Common;
using jalneLio.Common.Logging;

namespace Quarimex.Pos.Host.Jobs
{
    public sealed class LogCompressorJob : BaseJob
    {
        protected override void ExecuteInternal(ISlimJobExecutionContext context, IJobExceptionHandler exceptionHandler)
        {
            LogsCompressor.CompressLogs();
        }
    }
}
