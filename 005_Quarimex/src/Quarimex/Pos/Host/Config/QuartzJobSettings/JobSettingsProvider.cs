/*
 * Builds the job schedule lists once, from a required jobConfig.json and an optional
 * jobConfig.PC.json in Config/QuartzJobSettings under the current directory, and shares them
 * through a lazily created single instance. Entries from the second file are appended after those
 * of the first, so a job present in both files appears twice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using midaRex.Pos.Common.Config.Interfaces;
using midaRex.Pos.Common.Config.Jobs;
using jalneLio.Common;

namespace Quarimex.Pos.Host.Config.QuartzJobSettings
{
    public class JobSettingsProvider : IJobSettingsProvider
    {
        private static JobSettingsProvider instance;

        private JobSettingsProvider()
        {
            var cronJobs = new List<CronJobSettings>();
            var intervalJobs = new List<IntervalJobSettings>();

            // A missing or unreadable default file throws here, so the first access to Instance
            // fails.
            var defaultSettings = GetSettings("jobConfig.json");

            cronJobs.AddRange(defaultSettings.CronJobs);
            intervalJobs.AddRange(defaultSettings.IntervalSettings);

            if (TryGetSettings("jobConfig.PC.json", out var pcSettings))
            {
                cronJobs.AddRange(pcSettings.CronJobs);
                intervalJobs.AddRange(pcSettings.IntervalSettings);
            }

            CronJobs = cronJobs;
            IntervalJobs = intervalJobs;
        }

        public static JobSettingsProvider Instance => instance ?? (instance = new JobSettingsProvider());

        public IReadOnlyCollection<ICronJobSettings> CronJobs { get; }

        public IReadOnlyCollection<IIntervalJobSettings> IntervalJobs { get; }

        private JobSettings GetSettings(string fileName)
        {
            return Path.Combine(FileUtil.GetCurrentDirPath(), "Config", "QuartzJobSettings", fileName).DeserializeFromFile<JobSettings>();
        }

        /// <summary>
        /// Any exception while reading, such as a missing file or malformed JSON, yields false with
        /// null settings instead of propagating.
        /// </summary>
        private bool TryGetSettings(string fileName, out JobSettings jobSettings)
        {
            jobSettings = null;
            try
            {
                jobSettings = GetSettings(fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
