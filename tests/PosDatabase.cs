/*
 * Builds a throwaway SQLite database for tests. A unique file under the temp folder gets the POS
 * schema from the mapped assembly, and a session manager over it is exposed. Disposing deletes the
 * file.
 */
using System;
using System.IO;
using daldeZa.SQLite;
using jalneLio.Common.Hibernate.DAL;
using midaRex.Pos.Dal.Hibernate.Mappings.Sqlite;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;

namespace Loyalty.Tests
{
	/// <summary>
	/// A fresh SQLite file with the POS schema, reached through the POS's own session manager.
	/// </summary>
	public sealed class PosDatabase : IDisposable
	{
		/// <summary>
		/// A new GUID for each instance gives every test its own file, so tests never share rows.
		/// </summary>
		private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

		public PosDatabase()
		{
			var factory = new SqliteSpecificFactory("Data Source=" + path, null, true);
			var configuration = new Configuration();
			configuration.DataBaseIntegration(db =>
			{
				db.ConnectionString = factory.GetConnectionStringHelper().GetConnectionString();
				factory.ApplySpecifics(db);
			});
			configuration.AddAssembly(typeof(PosMappingsSqlite).Assembly);
			// Creates the tables from the mappings before the session manager is built. The first
			// argument stops the script from being printed, and the second applies it to the file.
			new SchemaUpdate(configuration).Execute(false, true);
			SessionManager = new HibernateSessionManager(configuration, factory.GetConnectionStringHelper().GetConnectionString(), 10);
		}

		public HibernateSessionManager SessionManager { get; }

		public void Dispose()
		{
			File.Delete(path);
		}
	}
}
