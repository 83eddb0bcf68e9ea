using System;
using jalneLio.Common.Domain.DAL;
using jalneLio.Common.Hibernate;
using Quarimex.Pos.Domain;
using Quarimex.Pos.Domain.BO;

namespace midaRex.Pos.Synchronization.Clients
{
	public class SyncClientContainer : ISyncClientContainer
	{
		private readonly ISessionManager sessionManager;
		private readonly PosServerState posServerState;
		private readonly string mainAddress;
		private readonly TimeSpan timeout;

		public SyncClientContainer(ISessionManager sessionManager, PosServerState posServerState, string mainAddress, TimeSpan timeout)
		{
			this.sessionManager = sessionManager;
			this.posServerState = posServerState;
			this.mainAddress = mainAddress;
			this.timeout = timeout;
		}

		/// <summary>
		/// A client that signs in to Main with the POS settings' login. When the settings name
		/// another POS than the state, the state takes them first.
		/// </summary>
		public IApiAsyncClient GetApiAsyncClient()
		{
			var settings = sessionManager.CallTransacted(session => session.TryGetSingleton<PosSettings>());
			if (string.IsNullOrWhiteSpace(settings?.Login))
				return null;

			if (posServerState.PosId != settings.Id)
				posServerState.Load(settings);

			return new ApiAsyncClient(mainAddress, settings.Login, timeout);
		}
	}
}
