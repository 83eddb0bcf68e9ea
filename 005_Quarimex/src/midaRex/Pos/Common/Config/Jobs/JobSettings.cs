/*
 * Settable classes that a JSON jobs file deserializes into, supplying the cron and interval job
 * settings of the schedule.
 */
using System;
using System.Collections.Generic;
using midaRex.Pos.Common.Config.Interfaces;

namespace midaRex.Pos.Common.Config.Jobs
{
	/// <summary>
	/// A job settings file, such as Config/QuartzJobSettings/jobConfig.json.
	/// </summary>
	public class JobSettings
	{
		public IEnumerable<CronJobSettings> CronJobs { get; set; } = new CronJobSettings[0];

		/// <summary>
		/// The file's key is IntervalSettings. The empty default means a missing section reads as
		/// no jobs, while an explicit null in the file replaces it.
		/// </summary>
		public IEnumerable<IntervalJobSettings> IntervalSettings { get; set; } = new IntervalJobSettings[0];
	}

	public class CronJobSettings : ICronJobSettings
	{
		public string JobType { get; set; }

		public string Name { get; set; }

		public string Cron { get; set; }

		public IDictionary<string, string> DataItems { get; set; }

		public string HangfireCron { get; set; }
	}

	public class IntervalJobSettings : IIntervalJobSettings
	{
		public string JobType { get; set; }

		public string Name { get; set; }

		public TimeSpan Interval { get; set; }

		public int RefireCount { get; set; }

		/// <summary>
		/// -1 repeats the job for ever. RefireCount left at 0 never refires, because BaseJob needs
		/// the Quartz count to be below it.
		/// </summary>
		public int RepeatCount { get; set; } = -1;
	}
}
