using System;
using Quarimex.Pos.Domain.BO;

namespace Quarimex.Pos.Domain
{
	/// <summary>
	/// What this POS server process knows of its exchange with Main: its identity and session,
	/// and what Main last told it.
	/// </summary>
	public class PosServerState
	{
		public Guid PosId { get; set; }

		public string CrmId { get; set; }

		public Guid SessionId { get; } = Guid.NewGuid();

		public Guid? LastConfirmedSessionId { get; set; }

		public string MachineName { get; } = Environment.MachineName;

		public string AssemblyVersion { get; } = typeof(PosServerState).Assembly.GetName().Version.ToString();

		public long KnownCommandsRevision { get; set; }

		public ExchangeWithMainInfo SyncExchangeInfo { get; } = new ExchangeWithMainInfo();

		public ExchangeWithMainInfo GetCommandsExchangeInfo { get; } = new ExchangeWithMainInfo();

		public bool IsLastVersion { get; set; }

		public bool IsHttpSyncPermitted { get; set; }

		public string BizDomainToSync { get; set; }

		public int BizPortToSync { get; set; }

		public int ResyncIntervalInSeconds { get; private set; } = 60;

		/// <summary>
		/// Takes this POS's identity and what Main last told it from the stored settings.
		/// </summary>
		public void Load(PosSettings settings)
		{
			PosId = settings.Id;
			LastConfirmedSessionId = settings.LastConfirmedSessionId;
			BizDomainToSync = settings.BizDomainToSync;
			BizPortToSync = settings.BizPortToSync;
			IsHttpSyncPermitted = settings.IsHttpSyncPermitted;
			TryUpdateResyncInterval(settings.ResyncIntervalInSeconds);
		}

		/// <summary>
		/// Takes a positive interval; any other is refused and the current one stays.
		/// </summary>
		public bool TryUpdateResyncInterval(int resyncIntervalInSeconds)
		{
			if (resyncIntervalInSeconds <= 0)
				return false;

			ResyncIntervalInSeconds = resyncIntervalInSeconds;
			return true;
		}
	}
}
