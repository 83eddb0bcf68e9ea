using System.Collections.Generic;
using jalneLio.Common.Domain.DAL;
using jalneLio.Common.Enums;

namespace jalneLio.Common.Hibernate.DAL
{
	/// <summary>
	/// The session manager of each kind of session.
	/// </summary>
	public class SessionManagerProvider
	{
		public SessionManagerProvider(IDictionary<SessionType, ISessionManager> sessionManagers)
		{
		}
	}
}
