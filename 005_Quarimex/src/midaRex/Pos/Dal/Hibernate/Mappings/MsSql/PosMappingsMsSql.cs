namespace midaRex.Pos.Dal.Hibernate.Mappings.MsSql
{
	/// <summary>
	/// Marks the assembly that holds the POS mappings for SQL Server.
	/// </summary>
	public sealed class PosMappingsMsSql
	{
	}
}
