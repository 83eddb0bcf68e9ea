using System.Linq;
using NHibernate;

namespace jalneLio.Common.Hibernate
{
	/// <summary>
	/// Reads an entity that has a single row, such as the POS settings.
	/// </summary>
	public static class SessionExtensions
	{
		public static T GetSingleton<T>(this ISession session)
		{
			return session.Query<T>().Single();
		}

		public static T TryGetSingleton<T>(this ISession session)
		{
			return session.Query<T>().SingleOrDefault();
		}
	}
}
