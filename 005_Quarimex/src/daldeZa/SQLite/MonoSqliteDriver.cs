/*
 * Lets NHibernate load Mono.Data.Sqlite's connection and command types by name, marking parameters
 * with @ both in SQL text and in parameter names.
 */
using NHibernate.Driver;

namespace daldeZa.SQLite
{
	/// <summary>
	/// NHibernate's driver for Mono.Data.Sqlite, which Mono keeps in its GAC.
	/// </summary>
	public class MonoSqliteDriver : ReflectionBasedDriver
	{
		public MonoSqliteDriver()
			: base(
				"Mono.Data.Sqlite",
				"Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756",
				"Mono.Data.Sqlite.SqliteConnection",
				"Mono.Data.Sqlite.SqliteCommand")
		{
		}

		public override bool UseNamedPrefixInSql => true;

		public override bool UseNamedPrefixInParameter => true;

		public override string NamedPrefix => "@";

		/// <summary>
		/// NHibernate must finish one data reader before it opens another on the same connection.
		/// </summary>
		public override bool SupportsMultipleOpenReaders => false;
	}
}
