using System;
using System.Collections.Generic;

namespace midaRex.Pos.Common.Config.Interfaces
{
	/// <summary>
	/// The program's job schedule.
	/// </summary>
	public interface IJobSettingsProvider
	{
		IReadOnlyCollection<ICronJobSettings> CronJobs { get; }

		IReadOnlyCollection<IIntervalJobSettings> IntervalJobs { get; }
	}

	/// <summary>
	/// A job run on a Quartz cron schedule; JobType is the job class's assembly-qualified name.
	/// </summary>
	public interface ICronJobSettings
	{
		string JobType { get; }

		string Name { get; }

		string Cron { get; }

		IDictionary<string, string> DataItems { get; }

		string HangfireCron { get; }
	}

	/// <summary>
	/// A job run every interval; a negative repeat count repeats it for ever.
	/// </summary>
	public interface IIntervalJobSettings
	{
		string JobType { get; }

		string Name { get; }

		TimeSpan Interval { get; }

		int RefireCount { get; }

		int RepeatCount { get; }
	}
}
