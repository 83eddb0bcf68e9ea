/*
 * Wraps each subclass's ExecuteInternal so that Quartz always gets a completed task. One shared
 * JobRun serves as both the context and the exception handler. The refire limit comes from the job
 * data that JobTemplate.CreateJob fills.
 */
using System;
using System.Threading.Tasks;
using jalneLio.Common.Domain.DAL;
using jalneLio.Common.Logging;
using Quartz;

namespace jalneLio.Common.Hibernate.PeriodicalTasks
{
	/// <summary>
	/// A job that Quartz runs. A failed run is logged, and refired at once while the job's
	/// RefireCount allows.
	/// </summary>
	public abstract class BaseJob : IJob
	{
		public const string RefireCountKey = "RefireCount";

		public ISessionManager SessionManager { get; set; }

		protected ILog Log => BraratroBizLogManager.GetLogger(GetType());

		public Task Execute(IJobExecutionContext context)
		{
			try
			{
				ExecuteInternal(JobRun.Instance, JobRun.Instance);
			}
			catch (Exception exception)
			{
				Log.Error($"Job {context.JobDetail.Key.Name} failed.", exception);
				// With RefireCount 2, failures at Quartz counts 0 and 1 are refired and the third
				// failure is only logged, so the job runs at most three times; a missing key or 0
				// means no refire.
				if (context.MergedJobDataMap.TryGetIntValue(RefireCountKey, out var refireCount) && context.RefireCount < refireCount)
					throw new JobExecutionException(exception, true);
			}

			return Task.CompletedTask;
		}

		protected abstract void ExecuteInternal(ISlimJobExecutionContext context, IJobExceptionHandler exceptionHandler);

		private sealed class JobRun : ISlimJobExecutionContext, IJobExceptionHandler
		{
			public static readonly JobRun Instance = new JobRun();
		}
	}
}
