/*
 * Runs NHibernate's SchemaUpdate on the configuration it is given and turns the errors that
 * SchemaUpdate collects into one exception.
 */
using System;
using System.Linq;
using jalneLio.Common.Hibernate.DAL;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;

namespace jalneLio.Common.DBManagement
{
	public class DatabaseManager : IDatabaseManager
	{
		private readonly Configuration configuration;

		public DatabaseManager(Configuration configuration, IVendorSpecificFactory vendorSpecificFactory, IUpgradesRegistry upgradesRegistry, SessionManagerProvider sessionManagerProvider)
		{
			this.configuration = configuration;
		}

		/// <summary>
		/// Runs NHibernate's SchemaUpdate; the first error it meets is thrown.
		/// </summary>
		public void UpdateSchema()
		{
			var update = new SchemaUpdate(configuration);
			// false sends no script to the console; true applies the changes to the database.
			update.Execute(false, true);
			// SchemaUpdate records its errors instead of throwing them.
			if (update.Exceptions.Any())
				throw new InvalidOperationException("The database schema could not be updated.", update.Exceptions.First());
		}
	}
}
