/*
 * Generic repository bound to the caller's session: it reads all entities of a type, or saves or
 * updates a single one.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;

namespace Quarimex.Pos.Domain.DAL
{
	public class Repository<T>
	{
		/// <summary>
		/// Every stored entity, read into memory.
		/// </summary>
		public IList<T> GetAll(ISession session)
		{
			return session.Query<T>().ToList();
		}

		public void Add(ISession session, T entity)
		{
			session.Save(entity);
		}

		public void Update(ISession session, T entity)
		{
			session.Update(entity);
		}
	}
}
