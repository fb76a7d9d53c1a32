/*
 * Saves and counts entities of any type through NHibernate, opening a fresh session from the
 * shared NHibernateHelper for each call.
 */
using System;
using NHibernate.Criterion;

namespace ECommerceSystem.Repository
{
	public class DBRepository<T> : IRepository<T>
	{

		public DBRepository() {
		}

		/// <summary>
		/// Saves inside its own transaction, which is committed before the session closes; if Save
		/// throws, the transaction is disposed without a commit.
		/// </summary>
		public void addItem(T item)
		{
			using (var session = NHibernateHelper.Create().Session)
			{
				using (var transaction = session.BeginTransaction()) {
					session.Save(item);
					transaction.Commit();
				}
			}
		}

		public void removeItem(T item)
		{
			throw new NotImplementedException();
		}

		public void updateItem(T item)
		{
			throw new NotImplementedException();
		}

		public void getItemById(long item_id)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Counts the rows in the table named after the type's simple name, so
		/// DBRepository&lt;Order&gt; runs SELECT COUNT(*) FROM Order.
		/// </summary>
		public int getItemCount() {
			int size = 0;
			String name = typeof(T).Name;
			using (var session = NHibernateHelper.Create().Session)
			{
				size = session.CreateSQLQuery("SELECT COUNT(*) FROM " + name).UniqueResult<int>();
			}
			return size;
		}
	}
}
