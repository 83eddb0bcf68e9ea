/*
 * WCF controller that stores this POS's login in its single settings row. It does so inside one
 * transaction, which creates the row with a new id when none exists.
 */
using System;
using jalneLio.Common.DBManagement;
using jalneLio.Common.Hibernate;
using jalneLio.Common.Hibernate.DAL;
using midaRex.Pos.Common.Services;
using Quarimex.Pos.Contracts;
using Quarimex.Pos.Domain;
using Quarimex.Pos.Domain.BO;

namespace Quarimex.Pos.Host
{
	/// <summary>
	/// The WCF service that configures this POS.
	/// </summary>
	public class QuarimexPosConfigurationController : IQuarimexPosConfigurationService
	{
		private readonly HibernateSessionManager sessionManager;

		public QuarimexPosConfigurationController(HibernateSessionManager sessionManager, IVendorSpecificFactory vendorSpecificFactory, QuarimexPosConfigurationService configurationService)
		{
			this.sessionManager = sessionManager;
		}

		public void SetPosLogin(string login)
		{
			sessionManager.RunTransacted(session =>
			{
				var settings = session.TryGetSingleton<PosSettings>();
				if (settings == null)
					Repositories.PosSettings.Add(session, settings = new PosSettings { Id = Guid.NewGuid() });
				settings.Login = login;
			});
		}
	}
}
