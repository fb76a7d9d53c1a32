using System.Collections.Generic;
using ECommerceSystem.Repository;
using Xunit;

// The tests share one database, whose schema NHibernateHelper makes once per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ECommerceSystem.Tests
{
    /// Reads what the jobs stored, through the project's own session factory.
    static class Db
    {
        public static IList<T> Query<T>(string hql, params (string name, object value)[] parameters)
        {
            using (var session = NHibernateHelper.Create().Session)
            {
                var query = session.CreateQuery(hql);
                foreach (var (name, value) in parameters)
                    query.SetParameter(name, value);
                return query.List<T>();
            }
        }

        public static int Count<T>()
        {
            IRepository<T> repo = new DBRepository<T>();
            return repo.getItemCount();
        }
    }
}
