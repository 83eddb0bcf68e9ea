using System;

namespace Quarimex.Pos.Domain.BO
{
	/// <summary>
	/// The single row of this POS's settings: its login at Main and what Main last told it.
	/// </summary>
	public class PosSettings
	{
		public Guid Id { get; set; }

		public string Login { get; set; }

		public Guid? LastConfirmedSessionId { get; set; }

		public string BizDomainToSync { get; set; }

		public int BizPortToSync { get; set; }

		public bool IsHttpSyncPermitted { get; set; }

		public int ResyncIntervalInSeconds { get; set; }
	}
}
