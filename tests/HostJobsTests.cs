/*
 * Runs host jobs and DI modules directly. Run gives a job a minimal Quartz execution context and
 * waits for its task. The module test writes a copy of the app config with another db.type and
 * builds the container in a new application domain that reads that copy. Jobs that log or touch
 * files use a per-test temp folder and a log4net setup, which Dispose resets along with the clock.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Autofac;
using jalneLio.Common;
using jalneLio.Common.DBManagement;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using Quarimex.Pos.Domain;
using Quarimex.Pos.Host.Config.QuartzJobSettings;
using Quarimex.Pos.Host.DI.Modules;
using Quarimex.Pos.Host.Jobs;
using Quartz;
using SystemTime = jalneLio.Common.SystemTime;
using Quartz.Impl;
using Quartz.Spi;
using Xunit;
using DomainProgram = Quarimex.Pos.Domain.BO.Programs.Program;

namespace Loyalty.Tests
{
	public class HostJobsTests : IDisposable
	{
		/// <summary>
		/// A unique folder for each test instance, removed with its contents in Dispose.
		/// </summary>
		private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

		public void Dispose()
		{
			// Drops the appenders a log test configured, so they do not capture output in the next
			// test.
			LogManager.GetRepository(Assembly.GetExecutingAssembly()).ResetConfiguration();
			SystemTime.NowProvider = () => DateTimeOffset.Now;
			Directory.Delete(folder, true);
		}

		private static void Run(IJob job)
		{
			// The detail is named after the job type, and the fired bundle pairs it with a trigger
			// that starts now; no scheduler is passed.
			var detail = JobBuilder.Create(job.GetType()).WithIdentity(job.GetType().Name).Build();
			var trigger = (IOperableTrigger)TriggerBuilder.Create().StartNow().Build();
			// Execute returns a task; Wait blocks until it ends and rethrows a failure wrapped in
			// an AggregateException.
			job.Execute(new JobExecutionContextImpl(null, new TriggerFiredBundle(detail, trigger, null, false, DateTimeOffset.UtcNow, null, null, null), job)).Wait();
		}

		/// <summary>
		/// Builds the container from HibernateModule and ServicesModule in an application domain
		/// whose settings have this db.type, and names the vendor factory and index collector they
		/// pick, or the exception they throw.
		/// </summary>
		private static string PickedForDbType(string dbType)
		{
			var settings = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			var config = settings + "." + dbType;
			// Depends on the config holding the exact text "db.type" value="Sqlite"; without it
			// the copy would be unchanged and every row would get the Sqlite types.
			File.WriteAllText(config, File.ReadAllText(settings).Replace("\"db.type\" value=\"Sqlite\"", $"\"db.type\" value=\"{dbType}\""));
			// An application domain's configuration file is fixed when the domain is created, so a
			// new domain is needed to load the copy.
			var domain = AppDomain.CreateDomain(dbType, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
			try
			{
				// ModulesProbe derives from MarshalByRefObject, so it runs in the new domain
				// behind a proxy and only its string crosses back.
				return ((ModulesProbe)domain.CreateInstanceAndUnwrap(typeof(ModulesProbe).Assembly.FullName, typeof(ModulesProbe).FullName)).Pick();
			}
			finally
			{
				// The domain is unloaded and the copy deleted whether Pick returned or threw.
				AppDomain.Unload(domain);
				File.Delete(config);
			}
		}

		public class ModulesProbe : MarshalByRefObject
		{
			public string Pick()
			{
				var builder = new ContainerBuilder();
				builder.RegisterModule<HibernateModule>();
				try
				{
					// Registration, Build or either resolve may throw, and any such exception
					// sends Pick to the catch.
					builder.RegisterModule<ServicesModule>();
					using (var container = builder.Build())
						return container.Resolve<IVendorSpecificFactory>().GetType().Name + " " + container.Resolve<IIndexInfoCollector>().GetType().Name;
				}
				catch (Exception services)
				{
					// A container built from HibernateModule alone shows whether resolving the
					// vendor factory fails too. The answer is both exception type names, with the
					// second left empty if that failure has no inner exception.
					var hibernate = new ContainerBuilder();
					hibernate.RegisterModule<HibernateModule>();
					using (var container = hibernate.Build())
						return services.GetType().Name + " " + Assert.ThrowsAny<Exception>(() => container.Resolve<IVendorSpecificFactory>()).InnerException?.GetType().Name;
				}
			}
		}

		[Fact]
		public void JobSettingsAppendThePcFileWhenItExists()
		{
			var pcFile = Path.Combine(FileUtil.GetCurrentDirPath(), "Config", "QuartzJobSettings", "jobConfig.PC.json");
			// The constructor is non-public, hence Activator with nonPublic set to true; each call
			// builds a provider that reads the settings anew.
			var read = (Func<JobSettingsProvider>)(() => (JobSettingsProvider)Activator.CreateInstance(typeof(JobSettingsProvider), true));
			// Read before the PC file exists, to serve as the baseline.
			var defaults = read();
			File.WriteAllText(pcFile, "{ \"IntervalSettings\": [ { \"JobType\": \"Quarimex.Pos.Host.Jobs.LogVersionJob, Quarimex.Pos.Host\", \"Name\": \"PcJob\", \"Interval\": \"00:10:00\" } ] }");
			try
			{
				var withPc = read();

				// The PC file's interval job comes after all the default ones, its "00:10:00"
				// parses to ten minutes, and the cron jobs are unaffected.
				Assert.Equal(defaults.IntervalJobs.Select(j => j.Name).Concat(new[] { "PcJob" }), withPc.IntervalJobs.Select(j => j.Name));
				Assert.Equal(TimeSpan.FromMinutes(10), withPc.IntervalJobs.Last().Interval);
				Assert.Equal(defaults.CronJobs.Select(j => j.Cron), withPc.CronJobs.Select(j => j.Cron));
			}
			finally
			{
				// Deleted even on failure, so later reads see only the defaults.
				File.Delete(pcFile);
			}
		}

		[Fact]
		public void CleanupDeletesProgramsEndedOverFourteenDaysAgoAndResetsCachesOnlyThen()
		{
			// Measured from this pinned time, the first program ended 29½ days earlier and is
			// deleted, the second ended 10½ days earlier and stays, and a program with no end
			// stays.
			SystemTime.NowProvider = () => new DateTimeOffset(2026, 6, 30, 12, 0, 0, TimeSpan.Zero);
			using (var database = new PosDatabase())
			{
				// Clears caches that a previous test may have filled.
				Repositories.ResetCachingRepositories();
				void Store(int revision, DateTime? end) => database.SessionManager.RunTransacted(s => s.Save(new DomainProgram { Id = Guid.NewGuid(), IsExternal = true, Revision = revision, ServiceTo = end }));
				long MaxRevision() => database.SessionManager.CallTransacted(Repositories.Program.GetExternalProgramsMaxRevision);
				Store(1, new DateTime(2026, 6, 1));
				Store(2, new DateTime(2026, 6, 20));
				// This read caches 2, so revision 5, stored after it, shows only once the job
				// resets the caches.
				Assert.Equal(2, MaxRevision());
				Store(5, null);

				Run(new CleanupOldExternalProgramsJob { SessionManager = database.SessionManager });

				Assert.Equal(new long[] { 2, 5 }, database.SessionManager.CallTransacted(s => s.Query<DomainProgram>().Select(p => p.Revision).OrderBy(r => r).ToArray()));
				// 5 now shows, because the job deleted a program and reset the caches.
				Assert.Equal(5, MaxRevision());

				Store(8, null);
				Run(new CleanupOldExternalProgramsJob { SessionManager = database.SessionManager });
				// Nothing was old enough to delete this time, so the caches stay and the cached 5
				// hides revision 8.
				Assert.Equal(5, MaxRevision());
			}
		}

		[Fact]
		public void LogCompressorCompressesEarlierLogsAndLeavesTheCurrentOne()
		{
			var current = Path.Combine(folder, "pos.log");
			var appender = new FileAppender { File = current, Layout = new SimpleLayout() };
			// ActivateOptions opens pos.log, so the current log exists while the job runs.
			appender.ActivateOptions();
			BasicConfigurator.Configure(LogManager.GetRepository(Assembly.GetExecutingAssembly()), appender);
			// A file named after the current log plus a day suffix stands for an earlier day's
			// log.
			File.WriteAllText(current + ".2026-12-01", "earlier day");

			Run(new LogCompressorJob());

			// The earlier log is replaced by a .gz holding the same text, while the current log
			// stays and is not compressed.
			Assert.False(File.Exists(current + ".2026-12-01"));
			using (var reader = new StreamReader(new GZipStream(File.OpenRead(current + ".2026-12-01.gz"), CompressionMode.Decompress)))
				Assert.Equal("earlier day", reader.ReadToEnd());
			Assert.True(File.Exists(current));
			Assert.False(File.Exists(current + ".gz"));
		}

		[Fact]
		public void LogVersionLogsTheVersionAndTimeZone()
		{
			var memory = new MemoryAppender();
			BasicConfigurator.Configure(LogManager.GetRepository(Assembly.GetExecutingAssembly()), memory);

			Run(new LogVersionJob());

			// Passes when one rendered message contains " version " and the local time zone id.
			Assert.Contains(memory.GetEvents(), e => e.RenderedMessage.Contains(" version ") && e.RenderedMessage.Contains(TimeZoneInfo.Local.Id));
		}

		/// <summary>
		/// The three supported types pick their factory and index collector. Oracle yields an
		/// ArgumentException from the services modules, and another as the inner exception of
		/// resolving the vendor factory.
		/// </summary>
		[Theory]
		[InlineData("Sqlite", "SqliteSpecificFactory SqliteIndexInfoCollector")]
		[InlineData("MsSql", "MsSqlForPosSpecificFactory MsSqlIndexInfoCollector")]
		[InlineData("LocalDb", "LocalDbSpecificFactory LocalDbIndexInfoCollector")]
		[InlineData("Oracle", "ArgumentException ArgumentException")]
		public void ModulesPickTheTypesForDbTypeAndRefuseOthers(string dbType, string picked)
		{
			Assert.Equal(picked, PickedForDbType(dbType));
		}
	}
}
