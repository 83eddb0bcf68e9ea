using System;

namespace Quarimex.Pos.Domain.BO.ExchangeState
{
	/// <summary>
	/// How far one entity type has been imported from Main; one row per concrete state type.
	/// </summary>
	public abstract class ExchangeState
	{
		public Guid Id { get; protected set; }

		public long ImportedRevision { get; set; } = -1;

		public Guid? LastImportedEntityId { get; set; }

		public DateTime LastExchangeDate { get; set; }
	}

	/// <summary>
	/// A state that also records how far the entity type has been exported to Main.
	/// </summary>
	public abstract class TwoWayExchangeState : ExchangeState
	{
		public long ExportedRevision { get; set; } = -1;

		public Guid? LastExportedEntityId { get; set; }
	}
}
