namespace midaRex.Pos.Dal.Hibernate.Mappings.Sqlite
{
	/// <summary>
	/// Marks the assembly that holds the POS mappings for SQLite.
	/// </summary>
	public sealed class PosMappingsSqlite
	{
	}
}
