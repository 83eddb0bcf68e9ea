/*
 * Registers the POS host's services with Autofac: print services, the API request pipeline
 * builder, three WCF controllers each paired with a service host initializer, one hoster built
 * from all the initializers, and index defragmentation types chosen by the db.type setting. Many
 * components are single per main scope, while the controllers, initializers and troubleshooter
 * caller get a new instance per resolve. Settings read inside a registration lambda are read when
 * that component is resolved, whereas db.type is read while the module loads.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Autofac;
using braratroBiz.LocalDb;
using braratroBiz.MsSql;
using braratroBiz.SQLite;
using midaRex.Pos.Common;
using midaRex.Pos.Common.Config;
using midaRex.Pos.Common.DI;
using midaRex.Pos.Common.DI.Modules;
using midaRex.Pos.Common.RequestPipeline;
using midaRex.Pos.Common.Services;
using midaRex.Pos.Synchronization.Metrics;
using midaRex.Pos.Synchronization.Services;
using jalneLio.Common;
using jalneLio.Common.DBManagement;
using jalneLio.Common.Domain;
using jalneLio.Common.Domain.DAL;
using jalneLio.Common.Hibernate.DAL;
using jalneLio.Common.Logging;
using jalneLio.Common.WcfCommon;
using Quarimex.Pos.Contracts;
using Quarimex.Pos.Host.ServiceHostInitializer;
using LoyaltyProgramEngine;
using LoyaltyProgramEngine.Razor;
using IConfigUpdater = Quarimex.Pos.Domain.IConfigUpdater;

namespace Quarimex.Pos.Host.DI.Modules
{
    /// <summary>
    /// Сервисы и sql фрагментация
    /// </summary>
    public class ServicesModule : AbstractModule
    {        
        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            // Сервисы
            builder.Register(_ => new PosUtils()).SingleInstanceForMainScope().As<IPosUtils>();
            builder.Register(_ => new ConfigUpdater()).SingleInstanceForMainScope().As<IConfigUpdater>();
            // LockRazorEngineUsage is read inside the lambda, so its value is taken at the first
            // resolve in a main scope, not at module load.
            builder.Register(_ => new RazorPrintService(true, false, SettingsProvider.GetBoolValue("LockRazorEngineUsage"))).SingleInstanceForMainScope().As<IPrintService>();
            // AsSelf and As on one registration share the same single instance, whether it is
            // resolved by class or by interface.
            builder.RegisterType<LoyaltyEnginePrintService>().AsSelf().SingleInstanceForMainScope().As<ILoyaltyEnginePrintService>();

            // Only the logger is built here, for the PosApiPipelineBuilder type; the other three
            // dependencies come from the container, so resolving fails if any of them is not
            // registered.
            builder.Register(c => new PosApiPipelineBuilder(
                c.Resolve<ISessionManager>(),
                BraratroBizLogManager.GetLogger(typeof(PosApiPipelineBuilder)),
                c.Resolve<ISharedCacheProvider>(), 
                c.Resolve<IExecTimeMetricService>())).SingleInstanceForMainScope().As<IPosApiPipelineBuilder>();

            // Controllers are resolvable as their class and as their contract; with no lifetime
            // set, each resolve creates a new controller.
            builder.Register(c => new QuarimexPosController(
                c.Resolve<UniformSynchronizeService>(),
                c.Resolve<IQuarimexPosService>(),
                c.Resolve<IProgramsService>()))
                .AsSelf().As<IQuarimexService>();

            builder.RegisterType<QuarimexPosGuestsController>()
                .AsSelf().As<IQuarimexGuestsService>();

            builder.Register(c => new QuarimexPosConfigurationController(
                c.Resolve<HibernateSessionManager>(),
                c.Resolve<IVendorSpecificFactory>(),
                c.Resolve<QuarimexPosConfigurationService>()))
                .AsSelf().As<IQuarimexPosConfigurationService>();

            // All three initializers share the IServiceHostInitializer service, so resolving an
            // IEnumerable of it returns them all; exposing another controller over WCF needs
            // another line here.
            builder.RegisterType<ServiceHostInitializer<QuarimexPosController, IQuarimexService>>().As<IServiceHostInitializer>();
            builder.RegisterType<ServiceHostInitializer<QuarimexPosGuestsController, IQuarimexGuestsService>>().As<IServiceHostInitializer>();
            builder.RegisterType<ServiceHostInitializer<QuarimexPosConfigurationController, IQuarimexPosConfigurationService>>().As<IServiceHostInitializer>();

            // Select is deferred: Initialize runs on each initializer only when the hoster
            // enumerates the sequence, and again on every further enumeration.
            builder.Register(c => new WcfServiceHoster(null, c.Resolve<IEnumerable<IServiceHostInitializer>>().Select(initializer => initializer.Initialize())))
                .SingleInstanceForMainScope().AsSelf();

            RegisterDbSpecificTypes(builder);
            builder.Register(c => new TroubleshooterCaller(SettingsProvider.GetStringValue("troubleshooterPipeName"))).As<ITroubleshooterCaller>();
        }

        private static void RegisterDbSpecificTypes(ContainerBuilder builder)
        {
            // db.type is read once, when the module loads, so the branch taken below is fixed for
            // the container's lifetime.
            var dbType = RestHelper.ToEnum<DbTypes>(SettingsProvider.GetStringValue("db.type"));

            switch (dbType)
            {
                case DbTypes.LocalDb:
                    // The worker receives the collector registered in the same branch through
                    // IIndexInfoCollector; both fragmentation thresholds are read when the worker
                    // is first resolved.
                    builder.Register(_ => new LocalDbIndexInfoCollector()).SingleInstanceForMainScope()
                        .AsSelf().As<IIndexInfoCollector>();
                    builder.Register(c => new LocalDbIndexDefragmentationWorker(
                            c.Resolve<SessionManagerProvider>(),
                            c.Resolve<IIndexInfoCollector>(),
                            null,
                            SettingsProvider.GetFloatValue("FragmentationMinThreshold"),
                            SettingsProvider.GetFloatValue("FragmentationRebuildThreshold")))
                        .SingleInstanceForMainScope().AsSelf().As<IIndexDefragmentationWorker>();
                    break;
                case DbTypes.MsSql:
                    builder.Register(_ => new MsSqlIndexInfoCollector()).SingleInstanceForMainScope()
                        .AsSelf().As<IIndexInfoCollector>();
                    // Same arguments as the LocalDb worker, plus three trailing arguments passed
                    // as 0L, 0 and false.
                    builder.Register(c => new MsSqlIndexDefragmentationWorker(
                            c.Resolve<SessionManagerProvider>(),
                            c.Resolve<IIndexInfoCollector>(),
                            null,
                            SettingsProvider.GetFloatValue("FragmentationMinThreshold"),
                            SettingsProvider.GetFloatValue("FragmentationRebuildThreshold"),
                            0L,
                            0,
                            false))
                        .SingleInstanceForMainScope().AsSelf().As<IIndexDefragmentationWorker>();
                    break;
                case DbTypes.Sqlite:
                    builder.Register(_ => new SqliteIndexInfoCollector()).SingleInstanceForMainScope()
                        .AsSelf().As<IIndexInfoCollector>();
                    builder.Register(c => new SqliteIndexDefragmentationWorker(
                            c.Resolve<SessionManagerProvider>(),
                            c.Resolve<IIndexInfoCollector>(),
                            null,
                            SettingsProvider.GetFloatValue("FragmentationMinThreshold"),
                            SettingsProvider.GetFloatValue("FragmentationRebuildThreshold")))
                        .SingleInstanceForMainScope().AsSelf().As<IIndexDefragmentationWorker>();
                    break;
                default:
                    // Any other value makes module loading throw, so the container cannot be
                    // built.
                    throw new System.InvalidOperationException($"DB type {dbType} is not supported on POS.");
            }
        }
    }
}
