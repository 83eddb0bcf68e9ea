using System;
using System.Collections.Generic;
using jalneLio.Common.Hibernate.PeriodicalTasks;
using Quartz;

namespace jalneLio.Base.Configuration.Quartz
{
	/// <summary>
	/// A job of the schedule: the job, named after the template, and its trigger.
	/// </summary>
	public abstract class JobTemplate
	{
		private readonly string jobType;
		private readonly IDictionary<string, string> dataItems;
		private readonly int refireCount;

		protected JobTemplate(string jobType, string name, IDictionary<string, string> dataItems, int refireCount)
		{
			this.jobType = jobType;
			Name = name;
			this.dataItems = dataItems ?? new Dictionary<string, string>();
			this.refireCount = refireCount;
		}

		public string Name { get; }

		public IJobDetail CreateJob()
		{
			var data = new JobDataMap();
			foreach (var item in dataItems)
				data.Put(item.Key, item.Value);
			data.Put(BaseJob.RefireCountKey, refireCount);
			return JobBuilder.Create(Type.GetType(jobType, true)).WithIdentity(Name).UsingJobData(data).Build();
		}

		public abstract ITrigger CreateTrigger();
	}

	/// <summary>
	/// A job run every interval, from now; a negative repeat count repeats it for ever.
	/// </summary>
	public class IntervalJobTemplate : JobTemplate
	{
		private readonly TimeSpan interval;
		private readonly int repeatCount;

		public IntervalJobTemplate(string jobType, string name, TimeSpan interval, int refireCount, int repeatCount)
			: base(jobType, name, null, refireCount)
		{
			this.interval = interval;
			this.repeatCount = repeatCount;
		}

		public override ITrigger CreateTrigger()
		{
			return TriggerBuilder.Create()
				.WithIdentity(Name)
				.StartNow()
				.WithSimpleSchedule(s =>
				{
					s.WithInterval(interval);
					if (repeatCount < 0)
						s.RepeatForever();
					else
						s.WithRepeatCount(repeatCount);
				})
				.Build();
		}
	}

	/// <summary>
	/// A job run on a Quartz cron schedule, first after the start delay.
	/// </summary>
	public class CronJobTemplate : JobTemplate
	{
		private readonly string cron;
		private readonly TimeSpan startDelay;

		public CronJobTemplate(string jobType, string name, string cron, IDictionary<string, string> dataItems, string hangfireCron, TimeSpan startDelay, int refireCount)
			: base(jobType, name, dataItems, refireCount)
		{
			this.cron = cron;
			this.startDelay = startDelay;
		}

		public override ITrigger CreateTrigger()
		{
			return TriggerBuilder.Create()
				.WithIdentity(Name)
				.StartAt(DateTimeOffset.UtcNow + startDelay)
				.WithCronSchedule(cron)
				.Build();
		}
	}
}
