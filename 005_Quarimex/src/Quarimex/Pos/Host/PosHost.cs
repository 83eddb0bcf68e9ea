/*
 * Builds and runs the POS server in its constructor: it registers the Autofac modules, updates the
 * schema, schedules the Quartz jobs and then opens the WCF services. Dispose undoes these steps in
 * reverse order: the services close first so that no new calls arrive, the scheduler shuts down
 * and waits for running jobs, and the container is disposed last.
 */
using System;
using System.Collections.Generic;
using Autofac;
using jalneLio.Base.Configuration.Quartz;
using jalneLio.Common.DBManagement;
using jalneLio.Common.WcfCommon;
using Quarimex.Pos.Host.DI.Modules;
using Quartz;
using Quartz.Impl;
using Quartz.Spi;

namespace Quarimex.Pos.Host
{
	/// <summary>
	/// The POS server: its container built from the modules, its database brought up to date, its
	/// jobs scheduled and its WCF services open, until it is disposed.
	/// </summary>
	public sealed class PosHost : IDisposable
	{
		private readonly IContainer container;
		private readonly IScheduler scheduler;
		private readonly WcfServiceHoster serviceHoster;

		private PosHost()
		{
			var builder = new ContainerBuilder();
			builder.RegisterModule<LoggingModule>();
			builder.RegisterModule<OverrideConfigSupportModule>();
			builder.RegisterModule<HibernateModule>();
			builder.RegisterModule<QuartzModule>();
			builder.RegisterModule<ServicesModule>();
			builder.RegisterModule<PosSynchronizationModule>();
			container = builder.Build();

			// The schema is brought up to date before any job or service can touch the database.
			container.Resolve<IDatabaseManager>().UpdateSchema();

			scheduler = new StdSchedulerFactory().GetScheduler().Result;
			// Set before Start, so that every job the scheduler fires is created by
			// ContainerJobFactory.
			scheduler.JobFactory = new ContainerJobFactory(container);
			foreach (var template in container.Resolve<IEnumerable<JobTemplate>>())
				scheduler.ScheduleJob(template.CreateJob(), template.CreateTrigger()).Wait();
			scheduler.Start().Wait();

			serviceHoster = container.Resolve<WcfServiceHoster>();
			serviceHoster.Open();
		}

		internal IContainer Container => container;

		public static PosHost Start()
		{
			return new PosHost();
		}

		public void Dispose()
		{
			serviceHoster.Close();
			scheduler.Shutdown(true).Wait();
			container.Dispose();
		}

		/// <summary>
		/// Creates each job with the container's services in its properties.
		/// </summary>
		private sealed class ContainerJobFactory : IJobFactory
		{
			private readonly IContainer container;

			public ContainerJobFactory(IContainer container)
			{
				this.container = container;
			}

			public IJob NewJob(TriggerFiredBundle bundle, IScheduler scheduler)
			{
				// The job type needs a public parameterless constructor; it receives its services
				// only through settable properties, not through constructor arguments.
				return container.InjectProperties((IJob)Activator.CreateInstance(bundle.JobDetail.JobType));
			}

			public void ReturnJob(IJob job)
			{
			}
		}
	}
}
