/*
 * Chooses a database vendor from settings and registers the NHibernate stack in Autofac: the
 * vendor factory, the session manager, the session manager provider, the interceptor and the
 * database manager. GetFactory builds the vendor factory, and every registration that needs a
 * connection string or a configuration resolves that shared factory. ConfigureNHibernate turns the
 * factory into an NHibernate Configuration. Each call builds a new Configuration, so the session
 * manager and the database manager each get their own.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Quarimex.Pos.Upgrades;
using daldeZa.LocalDb;
using daldeZa.MsSql;
using daldeZa.SQLite;
using midaRex.Pos.Common;
using midaRex.Pos.Common.DI;
using midaRex.Pos.Common.DI.Modules;
using midaRex.Pos.CommonOperativeServices;
using midaRex.Pos.Dal.Hibernate.Mappings.MsSql;
using midaRex.Pos.Dal.Hibernate.Mappings.Sqlite;
using midaRex.Pos.Synchronization.Util;
using jalneLio.Common;
using jalneLio.Common.DBManagement;
using jalneLio.Common.Domain.DAL;
using jalneLio.Common.Enums;
using jalneLio.Common.Hibernate.DAL;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Connection;
using NHibernate.Transaction;
using System.Reflection;

namespace Quarimex.Pos.Host.DI.Modules
{
    public class HibernateModule : AbstractModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DatabaseCleaner>().As<IDatabaseCleaner>();
            // The vendor factory is built once from settings and shared, so every registration
            // below sees the same connection string and vendor rules.
            builder.Register(c => GetFactory()).As<IVendorSpecificFactory>().SingleInstanceForMainScope();
            builder.RegisterType<UpgradesRegistry>().As<IUpgradesRegistry>();
            // The interceptor gets two nulls and the session manager; circular property wiring
            // lets its properties be set even when resolving them leads back to the interceptor.
            builder.Register(c => new ReadWriteEntitiesInterceptor(null, null, c.Resolve<ISessionManager>()))
                .AsSelf()
                .As<IInterceptor>()
                .InstancePerLifetimeScope()
                .PropertiesAutowired(PropertyWiringOptions.AllowCircularDependencies);
            // Read once, when the module loads, and captured by the lambda below, so later changes
            // to the setting have no effect on the session manager.
            int batchSize = SettingsProvider.GetIntValue("AdoNetBatchSize");
            // The session manager is exposed under the name "sessionManager" both as itself and as
            // ISessionManager, so SessionManagerProvider can ask for it by name.
            builder.Register(c => new HibernateSessionManager(ConfigureNHibernate(c.Resolve<IVendorSpecificFactory>()),
                                                              c.Resolve<IVendorSpecificFactory>().GetConnectionStringHelper().GetConnectionString(), batchSize))
                   .Named<HibernateSessionManager>("sessionManager")
                   .As<ISessionManager>()
                   .Named<ISessionManager>("sessionManager")
                   .SingleInstanceForMainScope()
                   .AsSelf()
                   .PropertiesAutowired(PropertyWiringOptions.AllowCircularDependencies);
            // Both session types map to the same named registration, so Default and the second key
            // share one session manager.
            builder.Register(c => new SessionManagerProvider(new Dictionary<SessionType, ISessionManager>
            {
                { SessionType.Default, c.ResolveNamed<ISessionManager>("sessionManager") },
                { SessionType.Lncorporation, c.ResolveNamed<ISessionManager>("sessionManager") }
            }))
                .AsSelf()
                .SingleInstanceForMainScope();
            // Gets its own Configuration from ConfigureNHibernate, along with the shared factory,
            // the upgrades registry and the session manager provider.
            builder.Register(c => new DatabaseManager(ConfigureNHibernate(c.Resolve<IVendorSpecificFactory>()),
                                                     c.Resolve<IVendorSpecificFactory>(), c.Resolve<IUpgradesRegistry>(), c.Resolve<SessionManagerProvider>()))
                   .As<IDatabaseManager>()
                   .AsSelf()
                   .SingleInstanceForMainScope();
        }

        /// <summary>
        /// Builds the NHibernate Configuration in three steps: connection and transaction settings,
        /// cache settings, then the mapping assembly that matches the vendor.
        /// </summary>
        private static Configuration ConfigureNHibernate(IVendorSpecificFactory vendorSpecificFactory)
        {
            var configuration = new Configuration();
            configuration.DataBaseIntegration(db =>
            {
                db.ConnectionString = vendorSpecificFactory.GetConnectionStringHelper().GetConnectionString();
                // The setting is cast to byte, so only values from 0 to 255 fit.
                db.Timeout = (byte)SettingsProvider.GetIntValue("db.command_timeout");
                db.ConnectionProvider<DriverConnectionProvider>();
                // Settings assigned after this call win over any value the vendor factory sets for
                // the same properties.
                vendorSpecificFactory.ApplySpecifics(db);
                // SL-1772 - The isolation level is now Serializable because it is a simpler way to solve the problem of lost updates in case of conucurrency.
                db.IsolationLevel = System.Data.IsolationLevel.Serializable;
                db.OrderInserts = true;
                db.BatchSize = 50;
                db.TransactionFactory<AdoNetTransactionFactory>();
            });
            configuration.Cache(cache =>
            {
                // SL-2241 Turned off cache because it caused a lot of problems on import
                cache.UseQueryCache = false;
                cache.UseMinimalPuts = true;
            });
            // Only a SqliteSpecificFactory gets the Sqlite mappings; any other factory gets the
            // MsSql mappings.
            configuration.AddAssembly(vendorSpecificFactory is SqliteSpecificFactory
                                          ? Assembly.GetAssembly(typeof(PosMappingsSqlite))
                                          : Assembly.GetAssembly(typeof(PosMappingsMsSql)));

            return configuration;
        }

        private static IVendorSpecificFactory GetFactory()
        {
            // Reads the vendor type, the test flag and the main connection string, then builds the
            // matching factory. LocalDb and MsSql also get the master connection string.
            var dbType = SettingsProvider.GetStringValue("db.type").ToEnum<AllowedDbTypes>();
            var isTest = SettingsProvider.GetBoolValue("IsTestEnvironment");
            var connectionString = SettingsProvider.GetStringValue("db.connection_string");
            switch (dbType)
            {
                case AllowedDbTypes.LocalDb:
                    {
                        return new LocalDbSpecificFactory(connectionString,
                            SettingsProvider.GetStringValue("db.connection_string.master"),
                            SettingsProvider.GetNullableIntValue("db.memoryLimitMb"),
                            SettingsProvider.GetStringValue("db.liteDbFolderName"),
                            isTest);
                    }
                case AllowedDbTypes.MsSql:
                    return new MsSqlForPosSpecificFactory(connectionString,
                        SettingsProvider.GetStringValue("db.connection_string.master"),
                        isTest);

                case AllowedDbTypes.Sqlite:
                    // Sqlite gets null in place of a master connection string.
                    return new SqliteSpecificFactory(connectionString, null, isTest);

                default:
                    // Reached for any enum value outside the three handled cases.
                    throw new ArgumentOutOfRangeException($"Unsupported dbType value: {dbType}.");
            }
        }

        private enum AllowedDbTypes
        {
            LocalDb,
            MsSql,
            Sqlite
        }
    }
}
