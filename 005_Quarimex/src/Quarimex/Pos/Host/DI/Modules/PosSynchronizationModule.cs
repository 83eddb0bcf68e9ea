/*
 * Autofac registrations for the POS's exchange with Main. PosServerState, the sync client
 * container, the metric service, the commands processor and the server-commands and monitoring
 * services are shared within the main scope, so the client and every component that resolves
 * PosServerState see one state. The programs, synchronize, POS and configuration services get a
 * new instance on each resolve.
 */
using System;
using Autofac;
using jalneLio.Common;
using jalneLio.Common.Domain.DAL;
using midaRex.Pos.Common.DI;
using midaRex.Pos.Common.DI.Modules;
using midaRex.Pos.Common.Services;
using midaRex.Pos.Synchronization.Clients;
using midaRex.Pos.Synchronization.Metrics;
using midaRex.Pos.Synchronization.Processor;
using midaRex.Pos.Synchronization.Services;
using Quarimex.Pos.Contracts;
using Quarimex.Pos.Domain;

namespace Quarimex.Pos.Host.DI.Modules
{
	/// <summary>
	/// The POS's exchange with Main and its programs service, with what they need.
	/// </summary>
	public class PosSynchronizationModule : AbstractModule
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<PosServerState>().SingleInstanceForMainScope();
			// Reads the address from the main.address setting when the client is first resolved,
			// and passes 30 seconds as its TimeSpan.
			builder.Register(c => new SyncClientContainer(c.Resolve<ISessionManager>(), c.Resolve<PosServerState>(),
					SettingsProvider.GetStringValue("main.address"), TimeSpan.FromSeconds(30)))
				.As<ISyncClientContainer>().SingleInstanceForMainScope();
			builder.RegisterType<ExecTimeMetricService>().As<IExecTimeMetricService>().SingleInstanceForMainScope();
			builder.RegisterType<CommandsProcessor>().SingleInstanceForMainScope();
			// Single instances: each keeps the flag that skips a call while another is running.
			builder.RegisterType<ServerCommandsService>().SingleInstanceForMainScope();
			builder.RegisterType<PosMonitoringService>().SingleInstanceForMainScope();
			builder.RegisterType<ProgramsService>().As<IProgramsService>();
			builder.RegisterType<UniformSynchronizeService>();
			builder.RegisterType<QuarimexPosService>().As<IQuarimexPosService>();
			builder.RegisterType<QuarimexPosConfigurationService>();
		}
	}
}
